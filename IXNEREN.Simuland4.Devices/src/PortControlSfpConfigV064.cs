namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;
    using IXNEREN.Share;

    /// <summary>
    /// Config object for 10G6391 Ports on Switches of 064
    /// </summary>
    public class PortControlSfpConfigV064 : PortControlBaseConfig
    {
        /// <summary>
        /// Gets or sets the Power Down
        /// </summary>
        [Order(10)]
        public bool PowerDown
        {
            // Order 10 and 20 place PowerDown first and AutoNeg second.
            get { return (bool)this.ReadProperty(() => this.PowerDown); }
            set { this.WriteProperty(() => this.PowerDown, value); }
        }

        /// <summary>
        /// Gets or sets the AutoNeg
        /// </summary>
        [Order(20)]
        public bool AutoNeg
        {
            get { return (bool)this.ReadProperty(() => this.AutoNeg); }
            set { this.WriteProperty(() => this.AutoNeg, value); }
        }
    }
}
