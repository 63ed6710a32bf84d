namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;
    using IXNEREN.Share;

    /// <summary>
    /// Config object for 100 BaseX
    /// </summary>
    public class PortControlSfp100FxConfig : PortControlBaseConfig
    {
        /// <summary>
        /// Gets or sets the Configuration of PowerDown
        /// </summary>
        [Order(10)]
        public bool PowerDown
        {
            // PowerDown is the only setting this class adds to the base config.
            get { return (bool)this.ReadProperty(() => this.PowerDown); }
            set { this.WriteProperty(() => this.PowerDown, value); }
        }
    }
}
