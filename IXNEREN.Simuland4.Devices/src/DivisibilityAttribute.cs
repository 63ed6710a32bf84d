using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// The value must be divisible by Divisibility.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class DivisibilityAttribute : Attribute
    {
        public DivisibilityAttribute(int divisibility)
        {
            Divisibility = divisibility;
        }

        public int Divisibility { get; private set; }
    }
}
