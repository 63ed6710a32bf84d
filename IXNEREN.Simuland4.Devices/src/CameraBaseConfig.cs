/*
 * Adds no members to BaseConfig and gives only a separate type in the BaseConfig hierarchy.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CameraBaseConfig : BaseConfig
    {
    }
}
