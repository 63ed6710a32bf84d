using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Marker attribute without data: the config is left out of USB configuration.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class NoUsbConfigAttribute : Attribute
    {
    }
}
