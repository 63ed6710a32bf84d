/*
 * OamEfm status of one port: its own link state and what is known of the peer, namely MAC address,
 * mode and three fault flags.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortOamEfmStatus : PortOamEfmBaseStatus
    {

        public bool LinkState { get { return (bool)ReadProperty(() => LinkState); } set { WriteProperty(() => LinkState, value); } }
        public MacAddr PeerMacAddress { get { return (MacAddr)ReadProperty(() => PeerMacAddress); } set { WriteProperty(() => PeerMacAddress, value); } }
        public bool PeerActiveMode { get { return (bool)ReadProperty(() => PeerActiveMode); } set { WriteProperty(() => PeerActiveMode, value); } }
        /// <summary>
        /// Each peer flag is a separate bool, so any combination may be set; none is derived from
        /// LinkState here.
        /// </summary>
        public bool PeerLinkFault { get { return (bool)ReadProperty(() => PeerLinkFault); } set { WriteProperty(() => PeerLinkFault, value); } }
        public bool PeerDyingGasp { get { return (bool)ReadProperty(() => PeerDyingGasp); } set { WriteProperty(() => PeerDyingGasp, value); } }
        public bool PeerCriticalEvent { get { return (bool)ReadProperty(() => PeerCriticalEvent); } set { WriteProperty(() => PeerCriticalEvent, value); } }

    }
}
