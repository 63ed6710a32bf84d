namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;
    using IXNEREN.Share;

    /// <summary>
    /// Config object for fiber interface (1000Base-X) ports
    /// </summary>
    public class PortControlFiberConfig : PortControlBaseConfig
    {
        /// <summary>
        /// Gets or sets the PowerDown of the port
        /// </summary>
        [Order(10)]
        public bool PowerDown
        {
            // Order 10 keeps PowerDown first; it is the only property in this class that is not
            // read-only.
            get { return (bool)this.ReadProperty(() => this.PowerDown); }
            set { this.WriteProperty(() => this.PowerDown, value); }
        }

        /// <summary>
        /// Gets or sets if autonegotiation shold be used
        /// </summary>
        [Order(20)]
        [ValueReadOnly]
        public bool AutoNeg
        {
            // AutoNeg and every advertise flag are marked read-only, so they are shown but cannot
            // be changed in the settings UI.
            get { return (bool)this.ReadProperty(() => this.AutoNeg); }
            set { this.WriteProperty(() => this.AutoNeg, value); }
        }

        /// <summary>
        /// Gets or sets the advertise 1000 full
        /// </summary>
        [Order(30)]
        [ValueReadOnly]
        public bool Advertise1000Fdx
        {
            get { return (bool)this.ReadProperty(() => this.Advertise1000Fdx); }
            set { this.WriteProperty(() => this.Advertise1000Fdx, value); }
        }

        /// <summary>
        /// Gets or sets the advertise 1000 half
        /// </summary>
        [Order(40)]
        [ValueReadOnly]
        public virtual bool Advertise1000Hdx
        {
            // This property is virtual so that PortControlFiberConfigV2 can pin it to false and
            // hide it.
            get { return (bool)this.ReadProperty(() => this.Advertise1000Hdx); }
            set { this.WriteProperty(() => this.Advertise1000Hdx, value); }
        }

        /// <summary>
        /// Gets or sets the advertise 100 full
        /// </summary>
        [Order(50)]
        [ValueReadOnly]
        public bool Advertise100Fdx
        {
            // The 100 and 10 advertise flags are read-only here, in the same way as the 1000
            // flags.
            get { return (bool)this.ReadProperty(() => this.Advertise100Fdx); }
            set { this.WriteProperty(() => this.Advertise100Fdx, value); }
        }

        /// <summary>
        /// Gets or sets the advertise 100 half
        /// </summary>
        [Order(60)]
        [ValueReadOnly]
        public bool Advertise100Hdx
        {
            get { return (bool)this.ReadProperty(() => this.Advertise100Hdx); }
            set { this.WriteProperty(() => this.Advertise100Hdx, value); }
        }

        /// <summary>
        /// Gets or sets the advertise 10 full
        /// </summary>
        [Order(70)]
        [ValueReadOnly]
        public bool Advertise10Fdx
        {
            get { return (bool)this.ReadProperty(() => this.Advertise10Fdx); }
            set { this.WriteProperty(() => this.Advertise10Fdx, value); }
        }

        /// <summary>
        /// Gets or sets the advertise 10 half
        /// </summary>
        [Order(80)]
        [ValueReadOnly]
        public bool Advertise10Hdx
        {
            get { return (bool)this.ReadProperty(() => this.Advertise10Hdx); }
            set { this.WriteProperty(() => this.Advertise10Hdx, value); }
        }
    }
}
