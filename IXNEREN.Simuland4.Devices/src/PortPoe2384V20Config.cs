namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    /// <summary>
    /// Class PortPoe2384V20Config - config class for V20 switches Only
    /// </summary>
    public class PortPoe2384V20Config : PortPoe2384V14Config
    {
        /// <summary>
        /// Gets or sets a value indicating whether [IgnoreDiscovery] for this port is enabled or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [IgnoreDiscovery] for this port is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IgnoreDiscovery
        {
            // This class extends the V14 config by adding only IgnoreDiscovery.
            get { return (bool)this.ReadProperty(() => this.IgnoreDiscovery); }
            set { this.WriteProperty(() => this.IgnoreDiscovery, value); }
        }
    }
}
