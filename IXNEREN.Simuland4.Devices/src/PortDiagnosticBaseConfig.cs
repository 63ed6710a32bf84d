namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Class PortDiagnosticBaseConfig - basic class for all Diagnostic port config elements
    /// </summary>
    public abstract class PortDiagnosticBaseConfig : PortBaseConfig
    {
    }
}
