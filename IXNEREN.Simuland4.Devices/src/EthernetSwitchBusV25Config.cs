/*
 * Holds a bus port and six bus addresses as properties whose values live in the base class store,
 * read through ReadProperty and written through WriteProperty. Bounds sit only in attributes: the
 * port in 0..65535 and every address in 225.0.0.0..239.255.255.255. The accessors do no check
 * themselves.
 */
namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    /// <summary>
    /// Bus port, a receive bus address and five send bus addresses.
    /// </summary>
    public class EthernetSwitchBusV25Config : EthernetBusBaseConfig
    {
        /// <summary>
        /// Full 16-bit port range, 0..65535.
        /// </summary>
        [ValueMinValue(0), ValueMaxValue(65535)]
        public int TcpPortBus
        {
            // Unboxing throws if the stored value is null or is not a boxed int.
            get => (int)ReadProperty(() => TcpPortBus);
            set => WriteProperty(() => TcpPortBus, value);
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr RxBusAddr
        {
            get => (IpAddr)ReadProperty(() => RxBusAddr);
            set => WriteProperty(() => RxBusAddr, value);
        }

        /// <summary>
        /// All five send addresses carry the same multicast check.
        /// </summary>
        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr TxBusAddr1
        {
            get => (IpAddr)ReadProperty(() => TxBusAddr1);
            set => WriteProperty(() => TxBusAddr1, value);
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr TxBusAddr2
        {
            get => (IpAddr)ReadProperty(() => TxBusAddr2);
            set => WriteProperty(() => TxBusAddr2, value);
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr TxBusAddr3
        {
            get => (IpAddr)ReadProperty(() => TxBusAddr3);
            set => WriteProperty(() => TxBusAddr3, value);
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr TxBusAddr4
        {
            get => (IpAddr)ReadProperty(() => TxBusAddr4);
            set => WriteProperty(() => TxBusAddr4, value);
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr TxBusAddr5
        {
            get => (IpAddr)ReadProperty(() => TxBusAddr5);
            set => WriteProperty(() => TxBusAddr5, value);
        }
    }
}
