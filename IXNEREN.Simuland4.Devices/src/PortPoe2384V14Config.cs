namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    /// <summary>
    /// Class PortPoe2384V14Config - config class for V14 switches Only
    /// </summary>
    public class PortPoe2384V14Config : PortPoeBaseConfig
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool Enabled
        {
            // This declaration has no Order attribute, so the Order(10) on the base Enabled is not
            // present on this one.
            get { return (bool)this.ReadProperty(() => this.Enabled); }
            set { this.WriteProperty(() => this.Enabled, value); }
        }
    }
}
