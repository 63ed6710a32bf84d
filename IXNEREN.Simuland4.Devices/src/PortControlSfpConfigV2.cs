namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using IXNEREN.Share;

    /// <summary>
    /// Config object for 100BaseX, 1000BaseX and also for 1000 Transceiver
    /// </summary>
    public class PortControlSfpConfigV2 : PortControlSfpConfig
    {
        /// <summary>
        /// Gets or sets the SfpCompatibility
        /// </summary>
        [Order(10)]
        public new virtual PortSfpCompatibility SfpCompatibility
        {
            // The new keyword hides the base property so that Order can be added, and virtual lets
            // subclasses override it. Both declarations read and write the same lambda-named
            // property, regardless of which type the caller uses.
            get { return (PortSfpCompatibility)this.ReadProperty(() => this.SfpCompatibility); }
            set { this.WriteProperty(() => this.SfpCompatibility, value); }
        }

        /// <summary>
        /// Gets or sets the SfpModuleTXEnable
        /// </summary>
        [Order(0)]
        public bool SfpModuleTXEnable
        {
            // Order 0 sorts this property ahead of SfpCompatibility, even though it is declared
            // after it.
            get { return (bool)this.ReadProperty(() => this.SfpModuleTXEnable); }
            set { this.WriteProperty(() => this.SfpModuleTXEnable, value); }
        }
    }
}
