namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;
    using IXNEREN.Share;

    /// <summary>
    /// Config object for 10 G 6393
    /// </summary>
    public class PortControlSfp10G6393Config : PortControlBaseConfig
    {
        /// <summary>
        /// Gets or sets the PowerDown
        /// </summary>
        [Order(10)]
        public bool PowerDown
        {
            // Order 10 and 20 place PowerDown and AutoNeg first.
            get { return (bool)this.ReadProperty(() => this.PowerDown); }
            set { this.WriteProperty(() => this.PowerDown, value); }
        }

        /// <summary>
        /// Gets or sets the Auto Negotiation
        /// </summary>
        [Order(20)]
        public bool AutoNeg
        {
            get { return (bool)this.ReadProperty(() => this.AutoNeg); }
            set { this.WriteProperty(() => this.AutoNeg, value); }
        }

        /// <summary>
        /// Gets or Sets the Jumbo
        /// </summary>
        [Order(100)]
        public PortJumbo Jumbo
        {
            // Order 100 sorts Jumbo after every other property of this class.
            get { return (PortJumbo)this.ReadProperty(() => this.Jumbo); }
            set { this.WriteProperty(() => this.Jumbo, value); }
        }
    }
}
