/*
 * Overrides Pattern again to raise the declared limit from 32 to 128 characters, with the same
 * storage.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class TcpConnEventPatternV03Config : TcpConnEventPatternV02Config
    {
        [TextValueControlMaxLength(128)]
        public override string Pattern
        {
            get { return (string)ReadProperty(() => Pattern); }
            set { WriteProperty(() => Pattern, value); }
        }
    }
}
