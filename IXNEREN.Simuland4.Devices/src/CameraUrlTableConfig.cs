/*
 * URL row with only a UrlString, limited to 128 characters and stored through ReadProperty and
 * WriteProperty.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CameraUrlTableConfig : CameraUserCmdTableBaseConfig
    {
        [TextValueControlMaxLength(128)]
        public string UrlString
        {
            get { return (string)ReadProperty(() => UrlString); }
            set { WriteProperty(() => UrlString, value); }
        }
    }
}
