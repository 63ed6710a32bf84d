namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;
    using IXNEREN.Share;

    /// <summary>
    /// Class PortPoeMPConfig - config object for 15.4 W ports
    /// </summary>
    public class PortPoeMPConfig : PortPoeBaseConfig
    {
        /// <summary>
        /// Gets or sets a value indicating whether [IgnoreDiscovery] for this port is enabled or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [IgnoreDiscovery] for this port is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IgnoreDiscovery
        {
            // This class derives from the base config, not from PortPoeMConfig, so it has no
            // EnabledPoePlus property.
            get { return (bool)this.ReadProperty(() => this.IgnoreDiscovery); }
            set { this.WriteProperty(() => this.IgnoreDiscovery, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [UseDualPD] for this port is enabled or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [UseDualPD] for this port is enabled; otherwise, <c>false</c>.
        /// </value>
        [ValueDoNotDisplay]
        public bool UseDualPD
        {
            // UseDualPD is stored but kept off the settings UI.
            get { return (bool)this.ReadProperty(() => this.UseDualPD); }
            set { this.WriteProperty(() => this.UseDualPD, value); }
        }
    }
}
