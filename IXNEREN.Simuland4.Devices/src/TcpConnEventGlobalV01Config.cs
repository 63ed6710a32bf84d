/*
 * Stores the global TCP event listen port as an int, with no range attribute declared.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class TcpConnEventGlobalV01Config : TcpConnEventGlobalBaseConfig
    {
        public int ListenPort
        {
            get { return (int)ReadProperty(() => ListenPort); }
            set { WriteProperty(() => ListenPort, value); }
        }
    }
}
