namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Config object for Twist ports
    /// </summary>
    public class PortControlTwistConfig : PortControlBaseConfig
    {
        /// <summary>
        /// Gets or sets the if the port should be automatic MDIX
        /// </summary>
        public bool AutoMdi
        {
            // AutoMdi and ForcedMdi are two independent bools, so nothing in this class stops both
            // from being set at once.
            get { return (bool)this.ReadProperty(() => this.AutoMdi); }
            set { this.WriteProperty(() => this.AutoMdi, value); }
        }

        /// <summary>
        /// Gets or sets the ForcedMdi port should be forced mdi
        /// </summary>
        public bool ForcedMdi
        {
            get { return (bool)this.ReadProperty(() => this.ForcedMdi); }
            set { this.WriteProperty(() => this.ForcedMdi, value); }
        }

        /// <summary>
        /// Gets or sets the if the port should be automatic negotiation
        /// </summary>
        public bool AutoNeg
        {
            // The advertise and forced-speed properties in PortControl100TxConfig use this AutoNeg
            // for their enablement conditions.
            get { return (bool)this.ReadProperty(() => this.AutoNeg); }
            set { this.WriteProperty(() => this.AutoNeg, value); }
        }
    }
}
