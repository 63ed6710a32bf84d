using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Factor between the device value and the value shown.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ScaleAttribute : Attribute
    {
        public ScaleAttribute(double scale)
        {
            Scale = scale;
        }

        public double Scale { get; private set; }
    }
}
