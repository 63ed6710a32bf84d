/*
 * Talks to one network device over UDP, either with a framed binary packet protocol sent to a
 * fixed device port or, after negotiation, by carrying the same frames inside SNMP Set requests,
 * and also finds devices by broadcasting a probe from every local interface. Connect runs a
 * detection exchange whose first reply byte picks plain packets, SNMP v2c or SNMP v3, and records
 * the choice in UseSnmp and SnmpVer. ExchangePacket is the single request-reply entry point: it
 * calls WritePacket then ReadPacket, and both branch on UseSnmp and on State, which decides the
 * header written and the bytes stripped from the reply. PacketId and IxnerenSslKey are shared by
 * the write and read sides, so every write must be followed by its matching read. The SNMP helpers
 * share target, psnmp and SnmpConnected, and open the SNMP session lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

using IXNEREN.Devices.Convertors;
using IXNEREN.Simuland4.SnmpSharpNet;
using uint8_t = System.Byte;
using uint16_t = System.UInt16;
using uint32_t = System.UInt32;

namespace IXNEREN.Simuland4.Devices
{

    /// <summary>
    /// Overrides the packet write/read, connect/disconnect and SNMP members of Connection; each
    /// instance owns one UDP socket, bound at construction, plus one SNMP target for the same
    /// device address.
    /// </summary>
    public class EthIxnerenConnection : Connection
    {
        /// <summary>
        /// SNMP's target
        /// </summary>
        private UdpTarget target = null;

        /// <summary>
        /// Selects encrypted framing in WritePacket and ReadPacket; Connect always clears it before
        /// detection, so within this class it stays false after any connect.
        /// </summary>
        protected bool UseIxnerenSsl = false;
        /// <summary>
        /// Only changes the connect header, command 0x21 instead of 0x1; Connect raises it for the
        /// detection exchange and drops it straight after.
        /// </summary>
        protected bool CheckSnmpSupport = false;
        /// <summary>
        /// Routes WritePacket and ReadPacket to the SNMP path; Connect sets it only after the
        /// second connect exchange has gone out over plain UDP, and Disconnect clears it.
        /// </summary>
        protected bool UseSnmp = false;
        /// <summary>
        /// Set by Connect from the detected protocol; every SNMP helper switches on it and has
        /// branches for Ver2 and Ver3 only.
        /// </summary>
        private SnmpVersion SnmpVer = 0;
        /// <summary>
        /// SNMP's agent parameters
        /// </summary>
        private IAgentParameters psnmp = null;

        /// <summary>
        /// Ten key bytes: Connect fills them with random bytes, WritePacket overwrites byte 0 with
        /// a value taken from PacketId and, in an encrypted connect, sends bytes 1 to 9 in the
        /// header; the same array then serves SkipJack.Encrypt and SkipJack.Decrypt.
        /// </summary>
        protected uint8_t[] IxnerenSslKey = new uint8_t[10];

        /// <summary>
        /// PGM Packet id
        /// </summary>
        public int PacketId = -1;

        /// <summary>
        /// device address (if Broadcast is connected unspecified device)
        /// </summary>
        System.Net.IPAddress _dstAddress;

        /// <summary>
        /// device port
        /// </summary>
        public const int DstPort = 55203;

        /// <summary>
        /// IPEndPoint of Device
        /// </summary>
        public EndPoint DstEp;

        /// <summary>
        /// locol bind IP address
        /// </summary>
        System.Net.IPAddress BindIp = System.Net.IPAddress.Any;

        /// <summary>
        /// Native socket of windows
        /// </summary>
        public Socket ConSocket;
        /// <summary>
        /// Remote IPEndPoint of inputed packet
        /// </summary>
        public EndPoint RemoteEp;

        /// <summary>
        /// Backing field for State, which chooses the header written and the reply prefix stripped;
        /// Init sets Detecting for the broadcast address and Unknown otherwise.
        /// </summary>
        EthernetState _state;
        /// <summary>
        /// Starts true, but Connect resets it to false, so the first SNMP request after a connect
        /// runs ConnectToSnmp; Disconnect also reads it to skip the goodbye exchange when no SNMP
        /// session was opened.
        /// </summary>
        private bool SnmpConnected = true;

        /// <summary>
        /// DstAddress is assigned before Init because Init reads it to pick the starting state and
        /// the SNMP target, and its setter also builds DstEp.
        /// </summary>
        public EthIxnerenConnection(System.Net.IPAddress devIp) : base()
        {
            this.DstAddress = devIp;
            Init();
        }
        /// <summary>
        /// bindIp fixes the local address the socket binds to; the broadcast search builds one
        /// instance per local interface address this way.
        /// </summary>
        public EthIxnerenConnection(System.Net.IPAddress devIp, System.Net.IPAddress bindIp) : base()
        {
            this.DstAddress = devIp;
            this.BindIp = bindIp;
            Init();
        }

        /// <summary>
        /// IPAddress.Parse throws FormatException for text that is not an address, before any
        /// socket is created.
        /// </summary>
        public EthIxnerenConnection(string ip) : base()
        {
            this.DstAddress = System.Net.IPAddress.Parse(ip);
            Init();
        }

        /// <summary>
        /// Identifies the connection by the text form of DstAddress.
        /// </summary>
        public override string ConString
        {
            get { return DstAddress.ToString(); }
        }

        /// <summary>
        /// Prepares everything needed before any exchange: the starting State, a UDP socket bound
        /// to BindIp, and the SNMP target for the same device.
        /// </summary>
        private void Init()
        {
            if (this.DstAddress.Equals(System.Net.IPAddress.Broadcast))
                State = EthernetState.Detecting;
            else
                State = EthernetState.Unknown;

            //Native Socket
            this.ConSocket = new System.Net.Sockets.Socket(
                System.Net.Sockets.AddressFamily.InterNetwork,
                System.Net.Sockets.SocketType.Dgram,
                System.Net.Sockets.ProtocolType.Udp);
            // The receive timeout is what ends every blocking read: 1000 ms under sim4FastTest,
            // 3000 ms otherwise; when it expires ReceiveFrom throws SocketException, which the
            // retry loops and the broadcast search rely on to stop waiting.
            ConSocket.ReceiveTimeout = sim4FastTest ? 1000 : 3000;
            // Required so SendTo accepts the broadcast address used by the device search; without
            // it that send throws SocketException.
            ConSocket.EnableBroadcast = true;

            // ソケットを再利用可能にします
            // これを行わないと、もう一つのソケット使用により address の組が複数存在してしまい、bind に失敗します
            ConSocket.ExclusiveAddressUse = false;

            // Port 0 lets the system pick a free local port; binding here lets replies be received
            // on this socket and lets RemoteEp be filled after each receive.
            ConSocket.Bind(new IPEndPoint( BindIp , 0));

            // SNMP requests go to the standard agent port 161 on the same device; the last two
            // arguments are the request timeout in milliseconds and the retry count, both smaller
            // under sim4FastTest, and they apply inside each Request, on top of the retry loops in
            // this class.
            target = new UdpTarget(DstAddress, 161, sim4FastTest ? 1000 : 2000, sim4FastTest ? 1 : 3);
        }

        [Conditional("DEBUG")]
        private void Workaround(Socket conSocket)
        {
        }

        /// <summary>
        /// Communicate Device with PGM
        /// </summary>
        /// <param name="list">Input and Output data</param>
        public override void ExchangePacket(List<uint8_t> list)
        {
            // 不要パケットを読み捨ててフラッシュ
            try { ReadFlush(); } catch { }

            // Starts empty; if no attempt succeeds, read reaches the final copy into list either
            // empty or still holding the last reply received.
            List<uint8_t> read = new List<uint8_t>();
            // Established sessions get the cache, retry and refusal-code handling; connect,
            // disconnect and detection exchanges go to the simpler loop further down.
            if (this.State == EthernetState.Communicating)
            {
                //撤去コードなど、デバイスの状態が変わったときに備えて、キャッシュを使った後も再送信を含めた通信を行いループを回す
                for (int t = 0; t < 3; t++)
                {
                    try
                    {
                        // Snapshot of the request taken before WritePacket prepends the header and
                        // pads the payload inside list, so WriteCache receives the bare request
                        // rather than the framed one.
                        byte[] bfo = list.ToArray();

                        //キャッシュチェック
                        if(ReadCache(list))
                        {
                            //キャッシュチェック
                            read = new List<uint8_t>();
                            // After a cache hit nothing is sent; the contents of list after
                            // ReadCache are taken as the reply.
                            read.AddRange(list.ToArray());
                        }
                        else
                        {
                            //送信
                            WritePacket(list);
                            //受信
                            ReadPacket(out read);
                            // A one-byte reply equal to one of the four PgmSendError codes means
                            // the device refused the request; State moves to Connecting so the
                            // check after the loop turns it into a PgmSendErorrException carrying
                            // that code.
                            if (read.Count == 1)
                            {
                                //撤去コード受け取り
                                if (read[0] == (uint8_t)PgmSendError.SendErrorInSize
                                    || read[0] == (uint8_t)PgmSendError.SendErrorInData
                                    || read[0] == (uint8_t)PgmSendError.SendErrorInAccess
                                    || read[0] == (uint8_t)PgmSendError.SendErrorInValue)
                                {
                                    //デバイス側が通信不可状態になった
                                    State = EthernetState.Connecting;
                                    // Leaving here skips WriteCache, so a refusal is never stored
                                    // as an answer.
                                    break;
                                }
                            }
                            // Only normal replies are cached, paired with the request snapshot
                            // taken before framing.
                            WriteCache(bfo, read.ToArray());
                        }
                        // Marks the attempt successful; the break after the try then ends the
                        // loop.
                        State = EthernetState.Communicating;
                    }
                    catch (Exception e)
                    {
                        // Under sim4FastTest the first failure propagates with no retry.
                        if (sim4FastTest)
                            throw e;
                        // Over SNMP the third failure drops State back to Connecting and
                        // propagates; for plain UDP, and for the first two SNMP attempts, the loop
                        // waits 100 ms and tries again.
                        if (UseSnmp && t == 2)
                        {
                            State = EthernetState.Connecting;
                            throw e; // HIO仕様
                        }
                        else
                        {
                            Thread.Sleep(100);
                            continue;
                        }
                    }
                    // Any attempt that did not throw ends the loop here.
                    break;
                }

                //ループしても通信不可状態だったら例外
                if (this.State != EthernetState.Communicating)
                {
                    // State is put back to Communicating before throwing, so the next call still
                    // takes the session path instead of sending connect frames.
                    State = EthernetState.Communicating;
                    if (read.Count == 1)
                    {
                        //撤去コード受け取り
                        if (read[0] == (uint8_t)PgmSendError.SendErrorInSize
                            || read[0] == (uint8_t)PgmSendError.SendErrorInData
                            || read[0] == (uint8_t)PgmSendError.SendErrorInAccess
                            || read[0] == (uint8_t)PgmSendError.SendErrorInValue)
                        {
                            //デバイス側が通信不可状態になった
                            throw new PgmSendErorrException("PGM communication error", (PgmSendError)read[0]);
                        }

                    }
                    throw new Exception("comm error");
                }
            }
            else
            {
                //送信
                for (int t = 0; t < 3; t++)
                {
                    // Connect, disconnect and detection exchanges retry only on SocketException,
                    // which includes a receive timeout, at most three attempts with 100 ms between
                    // them; any other exception propagates at once.
                    try
                    {
                        WritePacket(list);
                        ReadPacket(out read);
                    }
                    catch (SocketException)
                    {
                        // Under sim4FastTest a socket failure ends the loop at once, leaving read
                        // as it was.
                        if (sim4FastTest)
                            break;
                        Thread.Sleep(100);
                        continue;
                    }
                    catch (Exception e)
                    {
                        // 接続時以外のエラーは即座に伝搬する
                        throw e;
                    }
                }
            }

            // The reply replaces the request in the caller's list, which is how ExchangePacket
            // returns its result; Connect reads the detection result from d this way.
            list.Clear();
            list.AddRange(read);
        }

        /// <summary>
        /// PGM Packet Encap and SSL
        /// </summary>
        /// <param name="list">Encapped packet list</param>
        public override void WritePacket(List<uint8_t> list)
        {
            // In SNMP mode the frame goes to WritePacketSnmp, which writes its own shorter header
            // and sends through SnmpSet.
            if (this.UseSnmp)
            {
                WritePacketSnmp(list);
                return;
            }

            // Only the Communicating state with UseIxnerenSsl encrypts the payload; connect and
            // disconnect frames carry just a header.
            bool sslflag = false;

            List<uint8_t> header = new List<uint8_t>();
            switch (State)
            {
                // A new connect clears the reply cache and restarts PacketId at 90; every later
                // read adds 2 to it, so the first data frame after a connect carries 92.
                case EthernetState.Connecting:
                    this.ClearCache();
                    PacketId = 90;
                    // Encrypted connect header: 0x2, 0x11, the id, then key bytes 1 to 9; key byte
                    // 0 is not sent but is set to PacketId + 1, which is 91 here.
                    if (UseIxnerenSsl)
                    {
                        header.Add(0x2);
                        header.Add(0x11);
                        header.Add((uint8_t)PacketId);

                        this.IxnerenSslKey[0] = (uint8_t)((PacketId + 1) & 0xff);
                        for (int i = 1; i < 10; i++)
                            header.Add(this.IxnerenSslKey[i]);
                    }
                    else
                    {
                        // Unencrypted connect uses command 0x21 while Connect probes for SNMP
                        // support and 0x1 otherwise; both give a three-byte header.
                        if (CheckSnmpSupport)
                        {
                            header.Add(0x2);
                            header.Add(0x21);
                            header.Add((uint8_t)PacketId);
                        }
                        else
                        {
                            header.Add(0x2);
                            header.Add(0x1);
                            header.Add((uint8_t)PacketId);
                        }
                    }
                    break;
                // Data frames carry a five-byte header: 0x2, the command (0x12 encrypted, 0x2
                // plain), the id, a length of payload count plus one, and 0x0; a 5-byte payload
                // gives length byte 6, counted before any padding is added.
                case EthernetState.Communicating:
                    if (UseIxnerenSsl)
                    {
                        sslflag = true;
                        header.Add(0x2);
                        header.Add(0x12);
                        header.Add((uint8_t)PacketId);
                        header.Add((uint8_t)(list.Count + 0x1));
                        header.Add(0x0);

                        // Key byte 0 follows the current PacketId, so each data frame is encrypted
                        // under a different first key byte; ReadPacket does not touch the key, so
                        // the reply is decrypted with this same byte even though it advances
                        // PacketId first.
                        this.IxnerenSslKey[0] = (uint8_t)(PacketId & 0xff);
                    }
                    else
                    {
                        header.Add(0x2);
                        header.Add(0x2);
                        header.Add((uint8_t)PacketId);
                        header.Add((uint8_t)(list.Count + 0x1));
                        header.Add(0x00);
                    }
                    break;
                // Disconnect clears the reply cache and sends a three-byte header 0x2, 0x4, id.
                case EthernetState.Disconnecting:
                    this.ClearCache();
                    header.Add(0x2);
                    header.Add(0x4);
                    header.Add((uint8_t)PacketId);
                    break;
                // Detection adds no header: the broadcast search supplies the whole probe itself.
                case EthernetState.Detecting:
                    break;
            }

            //データをSSL暗号化
            if (sslflag)
            {
                // Fixed 32-byte work area holding four 8-byte blocks; the padded payload has to
                // fit inside it.
                uint8_t[] data16 = new uint8_t[32];

                //データをバイト配列に詰め替え
                if ((list.Count % 8) != 0)
                {
                    // Pads the caller's list with zeros up to the next multiple of 8: a 13-byte
                    // payload gets 8 - 13 % 8 = 3 zeros and becomes 16 bytes; a payload already a
                    // multiple of 8 gets none.
                    for (int i = 8 - list.Count % 8; i > 0; i--)
                    {
                        list.Add(0);
                    }
                }

                for (int i = 0; i < list.Count; i++)
                {
                    data16[i] = list[i];
                }

                uint8_t[] write = new uint8_t[8];
                // All four blocks are encrypted every time, including zero blocks past the
                // payload; only the first list.Count bytes are copied back into the frame.
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        write[j] = data16[i * 8 + j];
                    }
                    // Encrypts the 8-byte block in place through ref, using the 10-byte key.
                    SkipJack.Encrypt(ref write, IxnerenSslKey);
                    for (int j = 0; j < 8; j++)
                    {
                        data16[i * 8 + j] = write[j];
                    }
                }

                //暗号化データをパケットに反映
                for (int i = 0; i < list.Count; i++)
                {
                    list[i] = data16[i];
                }
            }

            //ヘッダーを先頭にくっつける
            list.InsertRange(0, header);

            //ネイティブ送信関数へ
            base.WritePacket(list);
        }

        /// <summary>
        /// PGM Packet Decap and SSL
        /// </summary>
        /// <param name="list">output packet list</param>
        public override void ReadPacket(out List<uint8_t> list)
        {
            // In SNMP mode the reply comes from the answer stored by the preceding SnmpSet, not
            // from the socket.
            if (UseSnmp)
            {
                ReadPacketSnmp(out list);
                return;
            }

            // base.ReadPacket fills list with the received reply; the cases below then remove the
            // header for the current State.
            base.ReadPacket(out list);
            switch (State)
            {
                // Connect reply: three header bytes are removed, leaving the payload whose first
                // byte Connect inspects; PacketId goes from 90 to 92.
                case EthernetState.Connecting:
                    //リモートに以下のような固定フォーマットの情報を送信します。
                    //応答STX + ACK + PACKET ID(D60000対策済み)
                    list.RemoveRange(0, 3);
                    PacketId += 2;
                    break;
                // Fewer than five bytes cannot hold the data header, so they are rejected before
                // list[3] is read.
                case EthernetState.Communicating:
                    //応答STX + ACK + PACKET ID(D60000対策済み) + 本文長(Payload + Err code) + エラーコード
                    if (list.Count < 5)
                        throw new Exception("comm error");
                    // The length byte counts the payload plus the error code, so one is
                    // subtracted: length byte 6 means 5 payload bytes; a length byte of 0 gives -1
                    // and is rejected below.
                    int pkt_data_len = list[3] - 1;
                    PacketId += 2;

                    list.RemoveRange(0, 5);

                    // The stated length must fit within the bytes that arrived after the header;
                    // the rest is cut off further down.
                    if (pkt_data_len < 0 || pkt_data_len > list.Count)
                        throw new Exception("comm error");

                    //ヘッダ取り除いて、暗号データがあったら複合、CRCを取り除き、返します
                    if (this.UseIxnerenSsl)
                    {
                        uint8_t[] data16 = new uint8_t[32];

                        // Replies longer than the 32-byte work area are rejected before anything
                        // is copied.
                        if (list.Count > data16.Length)
                            throw new Exception("comm error");

                        //データをバイト配列に詰め替え
                        for (int i = 0; i < list.Count; i++)
                        {
                            data16[i] = list[i];
                        }

                        uint8_t[] write = new uint8_t[8];
                        // Decrypts all four blocks with the key left by the matching WritePacket;
                        // a reply shorter than 32 bytes is decrypted against zero tail bytes, and
                        // only list.Count bytes are copied back.
                        for (int i = 0; i < 4; i++)
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                write[j] = data16[i * 8 + j];
                            }
                            SkipJack.Decrypt(ref write, IxnerenSslKey);
                            for (int j = 0; j < 8; j++)
                            {
                                data16[i * 8 + j] = write[j];
                            }
                        }

                        //暗号化データをパケットに反映
                        for (int i = 0; i < list.Count; i++)
                        {
                            list[i] = data16[i];
                        }
                    }

                    //CRCカット
                    list.RemoveRange(pkt_data_len, (list.Count - pkt_data_len));

                    break;
                // Disconnect reply: the same three-byte strip and PacketId step as the connect
                // reply.
                case EthernetState.Disconnecting:
                    //応答STX + ACK + PACKET ID(D60000対策済み)
                    list.RemoveRange(0, 3);
                    PacketId += 2;
                    break;
                // Detection replies are left whole so the caller can inspect every byte.
                case EthernetState.Detecting:
                    break;
            }
        }

        /// <summary>
        /// Native Write byte[] to device 
        /// </summary>
        /// <param name="data"></param>
        protected override void WritePacket(byte[] data)
        {
            //ネイティブソケットで送信
            byte[] tmp = new byte[data.Length];
            // Copies into a fresh array and sends it as one datagram to DstEp, which is the device
            // on DstPort, or the broadcast address during a search.
            for (int i = 0; i < tmp.Length; i++)
                tmp[i] = data[i];

            ConSocket.SendTo(tmp, DstEp);

        }

        /// <summary>
        /// Flush receive buffer
        /// </summary>
        protected void ReadFlush()
        {
            // Available counts bytes waiting on the socket; when any are waiting exactly one
            // datagram is read and dropped, so a single call discards at most one stale packet.
            if (ConSocket.Available != 0)
            {
                // データを送信してくる側のホスト
                RemoteEp = new IPEndPoint(IPAddress.Any, 0); // 誰からでも受ける
                byte[] temp = new byte[2000];
                ConSocket.ReceiveFrom(temp, ref RemoteEp);
            }
        }

        /// <summary>
        /// packet read from device (not return until gets one packet)
        /// </summary>
        /// <param name="data"></param>
        protected override void ReadPacket(out byte[] data)
        {
            // データを送信してくる側のホスト
            RemoteEp = new IPEndPoint(IPAddress.Any, 0); // 誰からでも受ける
            // ReceiveFrom blocks until a datagram arrives or ReceiveTimeout expires with a
            // SocketException, fills RemoteEp with the sender, and the 2000-byte buffer bounds one
            // read; data gets exactly the recv bytes received.
            byte[] temp = new byte[2000];
            // 指定したホスト(誰からでも可)からのデータ待機
            int recv = ConSocket.ReceiveFrom(temp, ref RemoteEp);

            data = new byte[recv];
            for (int i = 0; i < data.Length; i++)
                data[i] = temp[i];
        }

        /// <summary>
        /// Connect to device
        /// </summary>
        /// <param name="protocol"></param>
        public override void Connect(DevProtocol? protocol = null)
        {
            // A forced protocol is recorded even when already connected, but detection below runs
            // only for a connection that is not yet open.
            if (protocol != null)
                this.ForcedProtocol = protocol;

            // Calling Connect on an open connection does nothing further.
            if (this.IsConnected)
                return;

            //Ssl Key Generate
            using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
                rng.GetBytes(this.IxnerenSslKey);

            // d is both request and reply: each ExchangePacket replaces its contents with the
            // reply payload.
            List<uint8_t> d = new List<uint8_t>();
            //PGM Connect & Protocol Detection
            UseIxnerenSsl = false;
            // The first exchange is a plain connect with command 0x21; the first payload byte of
            // its reply names the protocol the device wants.
            CheckSnmpSupport = true;
            State = EthernetState.Connecting;
            ExchangePacket(d);

            // Probing ends, so later connect frames use command 0x1; the protocol is then read
            // from d[0], which needs at least one reply byte, since an empty reply throws
            // ArgumentOutOfRangeException: 210 gives SNMP v2c, 211 SNMP v3, anything else PGM.
            CheckSnmpSupport = false;
            //HIOレベルの話として伝えられたかどうか
            if (d[0] == 210)
                ProtocolDetected = DevProtocol.Snmpv2c;
            else if (d[0] == 211)
                ProtocolDetected = DevProtocol.Snmpv3;
            else
                ProtocolDetected = DevProtocol.Pgm;

            // Reply byte 221 or SkipSnmp keeps plain UDP framing: a second connect exchange
            // follows, with 0x2, 0x42 appended after whatever bytes the detection reply left in d.
            if (d[0] == 221 || SkipSnmp)
            {
                UseSnmp = false;
                State = EthernetState.Connecting;
                d.Add(0x2);
                d.Add(0x42);
                ExchangePacket(d);
            }
            else
            {
                // For SNMP only the two version codes are accepted; a first byte such as 5, with
                // SkipSnmp off, is neither 221 nor 210/211, lands in default and throws.
                switch (ProtocolDetected)
                {
                    case DevProtocol.Snmpv2c:
                        SnmpVer = SnmpVersion.Ver2;
                        break;
                    case DevProtocol.Snmpv3:
                        SnmpVer = SnmpVersion.Ver3;
                        break;
                    default:
                        throw new Exception("ProtocolDetected error.");
                }

                // The second connect still travels as plain UDP because UseSnmp is set only after
                // it; from then on every frame goes through SNMP.
                State = EthernetState.Connecting;
                d.Add(0x2);
                d.Add(0x42);
                ExchangePacket(d);
                UseSnmp = true;
            }

            // Forces ConnectToSnmp on the first SNMP request of this session.
            SnmpConnected = false;

            // Data exchanges start in Communicating, which enables the cache and retry path of
            // ExchangePacket.
            IsConnected = true;
            State = EthernetState.Communicating;
        }

        /// <summary>
        /// Disconnect device
        /// </summary>
        public override void Disconnect()
        {
            // The goodbye frame is always sent for plain UDP, and over SNMP only once the SNMP
            // session is open; sending it earlier would first trigger ConnectToSnmp.
            if(!this.UseSnmp || (this.UseSnmp && this.SnmpConnected))
            {
                List<uint8_t> d = new List<uint8_t>();
                State = EthernetState.Disconnecting;
                ExchangePacket(d);
            }

            // If the goodbye exchange throws, these resets are skipped and the connection keeps
            // its flags.
            this.UseSnmp = false;
            this.IsConnected = false;
            this.SnmpConnected = false;
            State = EthernetState.Unknown;
        }

        /// <summary>
        /// Setting the address also rebuilds DstEp on DstPort, keeping the two in step; target is
        /// built once in Init, so a later change does not move the SNMP target.
        /// </summary>
        public System.Net.IPAddress DstAddress
        {
            get
            {
                return this._dstAddress;
            }
            set
            {
                this._dstAddress = value;
                DstEp = new IPEndPoint(this._dstAddress, EthIxnerenConnection.DstPort);
            }
        }

        /// <summary>
        /// Readable by anyone, but only this class and derived classes can change it.
        /// </summary>
        public EthernetState State
        {
            get
            {
                return this._state;
            }
            protected set
            {
                this._state = value;
            }
        }

        /// <summary>
        /// SNMP framing: a three-byte header of command, id and a length or 0 (connect 0x1 with id
        /// reset to 90, data 0x02, disconnect 0x04), then SnmpSet sends the frame and stores the
        /// answer for ReadPacketSnmp.
        /// </summary>
        private void WritePacketSnmp(List<uint8_t> list)
        {
            List<uint8_t> header = new List<uint8_t>();
            switch (State)
            {
                case EthernetState.Connecting:
                    this.ClearCache();
                    PacketId = 90;
                    header.Add(0x1);
                    header.Add((uint8_t)PacketId);
                    header.Add(0x00);
                    break;
                // Unlike the plain data header, this length byte is the bare payload count, with
                // no error-code byte added.
                case EthernetState.Communicating:
                    header.Add(0x02);
                    header.Add((uint8_t)PacketId);
                    header.Add((uint8_t)(list.Count));
                    break;
                case EthernetState.Disconnecting:
                    this.ClearCache();
                    header.Add(0x04);
                    header.Add((uint8_t)PacketId);
                    header.Add(0x00);
                    break;
                case EthernetState.Detecting:
                    break;
            }

            //ヘッダーを先頭にくっつける
            list.InsertRange(0, header);

            //ネイティブ送信関数へ
            this.SnmpSet(list);
        }

        /// <summary>
        /// Reads the answer stored by the last SnmpSet, so it must follow a WritePacketSnmp; the
        /// stripping mirrors ReadPacket but with a three-byte data header.
        /// </summary>
        private void ReadPacketSnmp(out List<uint8_t> list)
        {
            this.SnmpGet(out list);
            switch (State)
            {
                case EthernetState.Connecting:
                    //リモートに以下のような固定フォーマットの情報を送信します。
                    //応答STX + ACK + PACKET ID(D60000対策済み)
                    list.RemoveRange(0, 3);
                    PacketId += 2;
                    break;
                case EthernetState.Communicating:
                    //応答STX + ACK + PACKET ID(D60000対策済み) + 本文長(Payload + Err code) + エラーコード
                    if (list.Count < 3)
                        throw new Exception("comm error");
                    // The length at offset 2 is the payload length itself: an answer of 0x02, id,
                    // 4 and six more bytes keeps four of them and cuts the last two.
                    int pkt_data_len = list[2];
                    PacketId += 2;

                    list.RemoveRange(0, 3);

                    // A stated length beyond the bytes received is rejected before cutting.
                    if (pkt_data_len > list.Count)
                        throw new Exception("comm error");

                    //CRCカット
                    list.RemoveRange(pkt_data_len, (list.Count - pkt_data_len));

                    break;
                case EthernetState.Disconnecting:
                    //応答STX + ACK + PACKET ID(D60000対策済み)
                    list.RemoveRange(0, 3);
                    PacketId += 2;
                    break;
                case EthernetState.Detecting:
                    break;
            }
        }

        /// <summary>
        /// Opens the SNMP session with a GET of a fixed OID: v2c checks reachability and then the
        /// configured community, v3 runs discovery and then authenticated, encrypted access and
        /// leaves psnmp set for all later requests. Reachability failures throw
        /// BadConSnmp2Exception or BadConSnmp3Exception, credential failures
        /// BadPasswordSnmp2Exception or BadPasswordSnmp3Exception.
        /// </summary>
        private void ConnectToSnmp()
        {
            //Create Pdu for GET
            Pdu pdu = new Pdu(PduType.Get);
            pdu.VbList.Add("1.3.6.1.4.1.38616.1.1.1.0");

            //SnmpConnectionに応じて分岐
            switch (this.SnmpVer)
            {
                case SnmpVersion.Ver2:
                    {
                        SnmpV2Packet result;

                        // Unless sim4SkipPublic or sim4FastTest is set, reachability is tested
                        // first with two fixed communities in turn; a failure here, including a
                        // null reply or an error status, counts as a connection error rather than
                        // a wrong community.
                        if (!this.sim4SkipPublic && !this.sim4FastTest)
                        {
                            //社内コードなのでスキップ
                            try
                            {
                                result = (SnmpV2Packet)target.Request(pdu, new AgentParameters(SnmpVersion.Ver2, new OctetString("<snmp-community-1>")));
                            }
                            catch
                            {
                                try
                                {
                                    result = (SnmpV2Packet)target.Request(pdu, new AgentParameters(SnmpVersion.Ver2, new OctetString("<snmp-community-2>")));
                                }
                                catch
                                {
                                    throw new BadConSnmp2Exception();
                                }
                            }

                            //チェック
                            if (result == null)
                            {
                                throw new BadConSnmp2Exception();
                            }
                            else
                            {
                                //エラーでやり直しだったら接続NGとみなす
                                if (result.Pdu.ErrorStatus != (int)PDUErrorCode.NOERROR)
                                {
                                    throw new BadConSnmp2Exception();
                                }
                            }
                        }

                        //設定されたコミュニティでGETする
                        result =
                            (SnmpV2Packet)target.Request(pdu, new AgentParameters(SnmpVersion.Ver2, new OctetString(this.snmp2comunity)));
                        // The configured snmp2comunity must then answer without error; a null
                        // reply or any error status is treated as a wrong community.
                        if (result != null)
                        {
                            if (result.Pdu.ErrorStatus == (int)PDUErrorCode.NOERROR)
                            {
                                //OK処理
                            }
                            else
                            {
                                throw new BadPasswordSnmp2Exception();
                            }
                        }
                        else
                        {
                            throw new BadPasswordSnmp2Exception();
                        }
                    }
                    break;
                // Discovery fills paramSetting with the agent's engine data; a false result or any
                // exception is reported as a connection error.
                case SnmpVersion.Ver3:
                    {
                        //SNMPのエージェントパラメータ構造体を作る
                        SecureAgentParameters paramSetting = new SecureAgentParameters();

                        //相互認証を開始する
                        try
                        {
                            if (!target.Discovery(paramSetting))
                            {
                                throw new BadConSnmp3Exception();
                            }
                        }
                        catch
                        {
                            throw new BadConSnmp3Exception();
                        }

                        //userとパスワードは適当なので直す（nullが入ると例外が出る為）
                        try
                        {
                            // authPriv takes the user, authentication protocol, auth secret,
                            // privacy protocol and privacy secret, the protocols converted by
                            // E_Protocol_Converter.To; any failure here or while building the
                            // cached keys counts as wrong credentials.
                            paramSetting.authPriv(
                             this.snmp3user,
                             E_Protocol_Converter.To(this.snmp3authProto),
                             this.snmp3auth,
                             E_Protocol_Converter.To(this.snmp3privProto),
                             this.snmp3priv);
                            paramSetting.BuildCachedSecurityKeys();

                            //SNMPのエージェントパラメータを作る
                            psnmp = paramSetting;
                        }
                        catch
                        {
                            throw new BadPasswordSnmp3Exception();
                        }

                        // パスワードを取得する
                        SnmpV3Packet result;

                        // A GET with the new parameters proves the credentials: an exception, a
                        // null reply or a non-zero error status all end in
                        // BadPasswordSnmp3Exception.
                        try
                        {
                            result =
                                (SnmpV3Packet)target.Request(pdu, psnmp);
                        }
                        catch
                        {
                            throw new BadPasswordSnmp3Exception();
                        }

                        //パスワードが正しかったか調査する

                        bool passError = true;
                        //結果が取得できた
                        if (result != null)
                        {
                            //エラーが存在しない
                            if (result.Pdu.ErrorStatus == (int)PDUErrorCode.NOERROR)
                                passError = false;
                        }

                        //パスワードが間違っていたら修正して通信リトライ
                        if (passError)
                        {
                            throw new BadPasswordSnmp3Exception();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds a GET from the given bindings and sends it through the retrying SnmpGet path.
        /// </summary>
        public override VbCollection SnmpGet(VbCollection vb_list)
        {
            Pdu pdu = new Pdu(PduType.Get);
            pdu.SetVbList(vb_list);
            return this.SnmpGet(pdu);
        }

        /// <summary>
        /// Shared request path for GET PDUs and for the Set PDUs passed by SnmpSet(Oid, object),
        /// since the PDU type is left as given; the SNMP session is opened lazily first.
        /// </summary>
        private VbCollection SnmpGet(Pdu pdu)
        {
            if (UseSnmp && !SnmpConnected)
            {
                this.ConnectToSnmp();
                this.SnmpConnected = true;
            }

            // Up to three attempts, one under sim4FastTest; BadConSnmpException leads to a retry
            // after 500 ms and propagates on the third attempt.
            for (int i = 0; i < 3; i++)
            {
                //fastテスト時は2回目以降は無し
                if (i >= 1 && sim4FastTest)
                    break;

                try
                {
                    switch (this.SnmpVer)
                    {
                        case SnmpVersion.Ver2:
                            {
                                //Snmpv2の場合
                                SnmpV2Packet result;

                                //設定されたコミュニティでGETする
                                try
                                {
                                    result =
                                        (SnmpV2Packet)target.Request(pdu, new AgentParameters(SnmpVersion.Ver2, new OctetString(this.snmp2comunity)));
                                }
                                catch
                                {
                                    throw new BadConSnmp2Exception();
                                }

                                //パスワードが正しかったか調査する			
                                bool retry = true;
                                // A null reply or a non-zero error status makes v2c return null at
                                // once, without retrying or throwing.
                                if (result != null)
                                {
                                    if (result.Pdu.ErrorStatus == (int)PDUErrorCode.NOERROR)
                                    {
                                        retry = false;
                                        return result.Pdu.VbList;
                                    }
                                }
                                //パスワードが間違っていたら修正して通信リトライ
                                if (retry)
                                {
                                    return null;
                                }
                            }
                            break;
                        case SnmpVersion.Ver3:
                            {
                                //Snmpv3の場合
                                //認証に成功している想定

                                // パスワードを取得する
                                SnmpV3Packet result;

                                try
                                {
                                    result = (SnmpV3Packet)target.Request(pdu, psnmp);
                                }
                                catch
                                {
                                    throw new BadConSnmp3Exception();
                                }

                                //getできた場合はnullではない
                                bool retry = true;
                                // v3 throws SnmpErrorStatusException on a bad reply instead of
                                // returning null: status and index -1, -1 for a null reply,
                                // otherwise the agent's own error status and index.
                                if (result != null &&
                                    result.Pdu.ErrorStatus == (int)PDUErrorCode.NOERROR)
                                {
                                    retry = false;
                                    return result.Pdu.VbList;
                                }
                                else if (retry)
                                {
                                    if (result == null)
                                    {
                                        throw new SnmpErrorStatusException(
                                            "Agent responded with an error",
                                            -1, -1);
                                    }
                                    else
                                    {
                                        throw new
                                            SnmpErrorStatusException(
                                            "Agent responded with an error",
                                            result.Pdu.ErrorStatus,
                                            result.Pdu.ErrorIndex);
                                    }
                                }
                            }
                            break;
                    }
                }
                catch (BadConSnmpException e)
                {
                    if (i == 2)
                        throw e;
                    Thread.Sleep(500);
                    continue;
                }
                catch (Exception e)
                {
                    // Any exception not caught above propagates from the attempt where it
                    // occurred.
                    throw e;
                }

            }
            // Reached when SnmpVer has neither version branch, or under sim4FastTest after one
            // failed attempt, since the loop breaks on the second pass before a third attempt
            // could rethrow.
            return null;
        }


        /// <summary>
        /// The text is used as a full OID, with no enterprise prefix added.
        /// </summary>
        public AsnType SnmpGetNext(string moid)
        {
            return SnmpGetNext(SnmpConv2Oid(moid));
        }

        public VbCollection SnmpGetNext(Oid moid)
        {
            Pdu pdu = new Pdu(PduType.GetNext);
            pdu.VbList.Add(moid);
            return this.SnmpGetNext(pdu);
        }

        public override VbCollection SnmpGetNext(VbCollection vb_list)
        {
            Pdu pdu = new Pdu(PduType.GetNext);
            pdu.SetVbList(vb_list);
            return this.SnmpGetNext(pdu);
        }

        /// <summary>
        /// GetNext has no retry loop: one request, and for both versions a null reply or error
        /// status returns null; only a failing request itself becomes BadConSnmp2Exception or
        /// BadConSnmp3Exception.
        /// </summary>
        private VbCollection SnmpGetNext(Pdu pdu)
        {
            // Whatever type the caller gave, the PDU is sent as GetNext.
            pdu.Type = PduType.GetNext;
            if (UseSnmp && !SnmpConnected)
            {
                this.ConnectToSnmp();
                this.SnmpConnected = true;
            }

            switch (this.SnmpVer)
            {
                case SnmpVersion.Ver2:
                    {
                        //Snmpv2の場合
                        SnmpV2Packet result;

                        //設定されたコミュニティでGETする
                        try
                        {
                            result =
                                (SnmpV2Packet)target.Request(pdu, new AgentParameters(SnmpVersion.Ver2, new OctetString(this.snmp2comunity)));
                        }
                        catch
                        {
                            throw new BadConSnmp2Exception();
                        }

                        //パスワードが正しかったか調査する			
                        bool retry = true;
                        if (result != null)
                        {
                            if (result.Pdu.ErrorStatus == (int)PDUErrorCode.NOERROR)
                            {
                                retry = false;
                                return result.Pdu.VbList;
                            }
                        }
                        //パスワードが間違っていたら修正して通信リトライ
                        if (retry)
                        {
                            return null;
                        }
                    }
                    break;
                case SnmpVersion.Ver3:
                    {
                        //Snmpv3の場合
                        //認証に成功している想定

                        // パスワードを取得する
                        SnmpV3Packet result;

                        try
                        {
                            result = (SnmpV3Packet)target.Request(pdu, psnmp);
                        }
                        catch
                        {
                            throw new BadConSnmp3Exception();
                        }

                        //getできた場合はnullではない
                        bool retry = true;
                        if (result != null &&
                            result.Pdu.ErrorStatus == (int)PDUErrorCode.NOERROR)
                        {
                            retry = false;
                            return result.Pdu.VbList;
                        }
                        else if (retry)
                        {
                            return null;
                        }
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Copies LastAnswer into a new list; AddRange throws ArgumentNullException if no SnmpSet
        /// has run yet, since LastAnswer starts null.
        /// </summary>
        private void SnmpGet(out List<uint8_t> list)
        {
            list = new List<uint8_t>();
            list.AddRange(LastAnswer);
        }

        /// <summary>
        /// Carries the reply from SnmpSet to ReadPacketSnmp; it is replaced with an empty array
        /// before each request.
        /// </summary>
        private byte[] LastAnswer = null;
        /// <summary>
        /// Sends the framed bytes as one OctetString value in a Set of a fixed OID; the value of
        /// the reply's first binding, cast to OctetString, becomes LastAnswer. A null reply or
        /// error status throws the version's connection exception, which ExchangePacket retries.
        /// </summary>
        private void SnmpSet(List<uint8_t> list)
        {
            if (UseSnmp && !SnmpConnected)
            {
                this.ConnectToSnmp();
                this.SnmpConnected = true;
            }

            Pdu pdu = new Pdu(PduType.Set);
            pdu.VbList.Add(
                new Oid("1.3.6.1.4.1.38616.1.777.11.0"),
                new OctetString(list.ToArray()));
            // Cleared before the request, so a previous answer is never read back as this
            // request's reply.
            LastAnswer = new byte[] { };

            switch (this.SnmpVer)
            {
                case SnmpVersion.Ver2:
                    {
                        //Snmpv2の場合
                        SnmpV2Packet result = null;

                        //Requestを送信する
                        try
                        {
                            result =
                                (SnmpV2Packet)target.Request(pdu, new AgentParameters(SnmpVersion.Ver2, new OctetString(this.snmp2comunity)));
                        }
                        catch
                        {
                            throw new BadConSnmp2Exception();
                        }

                        //結果が取得できたか
                        bool retry = true;
                        if (result != null)
                        {
                            //エラーが存在しない
                            if (result.Pdu.ErrorStatus == (int)PDUErrorCode.NOERROR)
                            {
                                retry = false;

                                //結果を取り出してlistに突っ込む
                                OctetString str1 = (OctetString)result.Pdu.VbList[0].Value;
                                LastAnswer = str1.ToArray();
                            }
                        }

                        //再送信ループ
                        if (retry)
                        {
                            throw new BadConSnmp2Exception();
                        }
                    }
                    break;
                case SnmpVersion.Ver3:
                    {
                        //Snmpv3の場合
                        //接続及び認証を行った想定

                        // パスワードを取得する
                        SnmpV3Packet result;

                        try
                        {
                            result = (SnmpV3Packet)target.Request(pdu, psnmp);
                        }
                        catch
                        {
                            throw new BadConSnmp3Exception();
                        }

                        //結果が取得できた
                        bool retry = true;
                        if (result != null)
                        {
                            //エラーが存在しない
                            if (result.Pdu.ErrorStatus == (int)PDUErrorCode.NOERROR)
                            {
                                retry = false;

                                //結果を取り出してlistに突っ込む
                                OctetString str1 = (OctetString)result.Pdu.VbList[0].Value;
                                LastAnswer = str1.ToArray();
                            }
                        }

                        //再送信ループ
                        if (retry)
                        {
                            throw new BadConSnmp3Exception();
                        }

                    }
                    break;
            }
        }

        /// <summary>
        /// Maps a .NET value to an SNMP value for Set requests: int and enums become Integer32,
        /// IpAddr an IpAddress built from its text, string and byte[] an OctetString, any other
        /// type null. The enum case unboxes with (int), so only int-based enums convert.
        /// </summary>
        protected AsnType SnmpConv2Pdu(object obj)
        {
            if (obj.GetType().Equals(typeof(int))
                || obj.GetType().IsSubclassOf(typeof(Enum))) //C.BANDに対応
            {
                return new Integer32((int)obj);
            }
            else if (obj.GetType().Equals(typeof(IpAddr)))
            {
                return new IpAddress(((IpAddr)obj).ToString());
            }
            else if (obj.GetType().Equals(typeof(string)))
            {
                return new OctetString(((string)obj));
            }
            else if (obj.GetType().Equals(typeof(byte[])))
            {
                return new OctetString((byte[])obj);
            }
            return null;
        }

        /// <summary>
        /// Converts a reply value to the type of obj; only obj's type is used, never its value.
        /// Unmatched combinations give null, except that IpAddr gives a default IpAddr and string
        /// an empty string.
        /// </summary>
        protected object SnmpConvFromPdu(AsnType t, object obj)
        {
            if (obj.GetType().Equals(typeof(int)))
            {
                // An OctetString read as int is parsed as hex, most significant byte first: bytes
                // 01 0A give "010A" once spaces are removed, which is 266; more than four bytes
                // overflow int.
                if (t.Type == AsnType.OCTETSTRING)
                    return int.Parse(((OctetString)t).ToHexString().Replace(" ", ""), System.Globalization.NumberStyles.HexNumber);
                // Type 0x41 is Counter32 and 0x43 TimeTicks, read as milliseconds; Convert.ToInt32
                // throws OverflowException for counter values above int.MaxValue; every other type
                // is cast to Integer32.
                if (t.Type == 0x41) //32bit unsigned int
                {
                    return Convert.ToInt32(((Counter32)t).Value);
                }
                else if (t.Type == 0x43)
                {
                    return Convert.ToInt32(((TimeTicks)t).Milliseconds);
                }
                else
                {
                    return ((Integer32)t).Value;
                }
            }
            else if (obj.GetType().Equals(typeof(uint)))
            {
                // For uint only Counter32 (0x41) and 0x42, read as UInteger32, are handled; other
                // types fall through to the final null.
                if (t.Type == 0x41)
                {
                    return Convert.ToUInt32(((Counter32)t).Value);
                }
                else if (t.Type == 0x42)
                {
                    return Convert.ToUInt32(((UInteger32)t).Value);
                }

            }
            else if (obj.GetType().Equals(typeof(IpAddr)))
            {
                IpAddr retip = new IpAddr();
                // Any other reply type leaves the default IpAddr created above.
                if (t.Type == SnmpConstants.SMI_IPADDRESS)
                {
                    retip = IpAddr.Parse(((IpAddress)t).ToString());
                }
                return retip;
            }
            else if (obj.GetType().Equals(typeof(string)))
            {
                string retstr = "";
                // Non-string reply types give the empty string; strings are decoded with the
                // extended ASCII format.
                if (t.Type == SnmpConstants.SMI_STRING)
                {
                    retstr = (((OctetString)t)).ToString(OctetString.OctetStringFormat.ExtendedAscii);
                }
                return retstr;
            }
            else if (obj.GetType().Equals(typeof(byte[])))
            {
                byte[] ret = null;
                // Non-string reply types give null for a byte[] request.
                if (t.Type == SnmpConstants.SMI_STRING)
                {
                    ret = ((OctetString)t).ToArray();
                }
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Uses the text unchanged as a full dotted OID.
        /// </summary>
        protected Oid SnmpConv2Oid(string s)
        {
            return new Oid(string.Format("{0}", s));
        }

        /// <summary>
        /// Prefixes the enterprise arc: "2.5" becomes "1.3.6.1.4.1.38616.2.5".
        /// </summary>
        protected Oid SnmpIxnerenConv2Oid(string s)
        {
            //社内SNMPエージェントの会社ID = 38616
            return new Oid(string.Format("1.3.6.1.4.1.38616.{0}", s));
        }

        /// <summary>
        /// Both the get and the set here go through SnmpIxneren with the enterprise prefix added to
        /// moid.
        /// </summary>
        public override object SnmpGetIxneren(string moid, object obj)
        {
            return SnmpIxneren(moid, obj, true);
        }

        public override object SnmpSetIxneren(string moid, object obj)
        {
            return SnmpIxneren(moid, obj, false);
        }

        /// <summary>
        /// Reads one OID given in full through the retrying SnmpGet path and converts the first
        /// binding to obj's type.
        /// </summary>
        public override object SnmpGet(string moid, object obj)
        {
            VbCollection result = SnmpGet(SnmpConv2Oid(moid));
            return SnmpConvFromPdu(result[0].Value, obj);
        }

        /// <summary>
        /// The Set travels through the SnmpGet(Pdu) path, which keeps its Set type, so it gets the
        /// same lazy session setup and retries; the value in the reply's first binding is converted
        /// like a read.
        /// </summary>
        public override object SnmpSet(string moid, object obj)
        {
            VbCollection result = SnmpSet(SnmpConv2Oid(moid), obj);
            return SnmpConvFromPdu(result[0].Value, obj);
        }

        /// <summary>
        /// Single-OID GET on the retrying path; for v2c an error reply gives null.
        /// </summary>
        public VbCollection SnmpGet(Oid moid)
        {
            Pdu pdu = new Pdu(PduType.Get);
            pdu.VbList.Add(moid);

            return this.SnmpGet(pdu);
        }

        public VbCollection SnmpSet(Oid moid, object obj)
        {
            // Set PDU with the value converted by SnmpConv2Pdu, sent through SnmpGet(Pdu) rather
            // than a separate set routine.
            Pdu pdu = new Pdu(PduType.Set);
            pdu.VbList.Add(moid, SnmpConv2Pdu(obj));

            return this.SnmpGet(pdu);
        }

        /// <summary>
        /// Single-shot get or set under the enterprise prefix, with no retry and no lazy
        /// ConnectToSnmp, so for v3 psnmp must already have been set by an earlier session setup.
        /// Error status 3 returns null; any other error status or a null reply throws the version's
        /// connection exception.
        /// </summary>
        protected object SnmpIxneren(string moid, object obj, bool getonly)
        {
            Pdu pdu = new Pdu();

            //Create SNMP request for get or set
            if (getonly)
            {
                pdu.Type = PduType.Get;
                pdu.VbList.Add(SnmpIxnerenConv2Oid(moid));
            }
            else
            {
                pdu.Type = PduType.Set;
                pdu.VbList.Add(SnmpIxnerenConv2Oid(moid), SnmpConv2Pdu(obj));
            }

            //Send SNMP Request and Recive response
            //SnmpConnectionに応じて分岐
            switch (this.SnmpVer)
            {
                case SnmpVersion.Ver2:
                    {
                        //Snmpv2の場合
                        SnmpV2Packet result;

                        //設定されたコミュニティでGETする
                        try
                        {
                            result =
                                (SnmpV2Packet)target.Request(pdu, new AgentParameters(SnmpVersion.Ver2, new OctetString(this.snmp2comunity)));
                        }
                        catch
                        {
                            throw new BadConSnmp2Exception();
                        }

                        //パスワードが正しかったか調査する			
                        bool retry = true;
                        if (result != null)
                        {
                            if (result.Pdu.ErrorStatus == (int)PDUErrorCode.NOERROR)
                            {
                                retry = false;
                                //return非対応
                                return SnmpConvFromPdu(result.Pdu.VbList[0].Value, obj);
                            }
                            else if (result.Pdu.ErrorStatus == 3)
                                return null;
                        }
                        //パスワードが間違っていたら修正して通信リトライ
                        if (retry)
                        {
                            throw new BadConSnmp2Exception();
                        }
                    }
                    break;
                case SnmpVersion.Ver3:
                    {
                        //Snmpv3の場合
                        //認証に成功している想定

                        // パスワードを取得する
                        SnmpV3Packet result;
                        try
                        {
                            result = (SnmpV3Packet)target.Request(pdu, psnmp);
                        }
                        catch
                        {
                            throw new BadConSnmp3Exception();
                        }

                        //getできた場合はnullではない
                        bool retry = true;
                        if (result != null)
                        {
                            if (result.Pdu.ErrorStatus == (int)PDUErrorCode.NOERROR)
                            {
                                retry = false;
                                //return非対応
                                return SnmpConvFromPdu(result.Pdu.VbList[0].Value, obj);
                            }
                            else if (result.Pdu.ErrorStatus == 3)
                                return null;
                        }
                        if (retry)
                        {
                            throw new BadConSnmp3Exception();
                        }
                    }
                    break;
            }
            // Reached only when SnmpVer is neither Ver2 nor Ver3.
            return null;
        }

        /// <summary>
        /// Search Devices.
        /// </summary>
        public static event DeviceFoundEventHandler DeviceFound;
        /// <summary>
        /// Passes -1 where OnDeviceInBootFound passes the byte read from the reply.
        /// </summary>
        static void OnDeviceFound(System.Net.IPAddress ip, bool isPGMUnsupported)
        {
            if (DeviceFound != null)
                DeviceFound(ip, -1, isPGMUnsupported);
        }

        /// <summary>
        /// Search Devices.
        /// </summary>
        public static event DeviceFoundEventHandler DeviceInBootFound;
        static void OnDeviceInBootFound(System.Net.IPAddress ip, short btl_version, bool isPGMUnsupported)
        {
            if (DeviceInBootFound != null)
                DeviceInBootFound(ip, btl_version, isPGMUnsupported);
        }

        /// <summary>
        /// Send PGM Broadcast and Receive PGM Packets and Search IXNEREN device.
        /// </summary>
        public static void SendIxnerenBroadcast()
        {
            //検索用のパケット作成
            List<byte> pkt = new List<byte> { 0x1, 0x1, (uint8_t)90, 1 };

            //並列化のために2回目以降の検索をかけないための辞書作成
            List<System.Net.IPAddress> addr = new List<System.Net.IPAddress>();

            // Probes all local interfaces at once, one connection per interface bound to that
            // interface's address and aimed at the broadcast address, so State is Detecting and
            // WritePacket sends the fixed four probe bytes with no header.
            Parallel.ForEach<System.Net.IPAddress>(EthConnectionUtil.GetIpInterfaces(), delegate (System.Net.IPAddress ipaddr)
            {
                EthIxnerenConnection dev = null;
                try
                {
                    //broadcast送信用の処理
                    //サブネット全体に検索パケットをブロードキャスト
                    try
                    {
                        // Construction fails for addresses that cannot be bound; that interface is
                        // then skipped while the others continue.
                        dev = new EthIxnerenConnection(System.Net.IPAddress.Broadcast, ipaddr);
                    }
                    catch
                    {
                        //ipを取ることのできないIPX等の場合はcontinue
                        return;
                    }
                    //検索用に投げる
                    dev.WritePacket(pkt);

                    // Keeps reading replies until a receive fails, normally when ReceiveTimeout
                    // passes with no datagram.
                    while (true)
                    {
                        try
                        {
                            //受信して相手先のipを取る
                            System.Net.IPAddress addip;
                            byte[] ret;
                            // The raw byte-level read is used, so the whole datagram is inspected
                            // and RemoteEp names the replying device.
                            dev.ReadPacket(out ret);

                            //メトロの形式に則っていたら、取得して例外がでるまでループ
                            if (ret.Length > 5)
                                if (ret[2] == 91 && ret[4] == 165)
                                {
                                    // A normal reply needs more than five bytes, 91 at offset 2,
                                    // one above the 90 in the probe's third byte, and 165 at
                                    // offset 4; the sender address from RemoteEp identifies the
                                    // device.
                                    addip = ((IPEndPoint)dev.RemoteEp).Address;
                                    // addr holds every address seen so far in this search; an
                                    // address already there is not reported again.
                                    if (!addr.Contains(addip))
                                    {
                                        addr.Add(addip);

                                        // A seventh byte of 27 marks a device without PGM support;
                                        // a reply of exactly six bytes is reported as supported.
                                        if (ret.Length > 6)
                                        {
                                            if (ret[6] == 27) //PGM非対応の製品
                                                OnDeviceFound(addip, true);
                                            else
                                                OnDeviceFound(addip, false);
                                        }
                                        else
                                            OnDeviceFound(addip, false);
                                    }
                                }
                                else if (ret[2] == 91 && ret[4] == 0) //ブート領域に入っているデバイスの検索
                                {
                                    // Offset 4 equal to 0 marks a device in its boot area; offset
                                    // 5 is passed as btl_version.
                                    addip = ((IPEndPoint)dev.RemoteEp).Address;
                                    if (!addr.Contains(addip))
                                    {
                                        OnDeviceInBootFound(addip, ret[5], false); // BTLバージョンを表示するのは暫定
                                        addr.Add(addip);
                                    }
                                }
                        }
                        catch
                        {
                            //受信タイムアウトで抜ける
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    // Any other failure calls Debugger.Break and ends the search on that
                    // interface.
                    System.Diagnostics.Debugger.Break();
                }
            });
        }


        /// <summary>
        /// Send PGM Broadcast and Receive PGM Packets and Search IXNEREN device.
        /// </summary>
        public static void SendIxnerenBroadcastCancellable(CancellationToken token)
        {
            // Sequential version of SendIxnerenBroadcast: interfaces are searched one after
            // another, and cancellation is checked between steps so OperationCanceledException
            // ends the search.
            token.ThrowIfCancellationRequested();
            //検索用のパケット作成
            List<byte> pkt = new List<byte> { 0x1, 0x1, (uint8_t)90, 1 };
            
            token.ThrowIfCancellationRequested();
            //2回目以降の検索をかけないための辞書作成
            List<System.Net.IPAddress> addr = new List<System.Net.IPAddress>();
            
            token.ThrowIfCancellationRequested();
            foreach (var ipaddr in EthConnectionUtil.GetIpInterfaces())
            {
                //この時点でキャンセル
                token.ThrowIfCancellationRequested();

                EthIxnerenConnection dev = null;
                try
                {
                    //broadcast送信用の処理
                    token.ThrowIfCancellationRequested();
                    //サブネット全体に検索パケットをブロードキャスト
                    try
                    {
                        // If the connection for an interface cannot be made, return leaves the
                        // whole method, so later interfaces are not searched in this version.
                        dev = new EthIxnerenConnection(System.Net.IPAddress.Broadcast, ipaddr);
                    }
                    catch
                    {
                        //ipを取ることのできないIPX等の場合は終了
                        return;
                    }
                    token.ThrowIfCancellationRequested();
                    //検索用に投げる
                    dev.WritePacket(pkt);
                    
                    token.ThrowIfCancellationRequested();
                    // The loop ends on cancellation or on a failed receive.
                    while (!token.IsCancellationRequested)
                    {
                        token.ThrowIfCancellationRequested();
                        try
                        {
                            token.ThrowIfCancellationRequested();
                            //受信して相手先のipを取る
                            System.Net.IPAddress addip;
                            byte[] ret;
                            // ReadPacket blocks for up to ReceiveTimeout, so cancellation is
                            // noticed only once a datagram arrives or the timeout fires.
                            dev.ReadPacket(out ret);
                            
                            token.ThrowIfCancellationRequested();
                            //メトロの形式に則っていたら、取得して例外がでるまでループ
                            if (ret.Length > 5)
                            {
                                token.ThrowIfCancellationRequested();
                                // Same reply checks as SendIxnerenBroadcast; addr belongs to this
                                // call, so a device already seen on an earlier interface is not
                                // reported again.
                                if (ret[2] == 91 && ret[4] == 165)
                                {
                                    token.ThrowIfCancellationRequested();
                                    addip = ((IPEndPoint)dev.RemoteEp).Address;
                                    token.ThrowIfCancellationRequested();
                                    if (!addr.Contains(addip))
                                    {
                                        token.ThrowIfCancellationRequested();
                                        addr.Add(addip);

                                        if (ret.Length > 6)
                                        {
                                            token.ThrowIfCancellationRequested();
                                            if (ret[6] == 27) //PGM非対応の製品の場合は0x1b（既知）でくるが、おそらく未知のものが飛んでくる場合もある
                                            {
                                                token.ThrowIfCancellationRequested();
                                                OnDeviceFound(addip, true);
                                            }
                                            else
                                            {
                                                token.ThrowIfCancellationRequested();
                                                OnDeviceFound(addip, false);
                                            }
                                        }
                                        else
                                        {
                                            token.ThrowIfCancellationRequested();
                                            OnDeviceFound(addip, false);
                                        }
                                    }
                                }
                                else if (ret[2] == 91 && ret[4] == 0) //ブート領域に入っているデバイスの検索
                                {
                                    token.ThrowIfCancellationRequested();
                                    addip = ((IPEndPoint)dev.RemoteEp).Address;
                                    token.ThrowIfCancellationRequested();
                                    if (!addr.Contains(addip))
                                    {
                                        token.ThrowIfCancellationRequested();
                                        OnDeviceInBootFound(addip, ret[5], false); // BTLバージョンを表示するのは暫定
                                        token.ThrowIfCancellationRequested();
                                        addr.Add(addip);
                                    }
                                }
                            }
                            
                        }
                        catch
                        {
                            //受信タイムアウトまたはValue == nullで例外発生するため抜ける
                            token.ThrowIfCancellationRequested();
                            // Any cancellation has been rethrown by the check above, including one
                            // first trapped by this catch from inside the try; only a failed
                            // receive gets here and ends this interface's loop.
                            break;
                        }
                    }
                }
                catch
                {
                    // Other failures on an interface are swallowed and the next interface is
                    // searched, unless cancellation was requested, in which case the check
                    // rethrows.
                    token.ThrowIfCancellationRequested();
                }
            }
        }
    }
}
