/*
 * Holds a TCP event match pattern in a virtual property; later versions override it to raise the
 * 15-character limit.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class TcpConnEventPatternV01Config : TcpConnEventPatternBaseConfig
    {
        [TextValueControlMaxLength(15)]
        public virtual string Pattern
        {
            get { return (string)ReadProperty(() => Pattern); }
            set { WriteProperty(() => Pattern, value); }
        }
    }
}
