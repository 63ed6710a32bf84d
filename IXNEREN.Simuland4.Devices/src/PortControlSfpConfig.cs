namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    /// <summary>
    /// Config object for 100BaseX, 1000BaseX and also for 1000 Transceiver
    /// </summary>
    public class PortControlSfpConfig : PortControlBaseConfig
    {
        /// <summary>
        /// Gets or sets the SfpCompatibility
        /// </summary>
        public PortSfpCompatibility SfpCompatibility
        {
            // The cast assumes the stored value is a PortSfpCompatibility.
            get { return (PortSfpCompatibility)this.ReadProperty(() => this.SfpCompatibility); }
            set { this.WriteProperty(() => this.SfpCompatibility, value); }
        }
    }
}
