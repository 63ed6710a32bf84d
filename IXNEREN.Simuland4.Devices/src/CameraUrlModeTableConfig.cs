/*
 * URL row with a command mode. UrlString is limited to 127 characters, one fewer than
 * CameraUrlTableConfig's 128, and CmdMode holds a CamCmdMode value stored like the other fields.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CameraUrlModeTableConfig : CameraUserCmdTableBaseConfig, ILabel_CamUrl, IEvent_CamUrl
    {
        [TextValueControlMaxLength(127)]
        public string UrlString
        {
            get { return (string)ReadProperty(() => UrlString); }
            set { WriteProperty(() => UrlString, value); }
        }

        public CamCmdMode CmdMode
        {
            get { return (CamCmdMode)ReadProperty(() => CmdMode); }
            set { WriteProperty(() => CmdMode, value); }
        }
    }
}
