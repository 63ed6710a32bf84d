namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Base config object for Ethernet-Port
    /// </summary>
    public class PortControlBaseConfig : PortBaseConfig
    {
    }
}
