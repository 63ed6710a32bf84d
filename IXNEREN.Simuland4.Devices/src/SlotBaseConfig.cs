/*
 * Empty type placing slot configurations under IndexConfig, adding no members.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class SlotBaseConfig : IndexConfig
    {
    }
}
