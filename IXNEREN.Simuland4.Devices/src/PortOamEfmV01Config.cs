namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    /// <summary>
    /// Class PortOamEfmV01Config - config element for OAM/EFM in V01 switches
    /// </summary>
    public class PortOamEfmV01Config : PortOamEfmBaseConfig
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool Enabled
        {
            // The value is read through the same unboxing cast to bool as the other properties.
            get { return (bool)this.ReadProperty(() => this.Enabled); }
            set { this.WriteProperty(() => this.Enabled, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [active mode] for OAM/EFM is enabled or not
        /// </summary>
        /// <value>
        ///   <c>true</c> if [active mode]; otherwise, <c>false</c>.
        /// </value>
        public bool ActiveMode
        {
            // ActiveMode is stored separately from Enabled; this class does not tie the two
            // together.
            get { return (bool)this.ReadProperty(() => this.ActiveMode); }
            set { this.WriteProperty(() => this.ActiveMode, value); }
        }
    }
}
