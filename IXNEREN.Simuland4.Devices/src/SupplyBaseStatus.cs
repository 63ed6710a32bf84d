/*
 * Empty base shared by the supply status classes; it adds nothing to BaseStatus.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class SupplyBaseStatus : BaseStatus
    {
    }
}
