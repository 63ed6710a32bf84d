/*
 * Adds only a bus TCP port, bounded 0 to 65000, to EthernetBusBaseConfig, read and written through
 * the base property store.
 */
namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    public class EthernetObretoD3V14Config : EthernetBusBaseConfig
    {
        [ValueMinValue(0), ValueMaxValue(65000)]
        public int TcpPortBus
        {
            get => (int)ReadProperty(() => TcpPortBus);
            set => WriteProperty(() => TcpPortBus, value);
        }
    }
}
