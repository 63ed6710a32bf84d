/*
 * Internal config that adds one receive address and one transmit address, neither bounded by an
 * attribute, both read and written through the base property store.
 */
namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    internal class EthernetEvaConfig : EthernetBaseConfig
    {
        public IpAddr RxAddr
        {
            get => (IpAddr)ReadProperty(() => RxAddr);
            set => WriteProperty(() => RxAddr, value);
        }
        public IpAddr TxAddr
        {
            get => (IpAddr)ReadProperty(() => TxAddr);
            set => WriteProperty(() => TxAddr, value);
        }
    }
}
