/*
 * Holds an IPv4 network setting (address, mask, gateway and DNS server) and raises PropertyChanged
 * through the base class on every setter. It can also derive the masked network address and a
 * first host address from the address and mask.
 */
using System.Net;

namespace IXNEREN.Share
{
    public class C_IpNetwork : C_NotifyPropertyChanged
    {
        IPAddress _IpAddr;
        IPAddress _IpMask;
        IPAddress _GwAddr;
        IPAddress _DnsAddr;

        public string NetName
        {
            // Combines address and mask in dotted form separated by a slash; both must be set for
            // meaningful text.
            get { return $"{IpAddr}/{IpMask}"; }
        }

        /// <summary>
        /// ANDs the first four bytes of address and mask, replacing IpAddr with the network
        /// address; both must be non-null IPv4 addresses. A last byte of 37 under a mask byte of 0
        /// becomes 0.
        /// </summary>
        public void ClearIp()
        {
            byte[] ipAddrBytes = IpAddr.GetAddressBytes();
            byte[] ipMaskBytes = IpMask.GetAddressBytes();
            for (int i = 0; i < 4; i++)
            {
                ipAddrBytes[i] &= ipMaskBytes[i];
            }
            IpAddr = new IPAddress(ipAddrBytes);
        }
        /// <summary>
        /// Only the last byte is masked; the first three stay as in IpAddr. The masked byte is then
        /// incremented, and incremented again if that equals the original last byte. For last byte
        /// 37 and mask byte 0: 0, then 1, which differs from 37, so 1 is returned. For last byte 1
        /// the result is 2.
        /// </summary>
        public IPAddress IpFirst
        {
            get
            {
                byte[] ipAddrBytes = IpAddr.GetAddressBytes();
                var fourthByteBroadcast = ipAddrBytes[3];
				
                byte[] ipMaskBytes = IpMask.GetAddressBytes();
                for (int i = 3; i < 4; i++)	// should be 3 inseted of 4 but MMS FW limitation
                {
                    ipAddrBytes[i] &= ipMaskBytes[i];
                }
								
                ipAddrBytes[3]++;
                if (ipAddrBytes[3] == fourthByteBroadcast)
                  ipAddrBytes[3]++;
				
                return new IPAddress(ipAddrBytes);
            }
        }

        public IPAddress IpAddr 
        {
            get { return _IpAddr; }
            set { _IpAddr = value;        DoPropertyChanged("IpAddr");    }
        }
        public IPAddress IpMask
        {
            get { return _IpMask; }
            set { _IpMask = value;        DoPropertyChanged("IpMask");    }
        }

        public IPAddress GwAddr
        {
            get { return _GwAddr; }
            set { _GwAddr = value;      DoPropertyChanged("GwAddr"); }
        }
        public IPAddress DnsAddr
        {
            get { return _DnsAddr; }
            set { _DnsAddr = value;     DoPropertyChanged("DnsAddr"); }
        }
    }
}
