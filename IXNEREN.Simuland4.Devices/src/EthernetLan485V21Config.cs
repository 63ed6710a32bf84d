/*
 * Extends EthernetLan485V9Config with a bus TCP port limited to 0 through 65000, and keeps every
 * V9 address, flag and segment.
 */
namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    public class EthernetLan485V21Config : EthernetLan485V9Config
    {
        [ValueMinValue(0), ValueMaxValue(65000)]
        public int TcpPortBus
        {
            get => (int)ReadProperty(() => TcpPortBus);
            set => WriteProperty(() => TcpPortBus, value);
        }
    }
}
