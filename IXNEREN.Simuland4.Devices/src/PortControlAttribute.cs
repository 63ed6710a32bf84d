using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Marker attribute without data: the integer property holds a port number and is edited as a port list.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PortControlAttribute : Attribute
    {
    }
}
