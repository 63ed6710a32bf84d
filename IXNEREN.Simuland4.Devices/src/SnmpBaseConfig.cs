/*
 * Abstract base that makes each SNMP configuration implement a settable Version.
 */
namespace IXNEREN.Simuland4.Devices
{
    public abstract class SnmpBaseConfig : BaseConfig
    {
        public abstract SnmpConfigVersion Version { get; set; }
    }
}
