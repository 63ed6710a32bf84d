using System;
using System.Collections.Generic;
using System.Net;
using IXNEREN.Simuland4.SnmpSharpNet;
using IXNEREN.Devices.Convertors;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// SNMP link to a switch over UDP. WritePacket and ReadPacket carry no data here; all traffic
    /// goes through SnmpGetIxneren and SnmpSetIxneren.
    /// </summary>
    public class SnmpIxnerenConnection : Connection
    {
        /// <summary>
        /// Built once in Init from DstAddress and used for every request.
        /// </summary>
        UdpTarget target;
        /// <summary>
        /// Selects the branch in ConnectToSnmp and SnmpIxneren. Any value other than Ver2 or Ver3
        /// makes the probe send nothing and makes every request return null.
        /// </summary>
        public SnmpVersion SnmpVer;
        /// <summary>
        /// Version 3 security parameters, assigned only after ConnectToSnmp builds keys
        /// successfully. Version 3 requests reuse them, so Connect with the probe enabled has to
        /// run before the first request.
        /// </summary>
        IAgentParameters psnmp;

        private IPAddress _dstAddress;

        // Конструктор для работы с SNMP устройствами
        // принимает ip адреса девайса, с которого идет тестирование
        public SnmpIxnerenConnection(IPAddress devIp)
        {
            // DstAddress must be assigned before Init, because Init reads it to build the UDP
            // target.
            DstAddress = devIp;
            Init();
        }

        public SnmpIxnerenConnection(string ip)
        {
            DstAddress = IPAddress.Parse(ip);
            Init();
        }

        void Init()
        {
            // Uses the standard SNMP agent port 161, a 2000 ms timeout and no retries, passed as
            // the UdpTarget peer, port, timeout and retry arguments.
            target = new UdpTarget(DstAddress, 161, 2000, 0);
        }


        public override string ConString => DstAddress.ToString();

        public override void WritePacket(List<byte> list)
        {
            list.ToArray();
        }

        public override void ReadPacket(out List<byte> list)
        {
            list = new List<byte>();
        }


        /// <summary>
        /// The credential probe runs only when SnmpMios is set. Otherwise the connection is marked
        /// connected without sending anything.
        /// </summary>
        public override void Connect(DevProtocol? protocol = null)
        {
            if (protocol != null)
                ForcedProtocol = protocol;
            if (SnmpMios)
            {
                ConnectToSnmp();
            }
            IsConnected = true;
        }

        public override void Disconnect()
        {
            IsConnected = false;
        }

        /// <summary>
        /// The setter does not rebuild target, so changing the address after construction leaves
        /// requests going to the original address.
        /// </summary>
        public IPAddress DstAddress { get => _dstAddress; set => _dstAddress = value; }

        void ConnectToSnmp()
        {
            Pdu pdu = new Pdu(PduType.Get);
            pdu.VbList.Add(SnmpConv2Oid("1.1.1.0"));
            switch (SnmpVer)
            {
                case SnmpVersion.Ver2:
                    try
                    {
                        SnmpV2Packet rep = target.Request(pdu, new AgentParameters(SnmpVersion.Ver2, new OctetString(snmp2comunity))) as SnmpV2Packet;
                        // A null reply counts as a failure, the same as a non-zero status. This
                        // includes a reply that is not a SnmpV2Packet.
                        if (!(rep != null && rep.Pdu.ErrorStatus == 0))
                            throw new BadPasswordSnmp2Exception();
                    }
                    catch { throw new BadPasswordSnmp2Exception(); }
                    break;
                case SnmpVersion.Ver3:
                    SecureAgentParameters secparam = new SecureAgentParameters();

                    // Discovery has to succeed before authPriv runs, because its result fills
                    // secparam for the key steps that follow.
                    try { if (!target.Discovery(secparam)) throw new BadConSnmp3Exception(); }
                    catch { throw new BadConSnmp3Exception(); }

                    try
                    {
                        secparam.authPriv(snmp3user,
                            E_Protocol_Converter.To(this.snmp3authProto),
                            snmp3auth,
                            E_Protocol_Converter.To(this.snmp3privProto),
                            snmp3priv);
                        // The keys are cached here so that each later request can reuse psnmp
                        // without deriving them again.
                        secparam.BuildCachedSecurityKeys();
                        psnmp = secparam;
                    }
                    catch { throw new BadPasswordSnmp3Exception(); }
                    try
                    {
                        SnmpV3Packet rep = target.Request(pdu, psnmp) as SnmpV3Packet;
                        bool Error = true;
                        if (rep != null)
                            if (rep.Pdu.ErrorStatus == 0)
                                Error = false;
                        if (Error)
                            throw new BadPasswordSnmp3Exception();
                    }
                    catch { throw new BadPasswordSnmp3Exception(); }
                    break;
            }
        }

        /// <summary>
        /// Maps a value to its ASN.1 form by exact runtime type: int to Integer32, IpAddr to
        /// IpAddress, and string or byte[] to OctetString. Any other type, including a subclass,
        /// gives null, and a null obj throws on GetType.
        /// </summary>
        protected AsnType SnmpConv2Pdu(object obj)
        {
            Type IntType = typeof(int);
            if (obj.GetType().Equals(IntType))
            {
                return new Integer32((int)obj);
            }

            Type IpAddrType = typeof(IpAddr);
            if (obj.GetType().Equals(IpAddrType))
            {
                return new IpAddress(obj.ToString());
            }

            Type StringType = typeof(string);
            if (obj.GetType().Equals(StringType))
            {
                return new OctetString((string)obj);
            }

            Type ArrayType = typeof(byte[]);
            if (obj.GetType().Equals(ArrayType))
            {
                return new OctetString((byte[])obj);
            }

            return null;
        }

        /// <summary>
        /// obj serves only as a type template: its runtime type picks the result type, and t is
        /// read to match. When t has an unexpected ASN type, the IpAddr, string and byte[] branches
        /// return an empty IpAddr, an empty string or null instead of throwing.
        /// </summary>
        protected object SnmpConvFromPdu(AsnType t, object obj)
        {
            Type IntType = typeof(int);
            if (obj.GetType().Equals(IntType))
            {
                // An octet string is read as a big-endian hex number once the spaces are stripped.
                // For example, bytes 01 2C give "012C", which parses to 300.
                if (t.Type == AsnType.OCTETSTRING)
                {
                    return int.Parse(((OctetString)t).ToHexString().Replace(" ", ""), System.Globalization.NumberStyles.HexNumber);
                }
                // Any other ASN type is cast to Integer32, and the cast throws
                // InvalidCastException if the value is not one.
                return ((Integer32)t).Value;
            }

            Type IpAddrType = typeof(IpAddr);
            if (obj.GetType().Equals(IpAddrType))
            {
                IpAddr _t = new IpAddr();
                if (t.Type == SnmpConstants.SMI_IPADDRESS)
                {
                    _t = IpAddr.Parse(((IpAddress)t).ToString());
                }
                return _t;
            }

            Type StringType = typeof(string);
            if (obj.GetType().Equals(StringType))
            {
                string _t = "";
                if (t.Type == SnmpConstants.SMI_STRING)
                {
                    _t = ((OctetString)t).ToString();
                }
                return _t;
            }

            Type ArrayType = typeof(byte[]);
            if (obj.GetType().Equals(ArrayType))
            {
                byte[] _t = null;
                if (t.Type == SnmpConstants.SMI_STRING)
                {
                    _t = ((OctetString)t).ToArray();
                }
                return _t;
            }

            return null;
        }

        protected Oid SnmpConv2Oid(string s)
        {
            return new Oid(string.Format("1.3.6.1.4.1.38616.{0}", s));
        }

        public override object SnmpGetIxneren(string moid, object obj)
        {
            return SnmpIxneren(moid, obj, true);
        }

        public override object SnmpSetIxneren(string moid, object obj)
        {
            return SnmpIxneren(moid, obj, false);
        }

        /// <summary>
        /// Builds a Get that holds one OID, or a Set that holds the OID and the converted value,
        /// and sends it with the credentials for SnmpVer. The first returned value is then
        /// converted. Error status 3 returns null and status 2 raises BadConSnmpMibException. A
        /// null reply or any other non-zero status raises the version's connection exception, and
        /// transport exceptions are wrapped the same way.
        /// </summary>
        protected object SnmpIxneren(string moid, object obj, bool getonly)
        {
            Pdu pdu = new Pdu();
            if (getonly)
            {
                pdu.Type = PduType.Get;
                pdu.VbList.Add(SnmpConv2Oid(moid));
            }
            else
            {
                pdu.Type = PduType.Set;
                pdu.VbList.Add(SnmpConv2Oid(moid), SnmpConv2Pdu(obj));
            }
            switch (SnmpVer)
            {
                case SnmpVersion.Ver2:
                    SnmpV2Packet rep = null;
                    try
                    {
                        // Version 2 builds a new AgentParameters with the community on every call,
                        // while version 3 reuses psnmp.
                        rep = target.Request(pdu, new AgentParameters(SnmpVersion.Ver2, new OctetString(snmp2comunity))) as SnmpV2Packet;
                    }
                    catch { throw new BadConSnmp2Exception(); }
                    bool Error = true;
                    if (rep != null)
                    {
                        if (rep.Pdu.ErrorStatus == 0)
                        {
                            Error = false;
                            // Only the first varbind is read, which matches the single varbind
                            // that was sent.
                            return SnmpConvFromPdu(rep.Pdu.VbList[0].Value, obj);
                        }
                        else if (rep.Pdu.ErrorStatus == 3)
                        {
                            return null;
                        }
                        else if (rep.Pdu.ErrorStatus == 2)
                        {
                            throw new BadConSnmpMibException();
                        }
                    }
                    if (Error)
                        throw new BadConSnmp2Exception();
                    break;
                case SnmpVersion.Ver3:
                    SnmpV3Packet rep2 = null;
                    try
                    {
                        rep2 = target.Request(pdu, psnmp) as SnmpV3Packet;
                    }
                    catch { throw new BadConSnmp3Exception(); }
                    bool Error2 = true;
                    if (rep2 != null)
                    {
                        if (rep2.Pdu.ErrorStatus == 0)
                        {
                            Error2 = false;
                            return SnmpConvFromPdu(rep2.Pdu.VbList[0].Value, obj);
                        }
                        else if (rep2.Pdu.ErrorStatus == 3)
                        {
                            return null;
                        }
                        else if (rep2.Pdu.ErrorStatus == 2)
                        {
                            throw new BadConSnmpMibException();
                        }
                    }
                    if (Error2)
                        throw new BadConSnmp3Exception();
                    break;
            }
            // Reached only when SnmpVer is neither Ver2 nor Ver3.
            return null;
        }

        // Функция не используется
        SnmpVersion GetSnmpVersion()
        {
            //  Проверка SNMPv3
            Pdu pdu = new Pdu(PduType.Get);
            pdu.VbList.Add(SnmpConv2Oid("1.1.1.0"));
            SecureAgentParameters secparam = new SecureAgentParameters();
            try
            {
                if (target.Discovery(secparam))
                {
                    secparam.authPriv(snmp3user,
                            E_Protocol_Converter.To(snmp3authProto),
                            snmp3auth,
                            E_Protocol_Converter.To(snmp3privProto),
                            snmp3priv);
                    secparam.BuildCachedSecurityKeys();
                    psnmp = secparam;
                    var rep = target.Request(pdu, psnmp) as SnmpV3Packet;
                    if (rep != null)
                        if (rep.Pdu.ErrorStatus == 0)
                            return SnmpVersion.Ver3;
                }
            }
            catch { }
            //  Проверка SNMPv2
            try
            {
                var rep2 = target.Request(pdu, new AgentParameters(SnmpVersion.Ver2, new OctetString("public"))) as SnmpV2Packet;
                if (rep2 != null)
                    if (rep2.Pdu.ErrorStatus == 0)
                        return SnmpVersion.Ver2;

            }
            catch { }
            throw new BadConSnmpException();
        }
    }
}
