namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    /// <summary>
    /// Class PortPoePlus2384V24Config - config class for V24 switches
    /// </summary>
    public class PortPoePlus2384V24Config : PortPoe2384V20Config
    {
        /// <summary>
        /// Gets or sets a value indicating whether [IEEE802.3at] (PoE+) for this port is enabled or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [IEEE802.3at] (PoE+) for this port is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool EnabledPoePlus
        {
            // This is a sibling of PortPoe2384V24Config and declares the same property, and
            // neither class derives from the other.
            get { return (bool)this.ReadProperty(() => this.EnabledPoePlus); }
            set { this.WriteProperty(() => this.EnabledPoePlus, value); }
        }
    }
}
