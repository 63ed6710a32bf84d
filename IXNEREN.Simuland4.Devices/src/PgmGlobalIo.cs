/*
 * Reads and writes one value held in a single byte, or a single bit of it, within a device page.
 * The page is fetched by sending the address plus one. ReadObject turns the selected byte into a
 * bool, the raw int or one of several enums, depending on the type given at construction.
 * WriteObject rebuilds that byte from the new value and stores it in the fetched page, then sends
 * page bytes 1 to 4 under the bare address. A change at a byte index outside 1 to 4 is made in the
 * local list only and is not in the write.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmGlobalIo : PgmProtocol
    {
        #region Fields

        /// <summary>
        /// Packed position. The low four bits (DataOffset % 16) give the byte index in the reply,
        /// and the bits above (DataOffset &gt;&gt; 4) give the bit number, used only for bool
        /// values. Example: 0x23 selects byte 3, bit 2, mask 0x04.
        /// </summary>
        protected int DataOffset;

        /// <summary>
        /// Value type, compared with Type.Equals. Types other than the listed ones read as null and
        /// are never written.
        /// </summary>
        protected Type t;

        /// <summary>
        /// Page address: reads send Addr + 1, writes send Addr. The default is 74.
        /// </summary>
        protected int Addr;

        #endregion

        #region Constructors

        public PgmGlobalIo(int ofst, Type tp) : this(ofst, tp, 74) { }

        public PgmGlobalIo(int ofst, Type tp, int addr)
        {
            DataOffset = ofst;
            t = tp;
            Addr = addr;
        }

        #endregion

        #region Methods (2)

        /// <summary>
        /// Decodes the selected byte. Unknown codes map to the highest member listed (Expander,
        /// ExpanderOffset15, Rs422, Baud19200 or Baud57600), not to the first.
        /// </summary>
        protected override object ReadObject()
        {
            List<byte> packet = new List<byte>();

            // Read request; the code then indexes the same list, relying on the exchange to fill
            // it with the page.
            packet.Add((byte)(Addr + 1));
            // read out page
            Con.ExchangePacket(packet);

            // The index can be anything from 0 to 15, so the reply must hold that many entries or
            // the indexer throws.
            int n = packet[DataOffset % 16];
            if (t.Equals(typeof(bool)))
            {
                // Tests one bit. Example: DataOffset 0x23 with byte 0x0C gives mask 0x04, and 0x0C
                // & 0x04 = 4 > 0, so the result is true.
                return (n & (1 << (DataOffset >> 4))) > 0;
            }
            else if (t.Equals(typeof(int)))
            {
                // Returns the raw byte value, 0 to 255.
                return n;
            }
            else if (t.Equals(typeof(BusFuncRingIo)))
            {
                switch (n)
                {
                    case 0: return BusFuncRingIo.Bus;
                    case 1: return BusFuncRingIo.Expander;
                    // Any nonzero code reads as Expander.
                    default: return BusFuncRingIo.Expander;
                }
            }
            else if (t.Equals(typeof(BusExpOffsetMode)))
            {
                switch (n)
                {
                    case 0: return BusExpOffsetMode.Bus;
                    // ExpanderOffsetK is stored as K + 1, leaving 0 for Bus. Codes above 16 clamp
                    // to ExpanderOffset15.
                    case 1: return BusExpOffsetMode.ExpanderOffset0;
                    case 2: return BusExpOffsetMode.ExpanderOffset1;
                    case 3: return BusExpOffsetMode.ExpanderOffset2;
                    case 4: return BusExpOffsetMode.ExpanderOffset3;
                    case 5: return BusExpOffsetMode.ExpanderOffset4;
                    case 6: return BusExpOffsetMode.ExpanderOffset5;
                    case 7: return BusExpOffsetMode.ExpanderOffset6;
                    case 8: return BusExpOffsetMode.ExpanderOffset7;
                    case 9: return BusExpOffsetMode.ExpanderOffset8;
                    case 10: return BusExpOffsetMode.ExpanderOffset9;
                    case 11: return BusExpOffsetMode.ExpanderOffset10;
                    case 12: return BusExpOffsetMode.ExpanderOffset11;
                    case 13: return BusExpOffsetMode.ExpanderOffset12;
                    case 14: return BusExpOffsetMode.ExpanderOffset13;
                    case 15: return BusExpOffsetMode.ExpanderOffset14;
                    case 16: return BusExpOffsetMode.ExpanderOffset15;
                    default: return BusExpOffsetMode.ExpanderOffset15;
                }
            }
            else if (t.Equals(typeof(BusModeRingIo)))
            {
                switch (n)
                {
                    case 0: return BusModeRingIo.Rs485;
                    case 1:
                    // Any nonzero code reads as Rs422.
                    default: return BusModeRingIo.Rs422;
                }
            }
            else if (t.Equals(typeof(BusSpeed19k2)))
            {
                switch (n)
                {
                    case 0: return BusSpeed19k2.Baud1200;
                    case 1: return BusSpeed19k2.Baud2400;
                    case 2: return BusSpeed19k2.Baud4800;
                    case 3: return BusSpeed19k2.Baud9600;
                    case 4:
                    // Codes 4 and above read as Baud19200; the 57k6 table below clamps to
                    // Baud57600 the same way.
                    default: return BusSpeed19k2.Baud19200;
                }
            }
            else if (t.Equals(typeof(BusSpeed57k6)))
            {
                switch (n)
                {
                    case 0: return BusSpeed57k6.Baud1200;
                    case 1: return BusSpeed57k6.Baud2400;
                    case 2: return BusSpeed57k6.Baud4800;
                    case 3: return BusSpeed57k6.Baud9600;
                    case 4: return BusSpeed57k6.Baud19200;
                    case 5: return BusSpeed57k6.Baud38400;
                    case 6:
                    default: return BusSpeed57k6.Baud57600;
                }
            }

            return null;
        }

        /// <summary>
        /// Read-modify-write of the page, using the same fetch as ReadObject. An enum value without
        /// a case leaves n as read, so the page is resent unchanged. A t that is not listed returns
        /// before any write.
        /// </summary>
        protected override void WriteObject(object o)
        {
            List<byte> packet = new List<byte>();

            packet.Add((byte)(Addr + 1));
            Con.ExchangePacket(packet);

            // Starts from the device's current byte, so a bool write changes only its own bit.
            int n = packet[DataOffset % 16];
            if (t.Equals(typeof(bool)))
            {
                if ((bool)o)
                {
                    // Example: byte 0x0C with bit 0 set gives 0x0D.
                    n |= (1 << (DataOffset >> 4));
                }
                else
                {
                    // The inverted mask is limited to 0xFF so n stays within one byte. Example:
                    // clearing bit 2 of 0x0D gives 0x09.
                    n &= (~(1 << (DataOffset >> 4))) & (0xFF);
                }
            }
            else if (t.Equals(typeof(int)))
            {
                // o must unbox as int. In the default unchecked context, values outside 0 to 255
                // keep only their low byte when stored below; for example, 300 becomes 44.
                n = (int)o;
            }
            else if (t.Equals(typeof(BusFuncRingIo)))
            {
                switch ((BusFuncRingIo)o)
                {
                    case BusFuncRingIo.Bus:
                        n = 0;
                        break;
                    case BusFuncRingIo.Expander:
                        n = 1;
                        break;
                    default:
                        break;
                }
            }
            else if (t.Equals(typeof(BusExpOffsetMode)))
            {
                switch ((BusExpOffsetMode)o)
                {
                    case BusExpOffsetMode.Bus:
                        n = 0;
                        break;
                    case BusExpOffsetMode.ExpanderOffset0:
                        n = 1;
                        break;
                    case BusExpOffsetMode.ExpanderOffset1:
                        n = 2;
                        break;
                    case BusExpOffsetMode.ExpanderOffset2:
                        n = 3;
                        break;
                    case BusExpOffsetMode.ExpanderOffset3:
                        n = 4;
                        break;
                    case BusExpOffsetMode.ExpanderOffset4:
                        n = 5;
                        break;
                    case BusExpOffsetMode.ExpanderOffset5:
                        n = 6;
                        break;
                    case BusExpOffsetMode.ExpanderOffset6:
                        n = 7;
                        break;
                    case BusExpOffsetMode.ExpanderOffset7:
                        n = 8;
                        break;
                    case BusExpOffsetMode.ExpanderOffset8:
                        n = 9;
                        break;
                    case BusExpOffsetMode.ExpanderOffset9:
                        n = 10;
                        break;
                    case BusExpOffsetMode.ExpanderOffset10:
                        n = 11;
                        break;
                    case BusExpOffsetMode.ExpanderOffset11:
                        n = 12;
                        break;
                    case BusExpOffsetMode.ExpanderOffset12:
                        n = 13;
                        break;
                    case BusExpOffsetMode.ExpanderOffset13:
                        n = 14;
                        break;
                    case BusExpOffsetMode.ExpanderOffset14:
                        n = 15;
                        break;
                    case BusExpOffsetMode.ExpanderOffset15:
                        // ExpanderOffset15 is written as 16, the inverse of the read table.
                        n = 16;
                        break;
                    default:
                        break;
                }
            }
            else if (t.Equals(typeof(BusModeRingIo)))
            {
                switch ((BusModeRingIo)o)
                {
                    case BusModeRingIo.Rs485:
                        n = 0;
                        break;
                    case BusModeRingIo.Rs422:
                        n = 1;
                        break;
                    default:
                        break;
                }
            }
            else if (t.Equals(typeof(BusSpeed19k2)))
            {
                switch ((BusSpeed19k2)o)
                {
                    case BusSpeed19k2.Baud1200:
                        n = 0;
                        break;
                    case BusSpeed19k2.Baud2400:
                        n = 1;
                        break;
                    case BusSpeed19k2.Baud4800:
                        n = 2;
                        break;
                    case BusSpeed19k2.Baud9600:
                        n = 3;
                        break;
                    case BusSpeed19k2.Baud19200:
                        n = 4;
                        break;
                    default:
                        break;
                }
            }
            else if (t.Equals(typeof(BusSpeed57k6)))
            {
                switch ((BusSpeed57k6)o)
                {
                    case BusSpeed57k6.Baud1200:
                        n = 0;
                        break;
                    case BusSpeed57k6.Baud2400:
                        n = 1;
                        break;
                    case BusSpeed57k6.Baud4800:
                        n = 2;
                        break;
                    case BusSpeed57k6.Baud9600:
                        n = 3;
                        break;
                    case BusSpeed57k6.Baud19200:
                        n = 4;
                        break;
                    case BusSpeed57k6.Baud38400:
                        n = 5;
                        break;
                    case BusSpeed57k6.Baud57600:
                        n = 6;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Unhandled type: nothing is written, and the page fetched above is discarded.
                return;
            }

            // Puts the new byte back into the fetched page at the index it was read from.
            packet[DataOffset % 16] = (byte)n;

            List<byte> wrPacket = new List<byte>();
            wrPacket.Add((byte)(Addr));
            // Only page bytes 1 to 4 go into the write. An offset whose DataOffset % 16 is 0 or
            // above 4 is therefore changed only in this list and not sent.
            for (int i = 0; i < 4; i++)
            {
                wrPacket.Add(packet[1 + i]);
            }
            Con.ExchangePacket(wrPacket);
        }
        #endregion
    }
}
