using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Marks a device class whose support is still being developed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class InDevelopmentAttribute : Attribute
    {
        public InDevelopmentAttribute(bool inDevelopment)
        {
            InDevelopment = inDevelopment;
        }

        public bool InDevelopment { get; private set; }
    }
}
