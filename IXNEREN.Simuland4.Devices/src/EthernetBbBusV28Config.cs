/*
 * Holds one device's settings as typed properties on top of the base class's ReadProperty and
 * WriteProperty. The settings are a bus TCP port, one receive and four transmit multicast
 * addresses, and a segment number. Each accessor passes a lambda that names its own property, and
 * the getter casts the stored object back to int or IpAddr, so that cast fails if the store holds
 * another type under that name.
 */
namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    public class EthernetBbBusV28Config : EthernetBaseConfig
    {
        /// <summary>
        /// The bounds 0 to 65535 cover the full 16-bit TCP port range.
        /// </summary>
        [ValueMinValue(0), ValueMaxValue(65535)]
        public int TcpPortBus
        {
            get => (int)ReadProperty(() => TcpPortBus);
            set => WriteProperty(() => TcpPortBus, value);
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr RxAddr
        {
            get => (IpAddr)ReadProperty(() => RxAddr);
            set => WriteProperty(() => RxAddr, value);
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr TxAddr1
        {
            get => (IpAddr)ReadProperty(() => TxAddr1);
            set => WriteProperty(() => TxAddr1, value);
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr TxAddr2
        {
            get => (IpAddr)ReadProperty(() => TxAddr2);
            set => WriteProperty(() => TxAddr2, value);
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr TxAddr3
        {
            get => (IpAddr)ReadProperty(() => TxAddr3);
            set => WriteProperty(() => TxAddr3, value);
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr TxAddr4
        {
            get => (IpAddr)ReadProperty(() => TxAddr4);
            set => WriteProperty(() => TxAddr4, value);
        }

        [ValueMinValue(0), ValueMaxValue(255)]
        public int SegmentId
        {
            get => (int)ReadProperty(() => SegmentId);
            set => WriteProperty(() => SegmentId, value);
        }
    }
}
