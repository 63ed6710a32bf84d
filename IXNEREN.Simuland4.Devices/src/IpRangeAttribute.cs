using System;
using System.Net;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Limits an IP address property to the range lower..upper; AllowZeros lets 0.0.0.0 pass as well.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class IpRangeAttribute : Attribute
    {
        public IpRangeAttribute(string lower, string upper, bool allowZeros)
        {
            Range = new IPAddressRange(IPAddress.Parse(lower), IPAddress.Parse(upper));
            AllowZeros = allowZeros;
        }

        public IPAddressRange Range { get; private set; }

        public bool AllowZeros { get; private set; }
    }
}
