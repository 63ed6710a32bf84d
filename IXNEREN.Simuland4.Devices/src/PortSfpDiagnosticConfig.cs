namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;
    using IXNEREN.Share;

    /// <summary>
    /// Class PortSfpDiagnosticConfig - config element for the SFP diagnostic management interface of a port
    /// </summary>
    [TextWarningTranslateKey("PortSfpDiagnosticConfig_DiagnosticMgmtInterfaceEnabled_warning")]
    public class PortSfpDiagnosticConfig : PortDiagnosticBaseConfig
    {
        /// <summary>
        /// Gets or sets if the Diagnostic Management Interface is enabled.
        /// </summary>
        [TextWarningTranslateKey("PortSfpDiagnosticConfig_DiagnosticMgmtInterfaceEnabled_warning")]
        public bool DiagnosticMgmtInterfaceEnabled
        {
            // The class and this property carry the same warning key, so the warning applies both
            // to the element and to this flag.
            get { return (bool)this.ReadProperty(() => this.DiagnosticMgmtInterfaceEnabled); }
            set { this.WriteProperty(() => this.DiagnosticMgmtInterfaceEnabled, value); }
        }
    }
}
