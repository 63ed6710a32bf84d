namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using IXNEREN.Share;

    /// <summary>
    /// Config object for 100 TX ports
    /// This type of config was introduced for X106 Devices
    /// </summary>
    public class PortControl100TxConfigV2 : PortControlBaseConfig
    {
        /// <summary>
        /// Gets or sets the Configuration of PowerDown
        /// </summary>
        [Order(10)]
        public bool PowerDown
        {
            // Order attributes set the display position; the values step by 10, which leaves gaps
            // for subclasses to insert, as Jumbo does at 90.
            get { return (bool)this.ReadProperty(() => this.PowerDown); }
            set { this.WriteProperty(() => this.PowerDown, value); }
        }

        /// <summary>
        /// Gets or sets the configuration of MDI
        /// </summary>
        [Order(20)]
        [ValueRadioButton]
        public PortMDIControl Mdi
        {
            // Mdi is a single enum shown as radio buttons, in place of the two AutoMdi and
            // ForcedMdi flags used by the twisted-pair config.
            get { return (PortMDIControl)this.ReadProperty(() => this.Mdi); }
            set { this.WriteProperty(() => this.Mdi, value); }
        }

        /// <summary>
        /// Gets or sets the value if automatic Negotiation should be used
        /// </summary>
        [Order(30)]
        public bool AutoNeg
        {
            // AutoNeg is declared here, not inherited, because this class derives from
            // PortControlBaseConfig; the enablement conditions below refer to it by name.
            get { return (bool)this.ReadProperty(() => this.AutoNeg); }
            set { this.WriteProperty(() => this.AutoNeg, value); }
        }

        /// <summary>
        /// Gets or sets the value if the port should advertise 100 full duplex
        /// only valid if AutoNec == true
        /// </summary>
        [Order(40)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise100Fdx
        {
            // This flag is enabled only while AutoNeg is true; the attribute's string has to match
            // the AutoNeg property name exactly.
            get { return (bool)this.ReadProperty(() => this.Advertise100Fdx); }
            set { this.WriteProperty(() => this.Advertise100Fdx, value); }
        }

        /// <summary>
        /// Gets or sets the value if the port should advertise 100 half duplex
        /// only valid if AutoNec == true
        /// </summary>
        [Order(50)]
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
        [Order(60)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise10Fdx
        {
            // The advertise flags use Order 40 to 70, so they sit between AutoNeg and ForcedSpeed.
            get { return (bool)this.ReadProperty(() => this.Advertise10Fdx); }
            set { this.WriteProperty(() => this.Advertise10Fdx, value); }
        }

        /// <summary>
        /// Gets or sets the value if the port should advertise 10 half duplex
        /// only valid if AutoNeg == true
        /// </summary>
        [Order(70)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise10Hdx
        {
            get { return (bool)this.ReadProperty(() => this.Advertise10Hdx); }
            set { this.WriteProperty(() => this.Advertise10Hdx, value); }
        }

        /// <summary>
        /// Gets or sets the forced speed of the port. only valid if AutoNeg == false.
        /// </summary>
        [Order(80)]
        [ConditionalPropertyEnablement("AutoNeg", false)]
        public PortSpeed100Tx ForcedSpeed
        {
            // This is enabled only while AutoNeg is false, the inverse of the advertise flags.
            get { return (PortSpeed100Tx)this.ReadProperty(() => this.ForcedSpeed); }
            set { this.WriteProperty(() => this.ForcedSpeed, value); }
        }
    }
}
