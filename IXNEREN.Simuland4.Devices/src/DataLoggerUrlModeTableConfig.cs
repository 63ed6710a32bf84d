/*
 * URL row with a command mode. The text is limited to 128 characters, and CmdMode reuses the
 * CamCmdMode type of CameraUrlModeTableConfig.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class DataLoggerUrlModeTableConfig : DataLoggerTableBaseConfig
    {
        [TextValueControlMaxLength(128)]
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
