
/*
 * Adds no members to EthernetBaseConfig and acts as a named intermediate type.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class EthernetIoBaseConfig : EthernetBaseConfig
    {
    }
}
