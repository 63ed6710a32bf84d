/*
 * Maps individual device settings onto two transports: binary command packets sent through
 * Con.ExchangePacket or Con.WritePacket, and SNMP get/set calls through Con.SnmpGet and
 * Con.SnmpGetIxneren. Each class overrides ReadObject and/or WriteObject of PgmProtocol. A packet
 * class builds a byte list that starts with a command byte and usually an offset byte, exchanges
 * it, and then reads reply bytes from the same list. SNMP classes build an OID string from
 * constructor values and cast the result to the type of the template value they pass. The offset,
 * OID or field selector is fixed per instance at construction, so one instance serves one setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Serilog;
using IXNEREN.Share;
using DeviceGenerator;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Sends command 0x22 followed by one zero byte to end the session. The argument is ignored and
    /// the reply bytes are not examined.
    /// </summary>
    public class PgmSecurityDoLogout : PgmProtocol
    {
        protected override void WriteObject(object o)
        {
            List<Byte> Data = new List<byte>();
            Data.Add(0x22); //Command 34 - doLogout 
            Data.Add(0x00); //d[1]

            Con.ExchangePacket(Data);
        }
    }

    /// <summary>
    /// Sends a USB reset addressed by a serial number packed as packed BCD. Command byte 0x18 plus
    /// 7 serial bytes gives exactly 8 bytes. It is sent with WritePacket, so no reply is read here.
    /// </summary>
    public class PgmSecurityDoUsbReset : PgmProtocol
    {
        protected override void WriteObject(object obj)
        {
            string serial = (string) obj;
            List<byte> Data = new List<byte>(8) {
                0x18 //Command 24 - client_short_usb_reset
            };

            // A serial shorter than 14 characters is filled with '0' on the right, so "123"
            // becomes "12300000000000". Each pair of digits becomes one byte. A serial longer than
            // 14 characters yields more than 7 bytes and trips the count check below.
            serial = serial.PadRight(14, '0');

            // convert Serial from string to decodeble bytes
            // compress decimal number to BCD
            for (int i = 0; i < serial.Length; i += 2)
            {
                // Each two-character slice is parsed as a decimal number from 0 to 99. A slice
                // that is not numeric makes int.Parse throw a FormatException before anything is
                // sent.
                int x = int.Parse(serial.Substring(i, 2));
                int y = x / 10;
                int z = x % 10;

                // The tens digit goes into the high nibble and the units digit into the low
                // nibble. For example, "57" gives y=5 and z=7, so (5<<4)|7 = 0x57. The serial
                // "12345678901234" becomes 0x12 0x34 0x56 0x78 0x90 0x12 0x34.
                byte serialPart = (byte) ((y << 4) | (z & 0x0F));

                Data.Add(serialPart);
            }


            // The count check guards the fixed 8-byte frame: 1 command byte plus 7 BCD bytes.
            if (Data.Count != 8)
            {
                throw new ArgumentException("PgmDoUsbReset packet cannot be longer than 8 bytes | serial number must be long 14 chars");
            }

            Con.WritePacket(Data);

        }
    }

    /// <summary>
    /// Sends the single byte 0x23 and reports the login as done when reply byte 2 is zero. Reading
    /// index 2 of a one-element list only works because ExchangePacket fills the passed list with
    /// the reply.
    /// </summary>
    public class PgmSecurityLoginDone : PgmProtocol
    {
        protected override object ReadObject()
        {
            List<byte> outdata = new List<byte>();
            outdata.Add(0x23);
            Con.ExchangePacket(outdata);
            return outdata[2] == 0;
        }
    }

    /// <summary>
    /// Sets the login level with command 0x20 and sub-value 1. User, Master and Ixneren map to the
    /// codes 1, 2 and 3. Any other enum value sends 0. The frame is zero-padded to 18 bytes:
    /// command, sub-value and a 16-byte payload.
    /// </summary>
    public class PgmSecurityLoginLevel : PgmProtocol
    {
        protected override void WriteObject(object o)
        {
            List<Byte> Data = new List<Byte>();
            Data.Add(0x20); // Command 32
            Data.Add(0x01); // Value 1
            switch ((LoginLevelIxnerenDevice)o)
            {
                case LoginLevelIxnerenDevice.User:
                    Data.Add(0x01);
                    break;
                case LoginLevelIxnerenDevice.Master:
                    Data.Add(0x02);
                    break;
                case LoginLevelIxnerenDevice.Ixneren:
                    Data.Add(0x03);
                    break;
                default:
                    Data.Add(0x00);
                    break;
            }
            while (Data.Count < 18) Data.Add(0x00);
            Con.ExchangePacket(Data);
        }
    }

    public class PgmSecurityPassword : PgmProtocol
    {
        /// <summary>
        /// Sends command 0x20, sub-value 2 and the first 16 characters of the text, NUL-padded.
        /// Longer text is cut to 16 characters. The (Byte) cast keeps only the low 8 bits of each
        /// character.
        /// </summary>
        protected override void WriteObject(object o)
        {
            string txt = (string)o;
            List<Byte> Data = new List<Byte>();
            Data.Add(0x20); // Command 32
            Data.Add(0x02); // Value 2
            string pad = txt.PadRight(16, '\0');
            for (int i = 0; i < 16; i++)
                Data.Add((Byte)pad[i]);
            while (Data.Count < 18) Data.Add(0x00);

            Con.ExchangePacket(Data);
        }
    }

    public class PgmSecuritySerial : PgmProtocol
    {
        /// <summary>
        /// Sends command 0x20 with sub-value 0 and 16 zero bytes, 18 bytes in all. The loop adds 7
        /// zeros and the padding adds 9 more. The text argument does not change any byte of the
        /// frame.
        /// </summary>
        protected override void WriteObject(object o)
        {
            string txt = (string)o;
            List<Byte> Data = new List<Byte>();
            Data.Add(0x20); // Command 32
            Data.Add(0x00); // Value 0
            for (int i = 0; i < 7; i++)
                Data.Add(0x00);
            while (Data.Count < 18) Data.Add(0x00);

            Con.ExchangePacket(Data);
        }
    }

    public class PgmSecurityString2 : PgmProtocol
    {
        /// <summary>
        /// Same 18-byte layout as the password frame, using sub-value 3: 16 characters at most,
        /// NUL-padded, low 8 bits of each character.
        /// </summary>
        protected override void WriteObject(object o)
        {
            string txt = (string)o;
            List<Byte> Data = new List<Byte>();
            Data.Add(0x20); // Command 32
            Data.Add(0x03); // Value 3
            string pad = txt.PadRight(16, '\0');
            for (int i = 0; i < 16; i++)
                Data.Add((Byte)pad[i]);
            while (Data.Count < 18) Data.Add(0x00);

            Con.ExchangePacket(Data);
        }
    }

    public class PgmSecurityString3 : PgmProtocol
    {
        /// <summary>
        /// Same 18-byte layout as the password frame, using sub-value 4.
        /// </summary>
        protected override void WriteObject(object o)
        {
            string txt = (string)o;
            List<Byte> Data = new List<Byte>();
            Data.Add(0x20); // Command 32
            Data.Add(0x04); // Value 4
            string pad = txt.PadRight(16, '\0');
            for (int i = 0; i < 16; i++)
                Data.Add((Byte)pad[i]);
            while (Data.Count < 18) Data.Add(0x00);

            Con.ExchangePacket(Data);
        }
    }

    /// <summary>
    /// Exposes one field of a packed record selected by DataOffset. Reads use command Addr+1 and
    /// writes use command Addr. With the default Addr 0x7E, reads send 0x7F and writes send 0x7E. W
    /// selects the field inside the reply: bytes 1-2 hold 16 flags, byte 3 holds 6 flags, bit 0 of
    /// byte 4 is a switch, bit 1 of byte 4 is a remap mode, and byte 5 is a number.
    /// </summary>
    public class PgmSegment : PgmProtocol
    {
        /// <summary>
        /// DataOffset is the record index sent as the second byte. W is the field selector from 0
        /// to 4, and Addr is the write command code.
        /// </summary>
        protected int DataOffset;
        protected int W;
        protected int Addr;

        public PgmSegment(int ofst, int w)
            : this(ofst, w, 0x7E)
        { }

        public PgmSegment(int ofst, int w, int addr)
        {
            DataOffset = ofst;
            W = w;
            Addr = addr;
        }

        protected override object ReadObject()
        {
            List<Byte> Data = new List<Byte>();
            Data.Add((byte)(Addr + 1)); // Command 126
            Data.Add((byte)DataOffset); // Value
            Con.ExchangePacket(Data);
            switch (W)
            {
                case 0:
                    // Bytes 1 and 2 form a big-endian 16-bit value, and bit i becomes flag i. For
                    // example, Data[1]=0x01 and Data[2]=0x80 give 0x0180, so flags 7 and 8 are
                    // true.
                    int value = Data[1] << 8 | Data[2];
                    bool[] bool16 = new bool[16];
                    for (int i = 0; i < 16; i++) { bool16[i] = ((value & (1 << i)) > 0); }
                    return new MultiBools(bool16);
                case 1:
                    bool[] bool6 = new bool[6];
                    // Only the low 6 bits of byte 3 are reported; the top two bits are ignored.
                    for (int i = 0; i < 6; i++) { bool6[i] = ((Data[3] & (1 << i)) > 0); }
                    return new MultiBools(bool6);
                case 2:
                    // Field 2 and field 3 share byte 4. Field 2 is bit 0, while bit 1 carries the
                    // remap mode.
                    if ((Data[4] & 0x01) > 0)
                        return true;
                    else
                        return false;
                case 3:
                    if ((Data[4] & 0x02) > 0)
                        return RemapRingIoMode.Or;
                    else
                        return RemapRingIoMode.And;
                case 4:
                    return (int)Data[5];
                // A W outside 0-4 still performs the exchange but returns null.
                default:
                    return null;
            }
        }

        protected override void WriteObject(object o)
        {
            List<Byte> Data = new List<Byte>();
            Data.Add((byte)(Addr + 1)); // Command 126
            Data.Add((byte)DataOffset); // Value
            // The current record is read first so that the write can send back every byte the
            // selected field does not own. Without this read, changing one field would overwrite
            // its neighbours with zeros.
            Con.ExchangePacket(Data);
             List<byte> newData;
            switch (W)
            {
                case 0:
                    MultiBools Bools16 = (MultiBools)o;
                    int value = 0;
                    for (int i = 0; i < 16; i++)
                    {
                        // Flag i sets bit i, mirroring the read. Exactly 16 flags are indexed, so
                        // a MultiBools with fewer elements fails here. For example, flags 0 and 15
                        // set give 0x8001, sent as 0x80 then 0x01.
                        value |= (Bools16[i].Value ? (1 << i) : 0);
                    }
                    Data[1] = (Byte)(value >> 8);
                    Data[2] = (Byte)(value & 0xFF);
                    break;
                case 1:
                    MultiBools Bools6 = (MultiBools)o;
                    int value6 = 0;
                    for (int i = 0; i < 6; i++)
                    {
                        value6 |= (Bools6[i].Value ? (1 << i) : 0);
                    }
                    Data[3] = (Byte)(value6 & 0xFF);
                    break;
                case 2:
                    bool bon = (bool)o;
                    // Clearing bit 0 before OR-ing the new value leaves bit 1, the remap mode,
                    // unchanged.
                    Data[4] &= 0xFE;
                    Data[4] |= (Byte)(bon ? 0x01 : 0x00);
                    break;
                case 3:
                    RemapRingIoMode remap = (RemapRingIoMode)o;
                    switch (remap)
                    {
                        case RemapRingIoMode.And:
                            // 0xFD clears only bit 1, so the switch in bit 0 survives. Setting Or
                            // is a plain OR with 0x02.
                            Data[4] &= 0xFD;
                            break;
                        case RemapRingIoMode.Or:
                            Data[4] |= 0x02;
                            break;
                    }
                    break;
                case 4:
                    int p4 = (int)o;
                    Data[5] = (Byte)p4;
                    break;
                // An unknown W returns after the read, so nothing is written.
                default:
                    return;
            }
            newData = new List<byte>();
            newData.Add((byte)Addr); // Command Write
            newData.Add((byte)DataOffset); // Value
            // The write frame is command Addr, the offset, and reply bytes 1 to 5 with the chosen
            // field replaced, 7 bytes in all.
            for (int i = 0; i < 5; i++) newData.Add(Data[1 + i]);
            Con.ExchangePacket(newData);
        }
    }
    /// <summary>
    /// Returns basic identification values chosen by DataOffset. Offset 1 gives ProductMios value
    /// 0. Offset 2 gives an SNMP value as text. Offset 3 gives the constant 1, and offset 4 gives a
    /// constant text. Any other offset gives null, and writes are ignored.
    /// </summary>
    public class PgmSensBasic : PgmProtocol
    {
        protected int DataOffset;

        public PgmSensBasic(int d)
        {
            DataOffset = d;
        }

        protected override object ReadObject()
        {
            switch (DataOffset)
            {
                case 1:
                    {
                        return (ProductMios)0;
                    }
                case 2:
                    // The connection's MiosId is inserted into the OID, so MiosId 3 reads
                    // "10.30.3.1.0". The result is returned as a string whatever its type.
                    return Con.SnmpGetIxneren(String.Format("10.30.{0}.1.0", Con.MiosId), 1).ToString();
                case 3:
                    return 1;
                case 4:
                    return "popisek";
            }
            return null;
        }

        protected override void WriteObject(object o)
        {
        }
    }

    /// <summary>
    /// Reads an integer through SnmpGetIxneren, keeps only the bits in omask and returns the result
    /// as a decimal string. Writes expect such a string. With doNotRead set, reads return an empty
    /// string without contacting the device.
    /// </summary>
    public class PgmSnmpMiosInt : PgmProtocol
    {
        protected string mios_id;
        protected string oid;
        protected uint omask;
        protected bool DoNotRead = false;

        public PgmSnmpMiosInt(string o, uint Mask)
        {
            oid = o;
            omask = Mask;
        }

        public PgmSnmpMiosInt(string o, uint Mask, bool doNotRead)
        {
            oid = o;
            omask = Mask;
            this.DoNotRead = doNotRead;
        }

        protected override object ReadObject()
        {
            string retVal = "";
            if (DoNotRead) return retVal;
            int readAttempt = 0;
            while (true)
            {
                try
                {
                    // The int is ANDed with the uint mask, which C# evaluates as long, and the
                    // result is cast back to int. For example, a raw value of 0x1234 with mask
                    // 0xFF gives 0x34, returned as "52".
                    retVal = ((int)((int)Con.SnmpGetIxneren(oid, 1) & omask)).ToString();
                }
                catch (Exception e)
                {
                    
                    // A BadConSnmpMibException is rethrown at once and never retried.
                    if (e is BadConSnmpMibException)
                    {
                        throw e;
                    }

                    // Other failures are retried immediately with no delay. The counter reaches 4
                    // on the fourth failure, so there are at most four attempts before the last
                    // exception is rethrown.
                    readAttempt++;
                    if (readAttempt > 3)
                    {
                        throw e;
                    }
                    else
                    {
                        continue;
                    }
                }
                break;
            }
            return retVal;
        }

        protected override void WriteObject(object o)
        {
            try
            {
                // A null, non-numeric or out-of-range string makes Parse throw. Like a failing
                // SNMP set, that error is swallowed, so the caller gets no error and the device
                // keeps its value.
                Int32 val = Int32.Parse((string)o);
                Con.SnmpSetIxneren(oid, val);
            }
            catch
            {
                //pokud se nepovede, nedelej nic, ber stavajici hodnotu
            }
        }
    }

    /// <summary>
    /// Reads and writes a string OID through SnmpGetIxneren. Reads follow the same retry rule as
    /// the integer variant: BadConSnmpMibException is rethrown immediately, and other errors are
    /// retried for up to four attempts. Write failures are swallowed.
    /// </summary>
    public class PgmSnmpMiosString : PgmProtocol
    {
        protected string mios_id;
        protected string oid;

        public PgmSnmpMiosString(string o)
        {
            oid = o;
        }

        protected override object ReadObject()
        {
            string retVal = "";
            int readAttempt = 0;
            while (true)
            {
                try
                {
                    retVal = Con.SnmpGetIxneren(oid, "").ToString();
                }
                catch (Exception e)
                {
                    if (e is BadConSnmpMibException)
                    {
                        throw e;
                    }

                    readAttempt++;
                    if (readAttempt > 3)
                    {
                        throw e;
                    }
                    else
                    {
                        continue;
                    }
                }
                break;
            }
            return retVal;
        }

        protected override void WriteObject(object o)
        {
            try
            {
                String val = (string)o;
                Con.SnmpSetIxneren(oid, val);
            } catch
            {
                //pokud se nepovede, nedelej nic, ber stavajici hodnotu
            }            
        }
    }

    public class PgmSnmpMiosStringOfDw : PgmProtocol
    { //protokol využívající string, který se skládá z N DW napsogenerovaných OIDs
        const int DWSize = 4;
        protected string mios_id;
        protected string oid;
        protected System.Collections.Generic.List<String> oids;

        public PgmSnmpMiosStringOfDw(string o)
        {
            oids = new System.Collections.Generic.List<string>();
            string regExStr = @"\[([^]]*)\]";
            var match = System.Text.RegularExpressions.Regex.Match(o, regExStr);
            string[] others  = match.Groups[1].Value.Split(',');
            foreach (string x in others)
            {
                // Replace substitutes every bracket group in the template with the current item,
                // not only the first.
                oids.Add(System.Text.RegularExpressions.Regex.Replace(o, regExStr, x));
            }
        }

        protected override object ReadObject()
        {
            // retVal is cleared at the start of each attempt, so chunks read before a failure are
            // dropped and the next attempt reads all chunks again.
            string retVal = "";
            int readAttempt = 0;
            while (true)
            {
                try
                {
                    retVal = "";
                    foreach (string soid in oids)
                    {

                        Byte[] oData = new byte[DWSize];
                        // Each OID holds one 4-byte chunk of the string, read in list order.
                        oData = (byte[])Con.SnmpGetIxneren(soid, oData);
                        // ASCII decoding turns bytes above 0x7F into '?'.
                        retVal += Encoding.ASCII.GetString(oData);
                    }

                }
                catch (Exception e)
                {
                    if (e is BadConSnmpMibException)
                    {
                        throw e;
                    }

                    readAttempt++;
                    if (readAttempt > 3)
                    {
                        throw e;
                    }
                    else
                    {
                        continue;
                    }
                }
                break;
            }
            // NUL padding is stripped from both ends. For example, chunks "ab\0\0" and "\0\0\0\0"
            // give "ab".
            retVal = retVal.Trim((char)0);
            return retVal;
        }

        protected override void WriteObject(object o)
        {
            try
            {
                String val = (string)o;
                // The buffer holds exactly 4 bytes per OID and starts zeroed, so short strings end
                // in NULs. For example, with 3 OIDs, "hello" is sent as "hell", "o\0\0\0" and four
                // NULs. A string longer than the buffer makes CopyTo throw an ArgumentException.
                Byte[] oData = new byte[oids.Count * DWSize];
                Encoding.ASCII.GetBytes(val.ToArray()).CopyTo(oData, 0);
                int cnt = 0;
                foreach (string soid in oids)
                {
                    Con.SnmpSetIxneren(soid, oData.Skip(cnt * DWSize).Take(DWSize).ToArray());
                    cnt += 1;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }

    /// <summary>
    /// Reads a slot's serial number with command 0x41, sub-value 1 and the slot number.
    /// PgmProtocol.GetSerial decodes the reply starting at byte 1. This class overrides only the
    /// read.
    /// </summary>
    public class PgmSlotSerial : PgmProtocol
    {
        protected int SlotOffset;

        public PgmSlotSerial(int slot)
        {
            SlotOffset = slot;
        }

        protected override object ReadObject()
        {
            List<Byte> Data = new List<Byte>();
            Data.Add(0x41); // Command Read 65
            Data.Add(0x01); // Value
            Data.Add((Byte)SlotOffset);
            Con.ExchangePacket(Data);
            return PgmProtocol.GetSerial(Data, 1);
        }       
    }

    public class PgmSmtpSNMP : PgmProtocol
    {
        protected int DataOffset;
        protected string DataTableOid;
        protected int DataColumnOid;
        protected int Index;
        protected Type DataType;

        public PgmSmtpSNMP(int i, int d)
            : this(i, d, null)
        {
        }

        /// <summary>
        /// Splits the offset into an OID table and a column. Above 200, the table is "20.2" and the
        /// column is d-200. Above 100, the table is "10" and the column is d-100. Otherwise the
        /// table is "5.2" and the column is d itself. For example, d=203 gives table "20.2" and
        /// column 3.
        /// </summary>
        public PgmSmtpSNMP(int i, int d, Type t)
        {
            Index = i;
            DataOffset = d;
            if (DataOffset > 200)
            {
                DataColumnOid = d - 200;
                DataTableOid = "20.2";
            }
            else if (DataOffset > 100)
            {
                DataColumnOid = d - 100;
                DataTableOid = "10";
            }
            else
            {
                DataColumnOid = d;
                DataTableOid = "5.2";
            }
            DataType = t;
        }

        protected override object ReadObject()
        {
            string retVal = "";
            IpAddr ipadr = new IpAddr();
            // Only offsets 202 and 203 are served. Other offsets read null and their writes do
            // nothing.
            switch (DataOffset)
            {
                case 202:
                case 203:
                    {
                        // For example, with Index 4 and d=203 the OID is "1.8.3.20.2.1.3.4".
                        retVal = (string)Con.SnmpGetIxneren(String.Format("1.8.3.{0}.1.{1}.{2}", DataTableOid, DataColumnOid, Index), retVal);
                        return retVal;
                    }
                default:
                    return null;
            }
        }
        protected override void WriteObject(object o)
        {
            string retVal = "";
            switch (DataOffset)
            {
                case 202:
                case 203:
                    {
                        retVal = (string)o;
                        Con.SnmpSetIxneren(String.Format("1.8.3.{0}.1.{1}.{2}", DataTableOid, DataColumnOid, Index), retVal);
                        return;
                    }
            }
        }
    }

    /// <summary>
    /// Packet access using command 0x85 for reads and 0x84 for writes. Offset 0 is an on/off flag.
    /// Offsets 1-7 and 32-47 are strings of up to 32 characters, stored as two 16-byte halves: the
    /// first half at the offset and the second at offset+16. For example, offset 1 pairs with 17
    /// and offset 32 pairs with 48.
    /// </summary>
    public class PgmSmtpSwitch : PgmProtocol
    {
        protected int DataOffset;

        public PgmSmtpSwitch(int d)
        {
            DataOffset = d;
        }

        protected override object ReadObject()
        {
            List<Byte> Data = new List<Byte>();
            Data.Add(0x85); // Command Read 133
            Data.Add((byte)DataOffset); // Value
            Con.ExchangePacket(Data);
            switch (DataOffset)
            {
                case 0:
                    if (Data[1] > 0) return true;
                    else return false;
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 32:
                case 33:
                case 34:
                case 35:
                case 36:
                case 37:
                case 38:
                case 39:
                case 40:
                case 41:
                case 42:
                case 43:
                case 44:
                case 45:
                case 46:
                case 47:
                    StringBuilder sb = new StringBuilder();
                    for (int j = 0; j < 16; j++)
                    {
                        int chr = Data[1 + j];
                        // A NUL inside the first half ends the string, so the second half is never
                        // requested.
                        if (chr == 0x00) return sb.ToString();
                        sb.Append((char)chr);
                    }
                    // The list is reused for the second request, which is sent only when all 16
                    // first-half bytes are non-zero.
                    Data.Clear();
                    Data.Add(0x85); // Command Read 133
                    Data.Add((byte)(16 + DataOffset)); // Value
                    Con.ExchangePacket(Data);
                    for (int j = 0; j < 16; j++)
                    {
                        int chr = Data[1 + j];
                        if (chr == 0x00) break;
                        sb.Append((char)chr);
                    }
                    return sb.ToString();
            }

            return null;
        }

        protected override void WriteObject(object o)
        {
            List<Byte> Data = new List<Byte>();
            Data.Add(0x84); // Command Write 132
            Data.Add((byte)DataOffset); // Value
            switch (DataOffset)
            {
                case 0:
                    int dat0 = (bool)o ? 1 : 0;
                    Data.Add((byte)dat0);
                    break;
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 32:
                case 33:
                case 34:
                case 35:
                case 36:
                case 37:
                case 38:
                case 39:
                case 40:
                case 41:
                case 42:
                case 43:
                case 44:
                case 45:
                case 46:
                case 47:
                    string s = (string)o;
                    // Strings of 15 characters or more write the second half first, taking
                    // characters 16 to 31 and padding with zeros. A 15-character string therefore
                    // writes an all-zero second half. Shorter strings leave the device's second
                    // half as it was. Reads still stop early, because the first half then contains
                    // a NUL at index Length. Characters beyond 32 are dropped.
                    if (s.Length >= 0x0F)
                    {
                        Data.Clear();
                        Data.Add(0x84); // Command Write 132
                        Data.Add((byte)(16 + DataOffset)); // Value
                        for (int i = 16; i < 32; i++)
                        {
                            if (i < s.Length) Data.Add((byte)s[i]);
                            else Data.Add(0x00);
                        }
                        Con.ExchangePacket(Data);
                    }
                    Data.Clear();
                    Data.Add(0x84); // Command Write 132
                    Data.Add((byte)DataOffset); // Value
                    for (int i = 0; i < 16; i++)
                    {
                        if (i < s.Length) Data.Add((byte)s[i]);
                        else Data.Add(0x00);
                    }
                    break;
            }
            // The frame is padded to 18 bytes. Offset 0 has 3 bytes and gets 15 zeros. String
            // frames are already 18 bytes. Any other offset has 2 bytes and gets 16 zeros.
            for (int i = 18 - Data.Count; i > 0; i--) Data.Add(0x00);

            Con.ExchangePacket(Data);
        }
    }

    /// <summary>
    /// Stores text in Base32 form at the OID "Oid.Id", converting it with Share.Base32Converters in
    /// both directions. This class uses SnmpGet, not SnmpGetIxneren.
    /// </summary>
    public class PgmSnmpBase32String : PgmProtocol
    {
        protected int Id;
        protected string Oid;

        public PgmSnmpBase32String(string oid, int id)
        {
            Oid = oid;
            Id = id;
        }

        protected override object ReadObject()
        {
            string val = "";
            val = (string)Con.SnmpGet(String.Format("{0}.{1}", Oid, Id), val);
            return Share.Base32Converters.Base32ToString(val);
        }

        protected override void WriteObject(object o)
        {
            string txt = (string)o;
            Con.SnmpSet(String.Format("{0}.{1}", Oid, Id), Share.Base32Converters.StringToBase32(txt));
        }
    }

    public class PgmSnmpBool : PgmProtocol
    {
        protected int Id;
        protected string Oid;

        public PgmSnmpBool(string oid, int id)
        {
            Oid = oid;
            Id = id;
        }

        /// <summary>
        /// Only the value 1 reads as true; 0, 2 or anything else reads as false.
        /// </summary>
        protected override object ReadObject()
        {
            int val = 0;
            val = (int)Con.SnmpGet(String.Format("{0}.{1}", Oid, Id), val);
            if (val == 1) return true;
            else return false;
        }

        protected override void WriteObject(object o)
        {
            // true is written as 1 and false as 2, not 0.
            int val = ((bool)o) ? 1 : 2;
            Con.SnmpSet(String.Format("{0}.{1}", Oid, Id), val);
        }
    }

    /// <summary>
    /// Scales an SNMP integer by Div into a decimal. A Div of 0, which the two-argument constructor
    /// leaves, means no scaling. For example, a raw value of 235 with Div 10 reads as 23.5, and
    /// writing 23.5 sends 235.
    /// </summary>
    public class PgmSnmpDecimal : PgmProtocol
    {
        protected int Id;
        protected string Oid;
        protected int Div;

        public PgmSnmpDecimal(string oid, int id)
        {
            Oid = oid;
            Id = id;
        }

        public PgmSnmpDecimal(string oid, int id, int div)
            : this(oid, id)
        {
            Div = div;
        }

        protected override object ReadObject()
        {
            int val = 0;
            val = (int)Con.SnmpGet(String.Format("{0}.{1}", Oid, Id), val);
            decimal retval = Convert.ToDecimal(val);
            if (Div > 0) return retval / Div;
            return retval;
        }

        protected override void WriteObject(object o)
        {
            decimal val = (decimal)o;
            int setval;
            // Convert.ToInt32 rounds to the nearest integer with midpoints to even, so 23.45 with
            // Div 10 becomes 234. Results outside the int range throw an OverflowException.
            if (Div > 0) setval = Convert.ToInt32((val * Div));
            else setval = Convert.ToInt32(val);
            Con.SnmpSet(String.Format("{0}.{1}", Oid, Id), setval);
        }
    }

    /// <summary>
    /// Maps an SNMP integer onto a member of enum type E. The enum must have an int underlying type
    /// for the (int) unboxing casts to succeed.
    /// </summary>
    public class PgmSnmpEnum : PgmProtocol
    {
        private Type E;
        protected int Id;
        protected string Oid;

        public PgmSnmpEnum(string oid, int id, Type t)
        {
            Oid = oid;
            Id = id;
            E = t;
        }

        protected override object ReadObject()
        {
            int val = 0;
            val = (int)Con.SnmpGet(String.Format("{0}.{1}", Oid, Id), val);
            var values = E.GetEnumValues();
            foreach (var value in values)
            {
                // A value that matches no member returns null.
                if (val == (int)value) return value;
            }
            return null;
        }

        protected override void WriteObject(object o)
        {
            int val = (int)o;
            Con.SnmpSet(String.Format("{0}.{1}", Oid, Id), val);
        }
    }

    /// <summary>
    /// Reads an SNMP integer and divides it by Div when Div is positive, using integer division
    /// that truncates toward zero. For example, 235 with Div 10 reads as 23. The write sends the
    /// given value without multiplying it by Div.
    /// </summary>
    public class PgmSnmpInt : PgmProtocol
    {
        protected int Id;
        protected string Oid;
        protected int Div;

        public PgmSnmpInt(string oid, int id)
        {
            Oid = oid;
            Id = id;
        }

        public PgmSnmpInt(string oid, int id, int div)
            : this(oid, id)
        {
            Div = div;
        }

        protected override object ReadObject()
        {
            int val = 0;
            val = (int)Con.SnmpGet(String.Format("{0}.{1}", Oid, Id), val);
            if (Div > 0) val /= Div;
            return val;
        }

        protected override void WriteObject(object o)
        {
            int val = (int)o;
            Con.SnmpSet(String.Format("{0}.{1}", Oid, Id), val);
        }
    }

    public class PgmSnmpIpAddr : PgmProtocol
    {
        protected string Oid;

        public PgmSnmpIpAddr(string oid)
        {
            Oid = oid;
        }
        public PgmSnmpIpAddr(string oid, int idx)
        {
            Oid = oid;
            Oid += "." + idx.ToString();
        }

        protected override object ReadObject()
        {
            IpAddr val = new IpAddr();
            val = (IpAddr)Con.SnmpGet(Oid, val);
            return val;
        }

        protected override void WriteObject(object o)
        {
            IpAddr val = (IpAddr)o;
            Con.SnmpSet(Oid, val);
        }
    }

    public class PgmSnmpMac : PgmProtocol
    {
        protected int Id;
        protected string Oid;

        public PgmSnmpMac(string oid, int id)
        {
            Oid = oid;
            Id = id;
        }

        /// <summary>
        /// An 8-byte array is passed as the template, and the first 6 bytes of the returned array
        /// form the MAC address. The returned array must have at least 6 bytes. This class
        /// overrides only the read.
        /// </summary>
        protected override object ReadObject()
        {
            Byte[] val = new Byte[8];
            Byte[] adr = new Byte[6];
            val = (Byte[])Con.SnmpGet(String.Format("{0}.{1}", Oid, Id), val);
            for (int i = 0; i < 6; i++)
            {
                adr[i] = val[i];
            }
            return new MacAddr(adr);
        }
    }

    /// <summary>
    /// Reads and writes a string at the OID "Oid.Id" with no conversion.
    /// </summary>
    public class PgmSnmpString : PgmProtocol
    {
        protected int Id;
        protected string Oid;

        public PgmSnmpString(string oid, int id)
        {
            Oid = oid;
            Id = id;
        }

        protected override object ReadObject()
        {
            string val = "";
            val = (string)Con.SnmpGet(String.Format("{0}.{1}", Oid, Id), val);
            return val;
        }

        protected override void WriteObject(object o)
        {
            string val = (string)o;
            Con.SnmpSet(String.Format("{0}.{1}", Oid, Id), val);
        }
    }

    /// <summary>
    /// Declares its own Id, Oid and Div, which hide the fields of PgmSnmpInt. The constructors set
    /// both copies, and the overrides here use only the fields of this class. The value is read as
    /// a uint and divided by Div when Div is positive. Writes require a boxed uint; a boxed int
    /// throws an InvalidCastException on unboxing.
    /// </summary>
    public class PgmSnmpUInt : PgmSnmpInt
    {
        protected int Id;
        protected string Oid;
        protected int Div;

        public PgmSnmpUInt(string oid, int id)
            : base(oid, id)
        {
            Oid = oid;
            Id = id;
        }

        public PgmSnmpUInt(string oid, int id, int div)
            : base(oid, id, div)
        {
            Oid = oid;
            Id = id;
            Div = div;
        }

        protected override object ReadObject()
        {
            uint val = 0;
            val = (uint)Con.SnmpGet(String.Format("{0}.{1}", Oid, Id), val);
            if (Div > 0) val /= (uint)Div;
            return val;
        }

        protected override void WriteObject(object o)
        {
            uint val = (uint)o;
            Con.SnmpSet(String.Format("{0}.{1}", Oid, Id), val);
        }
    }

    /// <summary>
    /// Packet access using command 0x35 for reads and 0x34 for writes. Only offset 1, the SNMP
    /// version, is decoded: reply byte 1 equal to 2 or 3 maps to Ver2 or Ver3. Other offsets or
    /// bytes read null.
    /// </summary>
    public class PgmSnmp : PgmProtocol
    {
        protected int DataOffset;

        public PgmSnmp(int d)
        {
            DataOffset = d;
        }

        protected override object ReadObject()
        {
            List<Byte> Data = new List<Byte>();
            Data.Add(0x35); // Command Read 53
            Data.Add((byte)DataOffset); // Value
            Con.ExchangePacket(Data);
            switch (DataOffset)
            {
                case 1:
                    switch (Data[1])
                    {
                        case 2:
                            return SnmpConfigVersion.Ver2;
                        case 3:
                            return SnmpConfigVersion.Ver3;
                    }
                    break;
            }
            return null;
        }

        protected override void WriteObject(object o)
        {
            List<Byte> Data = new List<Byte>();
            Data.Add(0x34); // Command Write 52
            Data.Add((byte)DataOffset); // Value
            switch (DataOffset)
            {
                case 1:
                    // An enum value other than Ver2 or Ver3 sends only the command and offset
                    // bytes.
                    switch ((SnmpConfigVersion)o)
                    {
                        case SnmpConfigVersion.Ver2:
                            Data.Add(0x02);
                            break;
                        case SnmpConfigVersion.Ver3:
                            Data.Add(0x03);
                            break;
                    }
                    break;
            }

            Con.ExchangePacket(Data);
        }
    }

    /// <summary>
    /// Packet access using command 0x43 for reads and 0x42 for writes. Offset 0 is a flag, where
    /// any non-zero byte means true. Offsets 1 and 2 are IPv4 addresses. Offset 3 is a 16-bit
    /// big-endian number, and offsets 4 and 5 are 32-bit big-endian numbers.
    /// </summary>
    class PgmSntpEva : PgmProtocol
    {
        protected int DataOffset;

        public PgmSntpEva(int d)
        {
            DataOffset = d;
        }

        protected override object ReadObject()
        {
            List<Byte> Data = new List<Byte>();
            Data.Add(0x43); // Command Read 67
            Data.Add((byte)DataOffset); // Value
            Con.ExchangePacket(Data);
            switch (DataOffset)
            {
                case 0:
                    if (Data[1] > 0) return true;
                    else return false;
                case 1:
                case 2:
                    Byte[] jpba = new Byte[4];
                    for (int j = 0; j < 4; j++) jpba[j] = Data[1 + j];
                    return new IpAddr(jpba);
                case 3:
                    return (Data[1] << 8 | Data[2]);
                case 4:
                    // The four bytes are combined big-endian. For example, 01 02 03 04 gives
                    // 0x01020304. A first byte of 0x80 or more gives a negative int.
                    return (Data[1] << 24 | Data[2] << 16 | Data[3] << 8 | Data[4]);
                case 5:
                    return (Data[1] << 24 | Data[2] << 16 | Data[3] << 8 | Data[4]);
            }

            return null;
        }

        protected override void WriteObject(object o)
        {
            List<Byte> Data = new List<Byte>();
            Data.Add(0x42); // Command Write 66
            Data.Add((byte)DataOffset); // Value
            switch (DataOffset)
            {
                case 0:
                    int dat0 = (bool)o ? 1 : 0;
                    Data.Add((byte)dat0);
                    break;
                case 1:
                case 2:
                    IpAddr ipad = (IpAddr)o;
                    for (int i = 0; i < 4; i++) Data.Add(ipad.AddrBytes[i]);
                    break;
                case 3:
                    int i3 = (int)o;
                    // For example, 123 is sent as 0x00 and 0x7B. Bits above 16 are dropped by the
                    // byte casts.
                    int i3a = i3 >> 8;
                    int i3b = i3 & 0xff;     
                    Data.Add((byte)i3a);
                    Data.Add((byte)i3b);                  
                    break;
                case 4:
                    int i4 = (int)o;
                    Data.Add((byte)((i4 >> 24) & 0xFF));
                    Data.Add((byte)((i4 >> 16) & 0xFF));
                    Data.Add((byte)((i4 >> 8) & 0xFF));
                    Data.Add((byte)(i4 & 0xFF));
                    break;
                case 5:
                    int i5 = (int)o;
                    Data.Add((byte)((i5 >> 24) & 0xFF));
                    Data.Add((byte)((i5 >> 16) & 0xFF));
                    Data.Add((byte)((i5 >> 8) & 0xFF));
                    Data.Add((byte)(i5 & 0xFF));
                    break;
            }
            // Frames are zero-padded to 7 bytes. Offset 0 has 3 bytes and gets 4 zeros. An IP
            // frame has 6 bytes and gets 1 zero. The 16-bit frame has 4 bytes and gets 3 zeros.
            for (int i = 7 - Data.Count; i > 0; i--) Data.Add(0x00);

            Con.ExchangePacket(Data);
        }
    }

    /// <summary>
    /// SNMP access in which the offset selects the OID "1.8.2.{d}.0". Offsets 1, 4 and 7 are
    /// booleans: 1 reads as true, and writes send 1 or 2. Offsets 3, 5 and 10 are integers. Offset
    /// 612 addresses the IP entry "1.8.2.6.1.2.{Index}". Any other offset reads null.
    /// </summary>
    public class PgmSntpSNMP : PgmProtocol
    {
        protected int DataOffset;
        protected int Index;

        public PgmSntpSNMP(int d)
        {
            DataOffset = d;
            Index = 0;
        }
        public PgmSntpSNMP(int d, int i)
        {
            DataOffset = d;
            Index = i;
        }

        protected override object ReadObject()
        {
            int val = 0;
            // IpAddr.Any is the template value; its type matches the cast applied to the result.
            IpAddr ipval = IpAddr.Any;
            switch (DataOffset)
            {
                case 1:
                case 4:
                case 7:
                {
                    val = (int)Con.SnmpGetIxneren(String.Format("1.8.2.{0}.0", DataOffset), val);
                    return val == 1;
                }
                case 3:
                case 5:
                case 10:
                {
                    val = (int)Con.SnmpGetIxneren(String.Format("1.8.2.{0}.0", DataOffset), val);
                    return val;
                }
                case 612:
                {
                    ipval = (IpAddr)Con.SnmpGetIxneren(String.Format("1.8.2.6.1.2.{0}", Index), ipval);
                    return ipval;
                }
                default:
                    return null;
            }
        }

        protected override void WriteObject(object o)
        {
            int val;
            switch (DataOffset)
            {
                case 1:
                case 4:
                case 7:
                {
                    val = ((bool)o) ? 1 : 2;
                    Con.SnmpSetIxneren(String.Format("1.8.2.{0}.0", DataOffset), val);
                    return;
                }
                case 3:
                case 5:
                case 10:
                {
                    val = (int)o;
                    Con.SnmpSetIxneren(String.Format("1.8.2.{0}.0", DataOffset), val);
                    return;
                }
                case 612:
                {
                    IpAddr val2 = (IpAddr)o;
                    Con.SnmpSetIxneren(String.Format("1.8.2.6.1.2.{0}", Index), val2);
                    return;
                }
                case 2:
                case 6:
                case 8:
                case 9:
                    //Ip Addr nelze nastavovat
                    return;
            }
        }
    }

    /// <summary>
    /// Packet access using command 0x83 for reads and 0x82 for writes. Offset 0 is a flag. Offsets
    /// 1, 2 and 6 are IPv4 addresses, and offset 3 is a 16-bit big-endian number. Offset 4 is a
    /// signed byte. Offset 5 is a signed byte, or a boolean when DataType is bool. Offset 7 is true
    /// only when the byte equals 1.
    /// </summary>
    public class PgmSntpSwitch : PgmProtocol
    {
        protected int DataOffset;
        protected Type DataType;

        public PgmSntpSwitch(int d)
        {
            DataOffset = d;
            DataType = null;
        }
        public PgmSntpSwitch(int d, Type t)
        {
            DataOffset = d;
            DataType = t;
        }

        protected override object ReadObject()
        {
            List<Byte> Data = new List<Byte>();
            Data.Add(0x83); // Command Read 131
            Data.Add((byte)DataOffset); // Value
            Con.ExchangePacket(Data);
            switch (DataOffset)
            {
                case 0:
                    if (Data[1] > 0) return true;
                    else return false;
                case 1:
                case 2:
                case 6:
                    Byte[] jpba = new Byte[4];
                    for (int j = 0; j < 4; j++) jpba[j] = Data[1 + j];
                    return new IpAddr(jpba);
                case 3:
                    return (Data[1] << 8 | Data[2]);
                case 4:
                    // The byte is read as signed, so 0xFE becomes -2. Writing -2 sends -2 & 0xFF =
                    // 0xFE.
                    return (int)(sbyte)Data[1];
                case 5:
                    int intData = 0;
                    intData = (sbyte)Data[1];
                    // When DataType is bool, only a byte equal to 1 reads as true, and writes send
                    // 1 or 0.
                    if (DataType == typeof(bool))
                    {
                        return intData == 1;
                    }
                    return intData;
                case 7:
                    return (sbyte)Data[1] == 1;
            }

            return null;
        }

        protected override void WriteObject(object o)
        {
            List<Byte> Data = new List<Byte>();
            Data.Add(0x82); // Command Write 130
            Data.Add((byte)DataOffset); // Value
            switch (DataOffset)
            {
                case 0:
                    int dat0 = (bool)o ? 1 : 0;
                    Data.Add((byte)dat0);
                    break;
                case 1:
                case 2:
                case 6:
                    IpAddr ipad = (IpAddr)o;
                    for (int i = 0; i < 4; i++) Data.Add(ipad.AddrBytes[i]);
                    break;
                case 3:
                    int i3 = (int)o;
                    int i3a = i3 >> 8;
                    int i3b = i3 & 0xff;
                    Data.Add((byte)i3a);
                    Data.Add((byte)i3b);
                    break;
                case 4:
                    int i4 = (int)o;
                    Data.Add((byte)(i4 & 0xFF));
                    break;
                case 5:
                    int i5 = 0;
                    if (DataType == typeof(bool))
                    {
                        i5 = ((bool)o) ? 1 : 0;
                    }
                    else
                    {
                        i5 = (int)o;
                    }
                    Data.Add((byte)(i5 & 0xFF));
                    break;
                case 7:
                    bool b5 = (bool)o;
                    Data.Add((byte)(b5 ? 1 : 0));
                    break;
            }
            // Frames are zero-padded to 7 bytes. For example, a one-byte value frame of 3 bytes
            // gets 4 zeros.
            for (int i = 7 - Data.Count; i > 0; i--) Data.Add(0x00);

            Con.ExchangePacket(Data);
        }
    }
}
