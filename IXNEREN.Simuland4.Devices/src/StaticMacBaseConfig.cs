/*
 * Empty indexed base for static MAC entries, implementing ILabel_StaticMac.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class StaticMacBaseConfig : IndexConfig, ILabel_StaticMac
    {

    }
}
