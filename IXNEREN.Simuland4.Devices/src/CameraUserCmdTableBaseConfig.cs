/*
 * Adds no members; it is the base shared by CameraUrlTableConfig and CameraUrlModeTableConfig.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CameraUserCmdTableBaseConfig : CameraTableBaseConfig
    {
    }
}
