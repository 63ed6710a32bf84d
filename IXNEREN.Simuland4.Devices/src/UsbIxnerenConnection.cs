/*
 * Exchanges packets with a device over a serial port as ASCII-hex lines and carries SNMP Get and
 * Set in the same format. An outgoing packet becomes ':', the uppercase hex of its bytes, the hex
 * of a table-driven CRC-8 over the raw bytes, and CR LF. An incoming line is read up to '\n',
 * hex-decoded, CRC-checked and trimmed. SnmpGet and SnmpSet set _useSnmp around their exchange,
 * wrap the reply in a SEQUENCE header, and decode it as one varbind. Connect opens the port and,
 * for a USB device found through WMI, first runs a console handshake.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using IXNEREN.Simuland4.SnmpSharpNet;

namespace IXNEREN.Simuland4.Devices
{
    public class UsbIxnerenConnection : Connection
    {
        /// <summary>
        /// Built once and shared by all instances. CalcCRC indexes it with the running CRC XOR the
        /// next byte.
        /// </summary>
        private static readonly byte[] _crcLookupTable = GenerateCRCLookup();
        /// <summary>
        /// Used only by GetSnmpVersion, which passes this connection to its Read.
        /// </summary>
        private readonly PgmBasicSnmp _basicPgm;
        readonly SerialPort _port;
        /// <summary>
        /// A 512-byte line buffer reused by every ReadPacket call. A line that does not end within
        /// it is rejected.
        /// </summary>
        private readonly byte[] _readBuffer;

        readonly string _portName;
        /// <summary>
        /// True only while SnmpGet or SnmpSet is inside its exchange. While it is set,
        /// WritePacket(List) adds no Transmit prefix and ExchangePacket(List) skips the one-byte
        /// error check.
        /// </summary>
        bool _useSnmp;

        public override string ConString => _portName;

        /// <summary>
        /// The port is configured here but opened only by Connect, which also assigns the port
        /// name.
        /// </summary>
        public UsbIxnerenConnection(string port)
        {
            _port = new SerialPort();
            _basicPgm = new PgmBasicSnmp();
            _readBuffer = new byte[512];
            _portName = port;
            ConfigurePort();
        }

        private void ConfigurePort()
        {
            _port.BaudRate = 115200;
            _port.DataBits = 8;
            _port.StopBits = StopBits.One;
            _port.Parity = Parity.None;
            // A read waits up to 10 s for each character unless SetReadTimeout changes it. Writes
            // never time out.
            _port.ReadTimeout = 10000;
            _port.WriteTimeout = SerialPort.InfiniteTimeout;
        }

        /// <summary>
        /// Builds a 256-entry table for a right-shifting CRC-8. Each index is shifted eight times,
        /// with a XOR by 0x8C whenever the bit shifted out was 1. Entry 0 stays 0, and entry 1 goes
        /// 0x8C, 0x46, 0x23, 0x9D, 0xC2, 0x61, 0xBC and ends as 0x5E.
        /// </summary>
        private static byte[] GenerateCRCLookup()
        {
            byte[] lookup = new byte[256];

            for (int i = 0; i < 256; i++)
            {
                byte val = (byte)i;
                for (int j = 0; j < 8; j++)
                    val = (byte)((0 != (val & 1))
                        ? (val >> 1) ^ 0x8C
                        : (val >> 1));

                lookup[i] = val;
            }
            return lookup;
        }

        /// <summary>
        /// Maps a nibble to '0'–'9' or uppercase 'A'–'F'. Callers mask with 0x0F so the input stays
        /// within 0–15.
        /// </summary>
        private char GetHexChar(int val)
        {
            return (val >= 10) ? (char)(val - 10 + 'A') : (char)(val + '0');
        }

        /// <summary>
        /// Combines two hex digits into one byte, so '3' and 'F' give 0x3F. A digit outside 0–9,
        /// A–F or a–f throws ArgumentException.
        /// </summary>
        private byte ParseHexPair(byte high, byte low)
        {
            return (byte)((GetHexValueByte(high) << 4) | GetHexValueByte(low));
        }

        private byte GetHexValueByte(byte c)
        {
            if (c >= '0' && c <= '9')
                return (byte)(c - '0');
            if (c >= 'A' && c <= 'F')
                return (byte)(c - 'A' + 10);
            if (c >= 'a' && c <= 'f')
                return (byte)(c - 'a' + 10);
            throw new ArgumentException("Invalid hex character");
        }

        private byte GetHexValueChar(char c)
        {
            return GetHexValueByte((byte)c);
        }

        protected Oid SnmpConvertToOid(string s)
        {
            return new Oid(s);
        }

        /// <summary>
        /// Adds the same fixed enterprise prefix that SnmpGetIxneren and SnmpSetIxneren add as
        /// text.
        /// </summary>
        protected Oid SnmpIxnerenConvertToOid(string s)
        {
            return new Oid("1.3.6.1.4.1.38616." + s);
        }

        /// <summary>
        /// Any type other than the four matched, including null, gives null, and SnmpSet rejects
        /// that with ArgumentException.
        /// </summary>
        protected AsnType SnmpConvertToPdu(object obj)
        {
            switch (obj)
            {
                case int value:
                    return new Integer32(value);
                case IpAddr ipAddr:
                    return new IpAddress(ipAddr.ToString());
                case string s:
                    return new OctetString(s);
                case byte[] bytes:
                    return new OctetString(bytes);
                default:
                    return null;
            }
        }

        /// <summary>
        /// obj serves only as a type template, and its runtime type decides how asnType is read. A
        /// null obj or an unlisted type returns null.
        /// </summary>
        protected object SnmpConvertFromPdu(AsnType asnType, object obj)
        {
            bool IsAsnType(byte type, byte comparedType) => type == comparedType;

            switch (obj)
            {
                case int _:
                    {
                        // An octet string becomes a big-endian integer through
                        // GetIntFromOctetString.
                        if (IsAsnType(asnType.Type, AsnType.OCTETSTRING))
                        {
                            OctetString octet = aod<OctetString>(asnType);
                            return
                                GetIntFromOctetString(octet);
                        }

                        // ASN type 65 is read as Counter32 and type 67 as TimeTicks milliseconds.
                        // Convert.ToInt32 throws OverflowException when the value is beyond the
                        // int range.
                        if (IsAsnType(asnType.Type, 65))
                            return
                                Convert.ToInt32(aod<Counter32>(asnType).Value);

                        if (IsAsnType(asnType.Type, 67))
                            return
                                Convert.ToInt32(aod<TimeTicks>(asnType).Milliseconds);

                        // Any other type has to be an Integer32, or the cast in aod throws
                        // InvalidCastException.
                        return
                            aod<Integer32>(asnType).Value;
                    }
                case uint _:
                    {
                        if (IsAsnType(asnType.Type, 65))
                            return
                                Convert.ToUInt32(aod<Counter32>(asnType).Value);
                        if (IsAsnType(asnType.Type, 66))
                            return
                                Convert.ToUInt32(aod<UInteger32>(asnType).Value);
                        // A uint template with a type other than Counter32 or UInteger32 returns
                        // null instead of throwing.
                        return null;
                    }
                // When the reply is not an IP address type, an empty IpAddr is returned.
                case IpAddr _:
                    {
                        IpAddr ip = new IpAddr();
                        if (IsAsnType(asnType.Type, SnmpConstants.SMI_IPADDRESS))
                        {
                            ip = IpAddr.Parse(aod<IpAddress>(asnType).ToString());
                        }
                        return ip;
                    }
                case string _:
                    {
                        string text =
                            string.Empty;
                        if (IsAsnType(asnType.Type, SnmpConstants.SMI_STRING))
                        {
                            text = aod<OctetString>(asnType).ToString();
                        }

                        return text;
                    }
                // On a type mismatch, a string template gives an empty string and a byte[]
                // template gives null.
                case byte[] _:
                    {
                        byte[] array = null;
                        if (IsAsnType(asnType.Type, SnmpConstants.SMI_STRING))
                        {
                            array = aod<OctetString>(asnType).ToArray();
                        }

                        return array;
                    }
                default:
                    return null;
            }
        }

        /// <summary>
        /// Passes the bytes through hex text, so the result is the bytes read as big-endian: {0x01,
        /// 0x2C} gives 300. Each byte shifts the value left by eight bits, so when there are more
        /// than four bytes only the last four remain.
        /// </summary>
        private int GetIntFromOctetString(OctetString octetString)
        {
            byte[] data = octetString.GetData();
            char[] hexChars = new char[data.Length * 2];

            for (int i = 0; i < data.Length; i++)
            {
                byte byteValue = data[i];
                int index = i * 2;
                hexChars[index] = GetHexChar((byteValue >> 4) & 0x0F);
                hexChars[index + 1] = GetHexChar(byteValue & 0x0F);
            }

            int intValue = 0;
            foreach (char hexChar in hexChars)
            {
                intValue = (intValue << 4) | GetHexValueChar(hexChar);
            }

            return intValue;
        }

        /// <summary>
        /// Example: a 3-byte packet needs 1 + 6 + 2 + 2 = 11 bytes, namely ':', six hex digits, two
        /// CRC digits, CR and LF.
        /// </summary>
        protected override void WritePacket(byte[] data)
        {
            int requiredBufferSize = 1 + (data.Length * 2) + 2 + 2;
            byte[] hexDataBuffer = new byte[requiredBufferSize];

            hexDataBuffer[0] = (byte)':';
            AppendPacketData(data, hexDataBuffer);

            // The CRC covers the raw bytes, not their hex text, which matches how ReadPacket
            // checks it after decoding.
            byte crcResult = this.CalcCRC(data, data.Length);
            AppendCrcData(hexDataBuffer, requiredBufferSize, crcResult);
            AppendNewLineData(hexDataBuffer, requiredBufferSize);

            _port.Write(hexDataBuffer, 0, requiredBufferSize);
        }

        /// <summary>
        /// Writes two hex digits for each byte, starting at index 1 just after the ':'.
        /// </summary>
        private void AppendPacketData(byte[] packetData, byte[] hexDataBuffer)
        {
            int i = 0;
            int hexDataBufferIdx = 1;

            while (i < packetData.Length)
            {
                hexDataBuffer[hexDataBufferIdx++] = (byte)GetHexChar((packetData[i] >> 4) & 0x0F);
                hexDataBuffer[hexDataBufferIdx++] = (byte)GetHexChar(packetData[i] & 0x0F);
                i++;
            }
        }

        /// <summary>
        /// The two CRC digits fill the slots just before the CR LF that AppendNewLineData writes
        /// into the last two bytes.
        /// </summary>
        private void AppendCrcData(byte[] hexDataBuffer, int hexDataBufferSize, byte crcResult)
        {
            hexDataBuffer[hexDataBufferSize - 4] = (byte)GetHexChar((crcResult >> 4) & 0x0F);
            hexDataBuffer[hexDataBufferSize - 3] = (byte)GetHexChar(crcResult & 0x0F);
        }

        private void AppendNewLineData(byte[] hexDataBuffer, int hexDataBufferSize)
        {
            hexDataBuffer[hexDataBufferSize - 2] = (byte)'\r';
            hexDataBuffer[hexDataBufferSize - 1] = (byte)'\n';
        }

        /// <summary>
        /// Reads one line and hex-decodes it, then checks the last decoded byte as a CRC over the
        /// bytes before it. The returned payload drops both decoded byte 0 and the CRC.
        /// </summary>
        protected override void ReadPacket(out byte[] data)
        {
            int unparsedDataEndIdx = 0;
            int bytesRead = 0;

            ReadInitialPacketBuffer(ref unparsedDataEndIdx, ref bytesRead);

            // Example: the 11-character line ':' + 8 hex digits + CR LF gives 11, so 10 is passed
            // and (10 − 1) / 2 = 4 bytes are decoded from indices 1–8. These are three bytes plus
            // the CRC, and data then holds decoded bytes 1 and 2.
            byte[] unparsedData = FillPacketDataBuffer(unparsedDataEndIdx - 1);

            // At least one byte is required ahead of the CRC.
            if (unparsedData.Length < 2)
                throw new Exception("COM: bad packet");

            byte packetCrc = unparsedData[unparsedData.Length - 1];
            byte calculatedPacketCrc = this.CalcCRC(unparsedData, unparsedData.Length - 1);

            if (calculatedPacketCrc != packetCrc)
                throw new Exception("COM: bad CRC");

            data = new byte[unparsedData.Length - 2];
            Buffer.BlockCopy(unparsedData, 1, data, 0, unparsedData.Length - 2);
        }

        /// <summary>
        /// Reads one character at a time until '\n' and throws if the 512-byte buffer fills first.
        /// ReadChar throws TimeoutException once the read timeout passes, and each character is
        /// truncated to a byte.
        /// </summary>
        private void ReadInitialPacketBuffer(ref int initBufferIdx, ref int initBytesRead)
        {
            do
            {
                if (initBytesRead >= _readBuffer.Length)
                    throw new Exception("COM: packet too long");
                _readBuffer[initBytesRead++] = (byte)_port.ReadChar();
            } while (_readBuffer[initBytesRead - 1] != '\n');

            initBufferIdx = initBytesRead;
        }

        private byte[] FillPacketDataBuffer(int unparsedDataEndIdx)
        {
            // The count passed in excludes '\n'. Subtracting one more for the leading ':' leaves
            // the hex digits plus '\r', and integer halving drops that odd '\r'.
            int parsedDataSize = (unparsedDataEndIdx - 1) / 2;
            byte[] unparsedData = new byte[parsedDataSize];
            int readBufferIdx = 1;

            for (int i = 0; i < parsedDataSize; i++)
            {
                unparsedData[i] = ParseHexPair(_readBuffer[readBufferIdx], _readBuffer[readBufferIdx + 1]);
                readBufferIdx += 2;
            }

            return unparsedData;
        }

        /// <summary>
        /// Outside an SNMP exchange, each outgoing list gets the Transmit byte added at the front
        /// before the base write.
        /// </summary>
        public override void WritePacket(List<byte> list)
        {
            if (!_useSnmp)
            {
                list.Insert(0, (byte)PgmSendChar.Transmit);
            }
            base.WritePacket(list);
        }

        public override void ReadPacket(out List<byte> list)
        {
            base.ReadPacket(out list);
        }

        /// <summary>
        /// Outside SNMP exchanges, a reply of exactly one byte between 0x12 and 0x15 is thrown as
        /// PgmSendErorrException, with that byte cast to PgmSendError. Longer replies are not
        /// checked.
        /// </summary>
        public override void ExchangePacket(List<byte> list)
        {
            base.ExchangePacket(list);
            if (!_useSnmp && list.Count == 1)
            {
                byte b = list[0];
                if (b == 0x12 || b == 0x13 || b == 0x14 || b == 0x15)
                {
                    throw new PgmSendErorrException("PGM communication error",
                        (PgmSendError)list[0]);
                }
            }
        }

        /// <summary>
        /// Generic over IList&lt;byte&gt; so that both arrays and lists can be checked. Only the
        /// first packetSize bytes are counted, and a size of zero gives 0.
        /// </summary>
        protected byte CalcCRC<TCollection>(TCollection packet, int packetSize) where TCollection : IList<byte>
        {
            byte crc = 0;
            for (int i = 0; i < packetSize; i++)
            {
                crc = _crcLookupTable[crc ^ packet[i]];
            }
            return crc;
        }

        /// <summary>
        /// Sets the per-character wait used by ReadPacket. Connect's handshake restores this value
        /// after using its own short timeout.
        /// </summary>
        public void SetReadTimeout(int ms)
        {
            _port.ReadTimeout = ms;
        }

        /// <summary>
        /// Delegates the query to PgmBasicSnmp, which reads through this connection.
        /// </summary>
        public int GetSnmpVersion()
        {
            return (int)_basicPgm.Read(this);
        }

        /// <summary>
        /// Adds the fixed enterprise prefix as text before making the full-OID request.
        /// </summary>
        public override object SnmpGetIxneren(string moid, object obj)
        {
            return SnmpGet("1.3.6.1.4.1.38616." + moid, obj);
        }

        public override object SnmpSetIxneren(string moid, object obj)
        {
            return SnmpSet("1.3.6.1.4.1.38616." + moid, obj);
        }

        /// <summary>
        /// Sends the Snmp and Get command bytes followed by the BER encoding of one varbind that
        /// holds only the OID, then decodes the reply as one varbind.
        /// </summary>
        public override object SnmpGet(string oid, object obj)
        {
            byte[] array;
            VbCollection vbCollection;
            {
                MutableByte mutableByte = new MutableByte();
                Vb value = new Vb(oid);
                vbCollection = new VbCollection
                {
                    value
                };
                vbCollection.encode(mutableByte);
                // The two extra bytes at the front hold the Snmp marker and the Get command, ahead
                // of the encoded varbind list.
                array = new byte[mutableByte.Length + 2];
                array[0] = (byte)PgmSendChar.Snmp;
                array[1] = (byte)PgmSendComand.Get;
                Buffer.BlockCopy(mutableByte.Value, 0, array, 2, mutableByte.Length);
            }

            // _useSnmp must be set only around the exchange so the Transmit prefix and error-byte
            // check are skipped. It is cleared even if the exchange throws.
            _useSnmp = true;
            try
            {
                array = base.ExchangePacket(array);
            }
            finally
            {
                _useSnmp = false;
            }
            // Wraps the reply bytes in a SEQUENCE header so that Vb.decode can read them as one
            // varbind.
            array = BerEncoder.AddBerLength(array, array.Length);
            return DecodeSnmpResponse(array, obj);
        }

        /// <summary>
        /// Works like SnmpGet, except that the varbind carries the converted value and the command
        /// byte is Set. The reply is decoded with obj as the type template.
        /// </summary>
        public override object SnmpSet(string oid, object obj)
        {
            byte[] array;
            VbCollection vbCollection;
            {
                MutableByte mutableByte = new MutableByte();
                Oid oid2 = new Oid(oid);
                AsnType value = SnmpConvertToPdu(obj);
                if (value == null)
                    throw new ArgumentException("Unsupported SNMP value type", nameof(obj));
                vbCollection = new VbCollection
                {
                    {
                        oid2,
                        value
                    }
                };
                vbCollection.encode(mutableByte);
                array = new byte[mutableByte.Length + 2];
                array[0] = (byte)PgmSendChar.Snmp;
                array[1] = (byte)PgmSendComand.Set;
                Buffer.BlockCopy(mutableByte.Value, 0, array, 2, mutableByte.Length);
            }

            _useSnmp = true;
            try
            {
                array = base.ExchangePacket(array);
            }
            finally
            {
                _useSnmp = false;
            }
            array = BerEncoder.AddBerLength(array, array.Length);
            return DecodeSnmpResponse(array, obj);
        }

        private object DecodeSnmpResponse(byte[] packet, object obj)
        {
            Vb vb = new Vb();
            // Decoding starts at offset 0, so the header added by AddBerLength has to come first.
            vb.decode(packet, 0);
            AsnType asnType = vb.Value;
            return SnmpConvertFromPdu(asnType, obj);
        }

        /// <summary>
        /// Opens the port if it is closed and marks the connection live before the handshake. Any
        /// exception during the WMI lookup or the handshake calls Disconnect, which closes the port
        /// and clears IsConnected.
        /// </summary>
        public override void Connect(DevProtocol? protocol = null)
        {
            if (protocol != null)
                ForcedProtocol = protocol;
            if (!_port.IsOpen)
            {
                _port.PortName = _portName;
                _port.Open();
            }
            IsConnected = true;

            try
            {
                string scope = @"root\CIMV2";
                // Looks for Plug and Play entities whose device ID contains this USB vendor and
                // product pair. The handshake runs only for an entity whose caption contains this
                // port's name.
                string query = "SELECT * FROM Win32_PnPEntity WHERE DeviceId LIKE '%USB\\\\VID_0525&PID_A4A7%'";

                using (var searcher = new System.Management.ManagementObjectSearcher(scope, query))
                {
                    var objects = searcher.Get();

                    foreach (var obj in objects)
                    {
                        string deviceID = obj["DeviceID"].ToString();
                        string caption = obj["Caption"].ToString();

                        if (deviceID.Contains("USB\\VID_0525&PID_A4A7") && caption.Contains(_portName))
                        {
                            // Saves the configured read timeout so it can be restored after the
                            // 100 ms timeout used during the handshake.
                            int timeout = _port.ReadTimeout;
                            string terminalText = string.Empty;

                            _port.ReadTimeout = 100;
                            // Sends the 0x03 control character and then waits one second for
                            // output.
                            _port.Write("\x03");
                            System.Threading.Thread.Sleep(1000);

                            // Polls at most ten times. It stops on text containing "Service:", and
                            // sends "R" on empty output or output that contains an escape
                            // character. On a prompt that contains '@' and ends in a space it
                            // sends 0x04, waiting 1 s after "$ " or "> " endings. A read exception
                            // ends the loop early.
                            for (int i = 0; i < 10; i++)
                            {
                                try
                                {
                                    terminalText = _port.ReadExisting();

                                    if (terminalText.Contains("Service:"))
                                    {
                                        break;
                                    }
                                    else if (string.IsNullOrWhiteSpace(terminalText))
                                    {
                                        _port.Write("R");
                                        System.Threading.Thread.Sleep(100);
                                    }
                                    else if (terminalText.Contains("@") && terminalText.EndsWith(" "))
                                    {
                                        _port.Write("\x04");

                                        if (terminalText.EndsWith("$ "))
                                        {
                                            System.Threading.Thread.Sleep(1000);
                                        }
                                        else if (terminalText.EndsWith("> "))
                                        {
                                            System.Threading.Thread.Sleep(1000);
                                        }
                                        else
                                        {
                                            System.Threading.Thread.Sleep(100);
                                        }
                                    }
                                    else if (terminalText.Contains("\x1B"))
                                    {
                                        _port.Write("R");
                                        System.Threading.Thread.Sleep(100);
                                    }
                                }
                                catch
                                {
                                    break;
                                }
                            }

                            // This line is sent however the loop ended, and then the port is
                            // closed and reopened with the saved timeout.
                            _port.Write("simuland\r\n");
                            System.Threading.Thread.Sleep(1000);

                            _port.Close();
                            _port.ReadTimeout = timeout;
                            _port.Open();
                        }
                    }
                }
            }
            catch (Exception)
            {
                Disconnect();
            }

        }

        /// <summary>
        /// Closes the port only if it is open, but clears IsConnected either way.
        /// </summary>
        public override void Disconnect()
        {
            if (_port.IsOpen)
            {
                Dispose();
            }

            IsConnected = false;
        }

        /// <summary>
        /// Exceptions from Close are swallowed, so Disconnect always reaches the point where it
        /// clears IsConnected.
        /// </summary>
        public void Dispose()
        {
            if (_port != null)
            {
                try
                {
                    _port.Close();
                }
                catch
                {
                    // ignored
                }
            }
        }
        /// <summary>
        /// A plain cast that throws InvalidCastException when type is not a T.
        /// </summary>
        internal static T aod<T>(AsnType type) where T : AsnType => (T)(type);

        private static class BerEncoder
        {
            private const byte LONG_LENGTH_INDICATOR = 128;
            private const byte SEQUENCE_TYPE = 48;
            private const int MAX_SHORT_LENGTH = 127;

            /// <summary>
            /// Adds a SEQUENCE tag and a BER length in front of data. A length up to 127 uses one
            /// length byte, and a larger one uses 0x82 followed by two big-endian bytes. Example:
            /// 100 bytes give 30 64 before the data, and 200 bytes give 30 82 00 C8. For lengths
            /// above 65535 the header keeps only the low 16 bits.
            /// </summary>
            public static byte[] AddBerLength(byte[] data, int contentLength)
            {
                if (contentLength > MAX_SHORT_LENGTH)
                {
                    byte[] result = new byte[contentLength + 4];
                    Buffer.BlockCopy(data, 0, result, 4, data.Length);
                    result[0] = SEQUENCE_TYPE;
                    result[1] = LONG_LENGTH_INDICATOR | 2;
                    result[2] = (byte)((contentLength & 0xFF00) >> 8);
                    result[3] = (byte)(contentLength & 0x00FF);
                    return result;
                }
                else
                {
                    byte[] result = new byte[contentLength + 2];
                    Buffer.BlockCopy(data, 0, result, 2, data.Length);
                    result[0] = SEQUENCE_TYPE;
                    result[1] = (byte)contentLength;
                    return result;
                }
            }
        }
    }
}
