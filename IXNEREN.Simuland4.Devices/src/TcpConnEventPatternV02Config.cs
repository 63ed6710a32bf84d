/*
 * Overrides Pattern only to raise its declared limit from 15 to 32 characters; storage is
 * unchanged.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class TcpConnEventPatternV02Config : TcpConnEventPatternV01Config
    {
        [TextValueControlMaxLength(32)]
        public override string Pattern
        {
            get { return (string)ReadProperty(() => Pattern); }
            set { WriteProperty(() => Pattern, value); }
        }
    }
}
