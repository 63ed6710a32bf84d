/*
 * Holds a single syslog enable flag read and written through ReadProperty and WriteProperty.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class SyslogV01Config : SyslogBaseConfig
    {
        public bool Enabled
        {
            get { return (bool)ReadProperty(() => Enabled); }
            set { WriteProperty(() => Enabled, value); }
        }

	}
}
