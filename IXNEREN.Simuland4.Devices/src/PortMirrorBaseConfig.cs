namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Class PortMirrorBaseConfig - basic config element for port mirror config
    /// </summary>
    public class PortMirrorBaseConfig : PortBaseConfig
    {
    }
}
