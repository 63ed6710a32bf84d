namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;
    using IXNEREN.Share;

    /// <summary>
    /// Config object for 100BaseTx ports
    /// This type of config was introduced for x064 Switches
    /// </summary>
    public class PortControl100TxConfig : PortControlTwistConfig
    {
        /// <summary>
        /// Gets or sets the PowerDown of the port
        /// </summary>
        public bool PowerDown
        {
            // The lambda names the property for the property store; the unboxing cast assumes the
            // stored value is a bool and throws if it is absent or of another type.
            get { return (bool)this.ReadProperty(() => this.PowerDown); }
            set { this.WriteProperty(() => this.PowerDown, value); }
        }

        /// <summary>
        /// Gets or sets the value if the port should advertise 100 full duplex
        /// only valid if AutoNec == true
        /// </summary>
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise100Fdx
        {
            // Enablement is tied to the AutoNeg property inherited from PortControlTwistConfig;
            // renaming it breaks the string in the attribute, not the build.
            get { return (bool)this.ReadProperty(() => this.Advertise100Fdx); }
            set { this.WriteProperty(() => this.Advertise100Fdx, value); }
        }

        /// <summary>
        /// Gets or sets the value if the port should advertise 100 half duplex
        /// only valid if AutoNec == true
        /// </summary>
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise100Hdx
        {
            get { return (bool)this.ReadProperty(() => this.Advertise100Hdx); }
            set { this.WriteProperty(() => this.Advertise100Hdx, value); }
        }

        /// <summary>
        /// Gets or sets the value if the port should advertise 10 full duplex
        /// only valid if AutoNec == true
        /// </summary>
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise10Fdx
        {
            // Like the other advertise flags, this is only enabled while AutoNeg is true.
            get { return (bool)this.ReadProperty(() => this.Advertise10Fdx); }
            set { this.WriteProperty(() => this.Advertise10Fdx, value); }
        }

        /// <summary>
        /// Gets or sets the value if the port should advertise 10 half duplex
        /// only valid if AutoNeg == true
        /// </summary>
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise10Hdx
        {
            // All four advertise flags share the same AutoNeg condition, so they are enabled or
            // disabled together.
            get { return (bool)this.ReadProperty(() => this.Advertise10Hdx); }
            set { this.WriteProperty(() => this.Advertise10Hdx, value); }
        }

        /// <summary>
        /// Gets or sets the forced speed of the port
        /// only valid if AutoNeg == false
        /// </summary>
        [ConditionalPropertyEnablement("AutoNeg", false)]
        public PortSpeed100Tx ForcedSpeed
        {
            // The opposite condition to the advertise flags: ForcedSpeed is only enabled while
            // AutoNeg is false, so exactly one of the two groups is enabled at a time.
            get { return (PortSpeed100Tx)this.ReadProperty(() => this.ForcedSpeed); }
            set { this.WriteProperty(() => this.ForcedSpeed, value); }
        }
    }
}
