/*
 * Empty base type grouping syslog configurations under BaseConfig.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class SyslogBaseConfig : BaseConfig
    {

    }
}
