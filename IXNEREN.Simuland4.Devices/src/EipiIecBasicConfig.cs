/*
 * Basic IEC link settings: an on/off flag, three byte-sized numbers and six partner addresses.
 * Every getter casts whatever the inherited ReadProperty returns for a lambda naming that
 * property. Every setter hands the new value to WriteProperty with the same lambda.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class EipiIecBasicConfig : EipiBaseConfig
    {
        public bool Enabled
        {
            // The cast to bool unboxes the stored object, so a missing or non-bool value would
            // throw here.
            get { return (bool)ReadProperty(() => this.Enabled); }
            set { WriteProperty(() => this.Enabled, value); }
        }

        /// <summary>
        /// The bounds 0 and 255 fit a single byte; like the other bounded fields, the limits sit in
        /// attributes, and the setter itself forwards any int.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(255)]
        public int AreaNumber
        {
            get { return (int)ReadProperty(() => this.AreaNumber); }
            set { WriteProperty(() => this.AreaNumber, value); }
        }

        [ValueMinValue(0)]
        [ValueMaxValue(255)]
        public int ComponentNumber
        {
            get { return (int)ReadProperty(() => this.ComponentNumber); }
            set { WriteProperty(() => this.ComponentNumber, value); }
        }

        [ValueMinValue(0)]
        [ValueMaxValue(255)]
        public int TimeResend
        {
            get { return (int)ReadProperty(() => this.TimeResend); }
            set { WriteProperty(() => this.TimeResend, value); }
        }

        /// <summary>
        /// Partner addresses carry no IpRange attribute, unlike the DNS address, so no range is
        /// declared for them.
        /// </summary>
        public IpAddr Partner1
        {
            get { return (IpAddr)ReadProperty(() => this.Partner1); }
            set { WriteProperty(() => this.Partner1, value); }
        }

        public IpAddr Partner2
        {
            get { return (IpAddr)ReadProperty(() => this.Partner2); }
            set { WriteProperty(() => this.Partner2, value); }
        }

        public IpAddr Partner3
        {
            get { return (IpAddr)ReadProperty(() => this.Partner3); }
            set { WriteProperty(() => this.Partner3, value); }
        }

        public IpAddr Partner4
        {
            get { return (IpAddr)ReadProperty(() => this.Partner4); }
            set { WriteProperty(() => this.Partner4, value); }
        }

        public IpAddr Partner5
        {
            get { return (IpAddr)ReadProperty(() => this.Partner5); }
            set { WriteProperty(() => this.Partner5, value); }
        }

        public IpAddr Partner6
        {
            get { return (IpAddr)ReadProperty(() => this.Partner6); }
            set { WriteProperty(() => this.Partner6, value); }
        }

    }
}
