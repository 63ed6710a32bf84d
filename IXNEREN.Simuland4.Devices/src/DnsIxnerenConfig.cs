/*
 * Holds one DNS server address, stored through the inherited ReadProperty and WriteProperty calls,
 * and a revision subclass that re-declares that address.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class DnsIxnerenConfig : DnsBaseConfig
    {
        /// <summary>
        /// The declared range leaves out the all-zero and all-ones addresses; the setter itself
        /// passes any value through without checking.
        /// </summary>
        [IpRange("0.0.0.1", "255.255.255.254", false)]
        public virtual IpAddr Dns1
        {
            get { return (IpAddr)ReadProperty(() => this.Dns1); }
            set { WriteProperty(() => this.Dns1, value); }
        }

    }

    public class DnsIxnerenConfigRev01 : DnsIxnerenConfig
    {
        /// <summary>
        /// This override repeats the base accessors and declares no IpRange attribute of its own.
        /// </summary>
        public override IpAddr Dns1
        {
            get { return (IpAddr)ReadProperty(() => this.Dns1); }
            set { WriteProperty(() => this.Dns1, value); }
        }
    }
}
