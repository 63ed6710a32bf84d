using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Marker attribute without data: the property holds a multicast IP address.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public sealed class MulticastIpAttribute : Attribute
    {
    }
}
