using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// View-model type that the editors use for the property instead of the one its type gives.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class DisplayTypeAttribute : Attribute
    {
        public DisplayTypeAttribute(Type requiredType)
        {
            RequiredType = requiredType;
        }

        public Type RequiredType { get; private set; }
    }
}
