/*
 * Adds no members; it joins CameraTableBaseConfig with the ILabel_CamBasic and IEvent_CamBasic
 * interfaces for its subclasses.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CameraBasicTableBaseConfig : CameraTableBaseConfig, ILabel_CamBasic, IEvent_CamBasic
    {
    }
}
