/*
 * Common base type for VLAN configurations; VlanList picks entries by this type.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class VlanBaseConfig: IndexConfig, ILabel_Vlan
    {
        
    }
}
