namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;
    using IXNEREN.Share;

    /// <summary>
    /// Class PortPoeBaseConfig - base config element for POE config base
    /// </summary>
    public class PortPoeBaseConfig : PortBaseConfig
    {
        /// <summary>
        /// Gets or sets a value indicating whether [do restart] after write operation
        /// </summary>
        /// <value>
        ///   <c>true</c> if [do restart] otherwise, <c>false</c>.
        /// </value>
        [ValueDoNotDisplay]
        public bool DoRestart
        {
            // DoRestart is hidden from the settings UI; going by its own comment, it applies after
            // a write operation.
            get { return (bool)this.ReadProperty(() => this.DoRestart); }
            set { this.WriteProperty(() => this.DoRestart, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is enabled; otherwise, <c>false</c>.
        /// </value>
        [Order(10)]
        public bool Enabled
        {
            // Subclasses that declare their own Enabled hide this one, but they still use the same
            // property name.
            get { return (bool)this.ReadProperty(() => this.Enabled); }
            set { this.WriteProperty(() => this.Enabled, value); }
        }
    }
}
