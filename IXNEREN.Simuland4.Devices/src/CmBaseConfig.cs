/*
 * Indexed base type with no members; CmList selects entries by testing for this type.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CmBaseConfig : IndexConfig
    {
    }
}
