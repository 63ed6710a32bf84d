/*
 * Internal config that derives from EipiBaseConfig, unlike the Ethernet-based classes here, and
 * adds one transmit address.
 */
namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    internal class EthernetPinEvaConfig : EipiBaseConfig
    {
        public IpAddr TxAddr
        {
            get => (IpAddr)ReadProperty(() => TxAddr);
            set => WriteProperty(() => TxAddr, value);
        }
    }
}
