namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Class PortOamEfmBaseConfig - basic config element for OAM/EFM behavior
    /// </summary>
    public class PortOamEfmBaseConfig : PortBaseConfig
    {
    }
}
