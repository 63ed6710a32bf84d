namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;
    using IXNEREN.Share;

    /// <summary>
    /// Class PortPoeMConfig - config object for 30 (60) Power class
    /// </summary>
    public class PortPoeMConfig : PortPoeBaseConfig
    {
        /// <summary>
        /// Gets or sets a value indicating whether [IEEE802.3at] (PoE+) for this port is enabled or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [IEEE802.3at] (PoE+) for this port is enabled; otherwise, <c>false</c>.
        /// </value>
        [Order(20)]
        public virtual bool EnabledPoePlus
        {
            // EnabledPoePlus is virtual so that PortPoeHiPPConfig can hide it from display.
            get { return (bool)this.ReadProperty(() => this.EnabledPoePlus); }
            set { this.WriteProperty(() => this.EnabledPoePlus, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [IgnoreDiscovery] for this port is enabled or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [IgnoreDiscovery] for this port is enabled; otherwise, <c>false</c>.
        /// </value>
        [Order(30)]
        public bool IgnoreDiscovery
        {
            // IgnoreDiscovery is not virtual, so subclasses cannot change how it is displayed.
            get { return (bool)this.ReadProperty(() => this.IgnoreDiscovery); }
            set { this.WriteProperty(() => this.IgnoreDiscovery, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use Dual PD (Hi+ Power with 60 W)] for this port is enabled or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use Dual PD] for this port is enabled; otherwise, <c>false</c>.
        /// </value>
        [Order(40)]
        public virtual bool UseDualPD
        {
            // UseDualPD is virtual for the same reason as EnabledPoePlus. Order 40 leaves 45 free
            // for PsePairSwap.
            get { return (bool)this.ReadProperty(() => this.UseDualPD); }
            set { this.WriteProperty(() => this.UseDualPD, value); }
        }
    }
}
