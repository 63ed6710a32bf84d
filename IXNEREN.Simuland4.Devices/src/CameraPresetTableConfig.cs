/*
 * Camera preset row holding only a label, with no length limit, on top of the inherited
 * CameraName.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CameraPresetTableConfig : CameraTableBaseConfig
    {
        public string Label
        {
            get { return (string)ReadProperty(() => Label); }
            set { WriteProperty(() => Label, value); }
        }
    }
}
