/*
 * UDP link to a device on port 55203, aimed either at one address or at the broadcast address for
 * discovery. Each constructor sets the destination, then Init opens a socket bound to the chosen
 * local address with a one-second receive timeout. State starts as Detecting for broadcast and
 * Unknown otherwise, becomes Communicating on Connect and returns to Unknown on Disconnect. While
 * State is not Unknown, the list-based WritePacket prepends a fixed three-byte header and the
 * list-based ReadPacket strips three bytes. GetIpAddressList probes from each local IPv4 interface
 * and collects responders until receives time out, and EthConnectionUtil lists local interfaces
 * and compares addresses by mask.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace IXNEREN.Simuland4.Devices
{
    public class EthBootIxnerenConnection : Connection
    {
        public const int DstPort = 55203;
        /// <summary>
        /// Rebuilt by the DstAddress setter, so it always pairs the current address with DstPort.
        /// </summary>
        public EndPoint DstEp;
        public Socket ConSocket;
        /// <summary>
        /// Sender of the most recent datagram taken by the byte-array ReadPacket.
        /// </summary>
        public EndPoint RemoteEp;
        private EthernetState _state;
        private IPAddress _dstAddress;
        private IPAddress BindIp = IPAddress.Any;
        
        public int PacketId = -1;

        public EthBootIxnerenConnection(IPAddress devIp)
        {
            DstAddress = devIp;
            Init();
        }

        public EthBootIxnerenConnection(string ip)
        {
            DstAddress = IPAddress.Parse(ip);
            Init();
        }

        public EthBootIxnerenConnection(IPAddress devIp, IPAddress bindIp)
        {
            DstAddress = devIp;
            // Must be assigned before Init, because Init binds the socket to it.
            BindIp = bindIp;
            Init();
        }

        public override string ConString
        {
            get
            {
                return DstAddress.ToString();
            }
        }

        private void Init()
        {
            // A broadcast destination means discovery mode, which also makes the list-based packet
            // methods add and strip the three-byte header.
            if (DstAddress.Equals(IPAddress.Broadcast))
            {
                State = EthernetState.Detecting;
            }
            else
            {
                State = EthernetState.Unknown;
            }
            ConSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            // ReceiveFrom throws after one second without data; GetIpAddressList relies on this to
            // end its read loop.
            ConSocket.ReceiveTimeout = 1000;
            ConSocket.EnableBroadcast = true;
            ConSocket.ExclusiveAddressUse = false;

            // Port 0 lets the system pick a free local port, and replies come back to it.
            ConSocket.Bind(new IPEndPoint(BindIp, 0));
        }

        [Conditional("DEBUG")]
        private void Workaround(Socket conSocket)
        {
        }

        /// <summary>
        /// The header is inserted into the caller's list itself, not into a copy. In Unknown state
        /// nothing is added.
        /// </summary>
        public override void WritePacket(List<byte> list)
        {
            List<byte> ll = new List<byte>();
            if (State != EthernetState.Unknown)
            {
                ll.Add(0x04);
                ll.Add(0x01);
                ll.Add(0x5a);
            }
            list.InsertRange(0, ll);
            base.WritePacket(list);
        }

        public override void ReadPacket(out List<byte> list)
        {
            base.ReadPacket(out list);
            if (State != EthernetState.Unknown)
            {
                // Expects a reply of at least three bytes; RemoveRange throws ArgumentException on
                // a shorter one.
                list.RemoveRange(0, 3);
            }
        }

        protected override void WritePacket(byte[] data)
        {
            // Sends a copy of exactly data.Length bytes to DstEp.
            byte[] AA = new byte[data.Length];
            for (int i = 0; i < AA.Length; i++)
                AA[i] = data[i];
            ConSocket.SendTo(AA, DstEp);
        }

        protected override void ReadPacket(out byte[] data)
        {
            // Reset before each receive so ReceiveFrom fills it with this datagram's sender.
            RemoteEp = new IPEndPoint(IPAddress.Any, 0);
            // Reads into a 2000-byte buffer; only the cnt bytes actually received are copied into
            // data.
            byte[] D = new byte[2000];
            int cnt = ConSocket.ReceiveFrom(D, ref RemoteEp);
            data = new byte[cnt];
            for (int i = 0; i < data.Length; i++)
                data[i] = D[i];
        }

        public static List<IPAddress> GetIpAddressList()
        {
            List<byte> L = new List<byte>();
            List<IPAddress> IpAddressList = new List<IPAddress>();
            foreach (var ip in EthConnectionUtil.GetIpInterfaces())
            {
                // A broadcast destination puts this connection in Detecting state, so the four
                // probe bytes below go out after the three-byte header, seven bytes in total.
                EthBootIxnerenConnection ebmc = new EthBootIxnerenConnection(IPAddress.Broadcast, ip);
                L.Clear();
                L.Add(0x01);
                L.Add(0x01);
                L.Add(0x5A);
                L.Add(0x01);
                ebmc.WritePacket(L);
                while (true)
                {
                    try
                    {
                        byte[] B;
                        // The byte-array overload returns the raw reply with its header still
                        // present, so the indexes below count from the first header byte.
                        ebmc.ReadPacket(out B);

                        // A reply counts only if it is longer than five bytes, byte 2 equals 0x5B
                        // and byte 4 is zero; other replies are skipped and reading continues.
                        if (B.Length > 5 && B[2] == 0x5B && B[4] == 0)
                        {
                            IPEndPoint rip = (IPEndPoint)ebmc.RemoteEp;
                            IPAddress address = rip.Address;
                            
                            // A device answering more than once, or on several interfaces, is
                            // listed only once.
                            if (!IpAddressList.Contains(address))
                            {
                                IpAddressList.Add(address);
                            }
                        }
                    }
                    catch
                    {
                        // Any exception, normally the one-second receive timeout, ends listening
                        // on this interface and moves on to the next.
                        break;
                    }
                }
            }
            // Addresses are kept in order of first reply; the list is empty when no interface or
            // device answers.
            return IpAddressList;
        }

        #region Connection

        public override void Connect(DevProtocol? protocol = null)
        {
            base.Connect(protocol);
            State = EthernetState.Communicating;
        }

        public override void Disconnect()
        {
            base.Disconnect();
            State = EthernetState.Unknown;
        }
        #endregion



        public IPAddress DstAddress
        {
            get
            {
                return _dstAddress;
            }

            set
            {
                _dstAddress = value;
                DstEp = new IPEndPoint(_dstAddress, DstPort);
            }
        }

        public EthernetState State
        {
            get
            {
                return _state;
            }

            protected set
            {
                _state = value;
            }
        }
    }


    public class EthConnectionUtil
    {
        public static IPAddress[] DisabledInterfaces = new IPAddress[] { };

        public static bool[] InterfacesWifi = new bool[] { };
        public static string[] InterfacesDescription = new string[] { };

        public static byte[] GetNetworkForIpMask(IPAddress ip, IPAddress mask)
        {
            byte[] ipB = ip.GetAddressBytes();
            byte[] maskB = mask.GetAddressBytes();
            byte[] netB = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                netB[i] = (byte)(ipB[i] & maskB[i]);
            }

            return netB;
        }

        /// <summary>
        /// Masks each address with its own mask and returns true only when all four network bytes
        /// match.
        /// </summary>
        public static bool IsIpInSameNetwork(IPAddress ip1, IPAddress mask1, IPAddress ip2, IPAddress mask2)
        {
            byte[] ping1 = GetNetworkForIpMask(ip1, mask1);
            byte[] ping2 = GetNetworkForIpMask(ip2, mask2);
            for (int i = 0; i < 4; i++)
            {
                if (ping1[i] != ping2[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the first local IPv4 address, on an up non-loopback interface, whose subnet
        /// contains findip. Returns IPAddress.Any when none matches or no network is available.
        /// </summary>
        public static IPAddress GetInterfaceForIp(IPAddress findip)
        {
            IPAddress rv = IPAddress.Any;
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (ni.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                        ni.OperationalStatus == OperationalStatus.Up)
                    {
                        foreach (UnicastIPAddressInformation ip in ni.GetIPProperties().UnicastAddresses)
                        {
                            if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                IPAddress a = ip.Address;
                                IPAddress mask = ip.IPv4Mask;
                                // The interface's own mask is applied to both addresses, so findip
                                // is judged by the local subnet.
                                if (IsIpInSameNetwork(findip, mask, a, mask))
                                    return a;
                            }
                        }
                    }
                }
            }
            return rv;
        }

        /// <summary>
        /// Collects the IPv4 unicast addresses of every up, non-loopback interface. Unless
        /// includeBlocked is true, it then drops those listed in DisabledInterfaces.
        /// </summary>
        public static List<IPAddress> GetIpInterfaces(bool includeBlocked)
        {
            List<IPAddress> rv = new List<IPAddress>();
            List<bool> wifi = new List<bool>();
            List<string> description = new List<string>();
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (ni.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                        ni.OperationalStatus == OperationalStatus.Up)
                    {
                        foreach (UnicastIPAddressInformation ip in ni.GetIPProperties().UnicastAddresses)
                        {
                            if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                rv.Add(ip.Address);
                                wifi.Add(ni.NetworkInterfaceType == NetworkInterfaceType.Wireless80211);
                                description.Add(ni.Description);
                            }
                        }
                    }
                }
            }
            // These static arrays are overwritten on each call and filled before disabled
            // addresses are removed, so their indexes follow the unfiltered list.
            InterfacesWifi = wifi.ToArray();
            InterfacesDescription = description.ToArray();

            if (!includeBlocked)
            {
                foreach (IPAddress ip in DisabledInterfaces)
                {
                    // For each disabled entry, only the first equal address is removed.
                    IPAddress match = rv.Where(w => w.Equals(ip)).FirstOrDefault();
                    if (match != null) rv.Remove(match);
                }
            }
            return rv;
        }

        /// <summary>
        /// Default used by GetIpAddressList, which leaves disabled interfaces out.
        /// </summary>
        public static List<IPAddress> GetIpInterfaces()
        {
            return GetIpInterfaces(false);
        }
    }
}
