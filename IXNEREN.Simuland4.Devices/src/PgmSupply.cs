/*
 * Reads supply voltages and temperatures from the device, and holds a few fixed-value and test
 * objects of the same PgmProtocol kind. PgmSupply converts raw ADC counts with GetVoltage, while
 * PgmSupply16 takes tenths directly. The temperature classes decode a sign-and-magnitude word with
 * four fractional bits into a value rounded to one decimal. PgmTime reads three values through
 * Con.SnmpGetIxneren, and PgmVirtual prints its constructor parameters on each read and returns
 * MockVal.
 */
using IXNEREN;
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Objekt napajecu.
    /// </summary>
    public class PgmSupply : PgmProtocol
    {
        protected int DataOffset;
        public PgmSupply(int ofst)
        {
            DataOffset = ofst;
        }

        /// <summary>
        /// Scales the count to the 3.3 reference over 1024 steps and multiplies by the divider
        /// ratio (18 + 1) / 1. It drops anything under 1.5 to 0 and adds 1.5 to the rest. For 512:
        /// 512 * 3.3 / 1024 = 1.65, times 19 = 31.35, plus 1.5 = 32.85, rounded to even gives 32.8.
        /// Counts up to 24 give 0, and 25 gives 3.0.
        /// </summary>
        protected decimal GetVoltage(int adcValue)
        {
            decimal vref = (decimal)3.3;
            decimal resist = (decimal)18;
            decimal resist2 = (decimal)1;

            decimal voltage = (decimal)adcValue * vref / 1024 / (resist2) * (resist + resist2);
            if (voltage < (decimal)1.5)
                voltage = 0;
            else
                voltage += (decimal)1.5;	// korekce na snizeni napeti cca u 24V
            voltage = Math.Round(voltage, 1);
            return voltage;
        }

        protected override object ReadObject()
        {
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0x51);
            opacket.Add((byte)32);
            // DataOffset 0 to 2 and 16 to 18 pick the same reply positions, but send 0 or 1 here,
            // as DataOffset >> 4.
            opacket.Add((byte)(DataOffset >> 4));
            Con.ExchangePacket(opacket);
            // Each voltage is a big-endian pair: reply bytes 1-2, 3-4 or 5-6. Any other DataOffset
            // returns null after the exchange.
            switch (DataOffset)
            {
                case 0:
                case 16: //DS12V
                    int ds2volts = opacket[1] << 8 | opacket[2];
                    return GetVoltage(ds2volts);
                case 1:
                case 17: //DS24V
                    int ds4volts = opacket[3] << 8 | opacket[4];
                    return GetVoltage(ds4volts);
                case 2:
                case 18: //USB
                    int ds6volts = opacket[5] << 8 | opacket[6];
                    return GetVoltage(ds6volts);
            }

            return null;
        }
    }
    public class PgmSupply16 : PgmProtocol
    {
        private int Idx;
        public PgmSupply16(int idx)
        {
            Idx = idx;
        }

        protected override object ReadObject()
        {
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0x49);
            // Bit 4 of Idx picks the request subcode, 16 or 17: Idx 0x10 sends 17 and Idx 0x20
            // sends 16.
            opacket.Add((byte)(16 + ((Idx >> 4) & 0x01)));
            Con.ExchangePacket(opacket);
            // Only an Idx whose upper nibble is exactly 1 or 2 yields a value; any other returns
            // null after the exchange.
            int rc = (Idx & 0xF0);
            if (rc == 16 || rc == 32) // 12V nebo 5V
            {
                // The big-endian pair is taken as tenths, so raw 123 gives 12.3; anything under
                // 1.5 is reported as 0.
                decimal rc2 = (decimal)(opacket[1] << 8 | opacket[2]);
                rc2 /= 10;
                if (rc2 < (decimal)1.5)
                    rc2 = 0;
                return rc2;
            }
            return null;
        }
    }

    /// <summary>
    /// Objekt na teplomer.
    /// </summary>
    public class PgmTemperature : PgmProtocol
    {
        protected override object ReadObject()
        {
            // The raw word comes from a PgmRegSwitch read on the same connection, and its result
            // is cast to int.
            PgmRegSwitch p = new PgmRegSwitch(0x1E, 16);
            int rh = (int)p.Read(this.Con);
            // Bit 11 set means a negative 12-bit value; adding 0xF000 extends its sign to 16 bits,
            // so 0xFF0 becomes 0xFFF0.
            if ((rh & 0x0800) == 0x0800) // zaporne cislo
            {
                rh = 0xF000 + rh;
            }
            int ded = rh;
            float f;
            int teplota;
            int l;
            int poleda;
            // Negative words are turned into their magnitude. The masks below keep only the low
            // bits, so the magnitude comes out right even though ded is a 32-bit int: 0xFFF0 gives
            // 0x10.
            if ((ded & 0x8000) == 0x8000)
            {
                ded = ~ded + 1;
            }
            // The integer part is bits 4 to 10, and the low four bits are sixteenths: 0x198 gives
            // 25 plus 8/16, which is 25.5.
            teplota = (ded >> 4) & 0x7F;
            l = (ded & 0x0f);
            f = 0;
            poleda = 1;
            if ((l & 8) == 8)
            {
                f += (float)poleda / 2;
            }
            if ((l & 4) == 4)
            {
                f += (float)poleda / 4;
            }
            if ((l & 2) == 2)
            {
                f += (float)poleda / 8;
            }
            if ((l & 1) == 1)
            {
                f += (float)poleda / 16;
            }
            f += teplota;
            // The sign is taken from rh, since ded has lost it; 0xFFF0 reads as -1.0.
            if ((rh & 0x8000) == 0x8000)
            {
                f = -f;
            }
            return Math.Round((decimal)f, 1);
        }
    }
    /// <summary>
    /// Objekt na teplomer 16 bitu.
    /// </summary>
    public class PgmTemperature16 : PgmProtocol
    {
        protected override object ReadObject()
        {
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0x49);
            opacket.Add((byte)(1));
            Con.ExchangePacket(opacket);
            // Big-endian value offset by 1000 and scaled by 10. The division is done in decimal,
            // after the conversion, so the tenths are kept.
            decimal rc = (decimal)((opacket[1] << 8 | opacket[2]) - 1000) / 10;

            // Dividing by 10 already leaves at most one decimal, so rounding keeps the value; raw
            // 1253 gives 25.3.
            return Math.Round(rc, 1);
        }
    }
    /// <summary>
    /// Objekt na teplomer.
    /// </summary>
    public class PgmTemperatureBb22 : PgmProtocol
    {
        protected override object ReadObject()
        {
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0x49);
            opacket.Add((byte)1);
            Con.ExchangePacket(opacket);
            // Same decoding as PgmTemperature, but the word comes from two reply bytes of request
            // 0x49 with subcode 1, and there is no 12-bit sign extension.
            UInt32 rh = (UInt32)(opacket[1] << 8 | opacket[2]);

            rh &= 0xFFFF;
            // Casting to Int16 turns 0xFFF0 into -16, and its bit 15 test still succeeds after
            // widening; negating gives 16, so 0xFFF0 decodes to -1.0.
            Int16 ded = (Int16)rh;
            float f;
            int teplota;
            int l;
            int poleda = 1;
            if ((ded & 0x8000) == 0x8000)
            {
                ded = (Int16)(~ded + 1);
            }
            teplota = (ded >> 4) & 0x7F;
            l = (ded & 0x0f);
            f = 0;
            if ((l & 8) == 8)
            {
                f += (float)poleda / 2;
            }
            if ((l & 4) == 4)
            {
                f += (float)poleda / 4;
            }
            if ((l & 2) == 2)
            {
                f += (float)poleda / 8;
            }
            if ((l & 1) == 1)
            {
                f += (float)poleda / 16;
            }
            f += teplota;
            if ((rh & 0x8000) == 0x8000)
            {
                f = -f;
            }
            return Math.Round((decimal)f, 1);
        }
    }
    /// <summary>
    /// Objekt na teplomer.
    /// </summary>
    public class PgmTemperatureLan485 : PgmProtocol
    {
        protected override object ReadObject()
        {
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0x51);
            opacket.Add((byte)48);
            opacket.Add((byte)0);
            Con.ExchangePacket(opacket);
            // Decoded exactly like PgmTemperatureBb22; only the request differs, which is 0x51
            // with subcode 48 and 0.
            UInt32 rh = (UInt32)(opacket[1] << 8 | opacket[2]);

            rh &= 0xFFFF;
            Int16 ded = (Int16)rh;
            float f;
            int teplota;
            int l;
            int poleda = 1;
            if ((ded & 0x8000) == 0x8000)
            {
                ded = (Int16)(~ded + 1);
            }
            teplota = (ded >> 4) & 0x7F;
            l = (ded & 0x0f);
            f = 0;
            if ((l & 8) == 8)
            {
                f += (float)poleda / 2;
            }
            if ((l & 4) == 4)
            {
                f += (float)poleda / 4;
            }
            if ((l & 2) == 2)
            {
                f += (float)poleda / 8;
            }
            if ((l & 1) == 1)
            {
                f += (float)poleda / 16;
            }
            f += teplota;
            if ((rh & 0x8000) == 0x8000)
            {
                f = -f;
            }
            return Math.Round((decimal)f, 1);
        }
    }

    /// <summary>
    /// Reads the constant 1 and ignores writes, without using Con.
    /// </summary>
    public class PgmTest : PgmProtocol
    {
        protected override object ReadObject()
        {
            return 1;
        }
        protected override void WriteObject(object o)
        {
        }
    }
    public class PgmTest2 : PgmProtocol
    {
        protected string[] PortNames;
        protected int[] PortCount;

        public PgmTest2(string[] pnames, int[] pc)
        {
            PortNames = pnames;
            PortCount = pc;
        }
        protected override object ReadObject()
        {
            // Builds one MultiEnums entry per PortNames element, named from PortNames at the same
            // index and set to Vlan6097Membership.NotMember; nothing is read from the device.
            MultiEnums portMemberships = new MultiEnums(new Enum[PortNames.Length]);

            // Vytahnu cisla portu
            List<Int32> ports = new List<Int32>();
            // Port numbers are i * 8 + j for each j below PortCount[i], so {2, 1} gives 0, 1, 8.
            // The loop below indexes this list once per name, so the entries of PortCount must sum
            // to at least PortNames.Length.
            for (Int32 i = 0; i < PortCount.Length; i++)
            {
                for (Int32 j = 0; j < PortCount[i]; j++)
                {
                    ports.Add((i * 8) + j);
                }
            }


            for (Int32 i = 0; i < portMemberships.Count; i++)
            {
                Int32 idx = ports[i];
                portMemberships[i].Name = PortNames[i];
                portMemberships[i].Value = Vlan6097Membership.NotMember;
            }

            return portMemberships;
        }
        protected override void WriteObject(object o)
        {
        }
    }
    /// <summary>
    /// Always reads true and ignores writes.
    /// </summary>
    public class PgmTestBool : PgmProtocol
    {
        protected override object ReadObject()
        {
            return true;
        }
        protected override void WriteObject(object o)
        {
        }
    }

    public class PgmTime : PgmProtocol
    {
        protected int DataOffset;
        protected int Index;
        public PgmTime(int d)
        {
            DataOffset = d;
            Index = 0;
        }

        protected override object ReadObject()
        {
            int val = 0;

            // DataOffset chooses one of three SNMP values. The second argument is an empty string
            // or a zero of the type that the result is then cast to, and any other DataOffset
            // reads null.
            switch (DataOffset)
            {
                case 0:
                    string s = "";
                    s = (String)Con.SnmpGetIxneren(String.Format("1.8.2.2.0", Index), s);
                    return s;
                case 1:
                    val = 0;
                    val = (int)Con.SnmpGetIxneren(String.Format("1.8.2.3.0", Index), val);
                    return val;
                case 2:
                    val = 0;
                    val = (int)Con.SnmpGetIxneren(String.Format("1.8.2.4.0", Index), val);
                    // Only 1 maps to true; every other value reads false.
                    if (val == 1)
                        return true;
                    else
                        return false;
            }

            return null;
        }
        protected override void WriteObject(object o)
        {
        }
    }
    public class PgmVirtual : PgmProtocol
    {
        private object[] _virtual;
        protected object _mock_val;

        /// <summary>
        /// The parameters are kept only to be printed and have no effect on the value returned.
        /// </summary>
        public PgmVirtual(params object[] virtualParam)
        {
            _virtual = virtualParam;
        }

        public object MockVal
        { 
            get { return _mock_val; }
            set { _mock_val = value; }
        }

        protected override object ReadObject()
        {
            // Each read writes the parameters to the console, each followed by ", ", then a line
            // break, and returns MockVal, which is null until set.
            foreach (object t in _virtual)
                Console.Write("{0}, ", t);
            Console.WriteLine();
            return _mock_val;
        }
        protected override void WriteObject(object o)
        {
        }
    }
}
