/*
 * Camera text row with one label limited to 15 characters, tagged with the ILabel_CamText and
 * IEvent_CamText interfaces.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CameraTextTableConfig : CameraTableBaseConfig, ILabel_CamText, IEvent_CamText
    {
        [TextValueControlMaxLength(15)]
        public string Label
        {
            get { return (string)ReadProperty(() => Label); }
            set { WriteProperty(() => Label, value); }
        }
    }
}
