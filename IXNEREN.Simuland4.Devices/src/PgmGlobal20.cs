/*
 * Reads and writes one setting in a device page by translating a single page byte to or from an
 * enum chosen at construction. Byte 1 holds a bus mode from one of several enum families, byte 2
 * an expander mapping and byte 3 a bus speed. ReadObject sends the read request and decodes the
 * selected byte from the reply. WriteObject fetches the page the same way and lets TryToApplyValue
 * overwrite only the selected byte. It then sends bytes 1 to 7 back under the write command, so
 * the other settings in the page are written with the values just read.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Each instance converts one enum type against one page address. For every family, each code
    /// ReadObject decodes is the code TryToApplyValue writes for the same member, so a value
    /// written reads back unchanged. A code added to one table has to be added to the other to keep
    /// that round trip.
    /// </summary>
    internal class PgmGlobal20 : PgmProtocol
    {
        #region Fields

        /// <summary>
        /// Selects the enum family and, through it, the page byte used: the bus-mode families use
        /// byte 1, BusDevExpcMap byte 2 and BusSpeed57k6 byte 3. Matching is by Type.Equals against
        /// each listed type, so any other type matches no branch: reads then return null and writes
        /// send nothing.
        /// </summary>
        protected Type t;

        /// <summary>
        /// Page address: reads send Addr + 1 as the single request byte and writes send Addr
        /// itself. With the default of 122, a read sends 123 and a write sends 122.
        /// </summary>
        protected int Addr;

        #endregion

        #region Constructors

        /// <summary>
        /// Uses page address 122 when none is given.
        /// </summary>
        public PgmGlobal20(Type tp) : this(tp, 122) { }

        public PgmGlobal20(Type tp, int addr)
        {
            t = tp;
            Addr = addr;
        }

        #endregion

        #region Methods (2)

        /// <summary>
        /// Issues one read of the page and decodes one byte into a boxed enum of type t. Codes with
        /// no entry fall back to Rs485 for bus modes, None for the expander map and Baud9600 for
        /// speed. An unknown t gives null. The reply must reach the byte index used, or the List
        /// indexer throws.
        /// </summary>
        protected override object ReadObject()
        {
            // The request list also serves as the reply buffer. After the exchange the code
            // indexes this same list at 1 to 3, so it relies on ExchangePacket putting the page
            // bytes into it.
            List<byte> packet = new List<byte>();

            // The read request is the page address plus one; WriteObject uses the bare address for
            // its write.
            packet.Add((byte)(Addr + 1));
            // read out page
            Con.ExchangePacket(packet);

            // Branches are tried in order by exact type. Each bus-mode family decodes packet[1]
            // with its own subset of codes, and the same number can name different members in
            // different families.
            if (t.Equals(typeof(BusModeSwitchRseV20)))
            {
                // Example: packet[1] = 64 returns Expc. Code 5 has no entry in this family, so it
                // reads back as Rs485.
                switch (packet[1])
                {
                    case 0: return BusModeSwitchRseV20.Rs485;
                    case 2: return BusModeSwitchRseV20.Rs232;
                    case 3: return BusModeSwitchRseV20.Galaxy;
                    case 4: return BusModeSwitchRseV20.Dominus;
                    case 64: return BusModeSwitchRseV20.Expc;
                    // Unknown codes become Rs485, which is also what code 0 gives, so the two
                    // cannot be told apart after decoding.
                    default: return BusModeSwitchRseV20.Rs485;
                }
            }
            else if (t.Equals(typeof(BusModeSwitchRseV21)))
            {
                // Adds codes 5, 6 and 7 to the V20 table. None of the Rse families decodes code 1.
                switch (packet[1])
                {
                    case 0: return BusModeSwitchRseV21.Rs485;
                    case 2: return BusModeSwitchRseV21.Rs232;
                    case 3: return BusModeSwitchRseV21.Galaxy;
                    case 4: return BusModeSwitchRseV21.Dominus;
                    case 5: return BusModeSwitchRseV21.Peridect485;
                    case 6: return BusModeSwitchRseV21.Paradox;
                    case 7: return BusModeSwitchRseV21.Peridect232;
                    case 64: return BusModeSwitchRseV21.Expc;
                    default: return BusModeSwitchRseV21.Rs485;
                }
            }
            else if (t.Equals(typeof(BusModeSwitchRseV22)))
            {
                // Unlike V21, code 6 has no member here and reads as Rs485, while code 8 decodes
                // to Cias.
                switch (packet[1])
                {
                    case 0: return BusModeSwitchRseV22.Rs485;
                    case 2: return BusModeSwitchRseV22.Rs232;
                    case 3: return BusModeSwitchRseV22.Galaxy;
                    case 4: return BusModeSwitchRseV22.Dominus;
                    case 5: return BusModeSwitchRseV22.Peridect485;
                    case 7: return BusModeSwitchRseV22.Peridect232;
                    case 8: return BusModeSwitchRseV22.Cias;
                    case 64: return BusModeSwitchRseV22.Expc;
                    default: return BusModeSwitchRseV22.Rs485;
                }
            }
            else if (t.Equals(typeof(BusModeSwitchRseV50)))
            {
                // Code 80 is decoded only by this family and BusModeSwitchEV50.
                switch (packet[1])
                {
                    case 0: return BusModeSwitchRseV50.Rs485;
                    case 2: return BusModeSwitchRseV50.Rs232;
                    case 3: return BusModeSwitchRseV50.Galaxy;
                    case 4: return BusModeSwitchRseV50.Dominus;
                    case 5: return BusModeSwitchRseV50.Peridect;
                    case 7: return BusModeSwitchRseV50.Peridect232;
                    case 8: return BusModeSwitchRseV50.Cias;
                    case 64: return BusModeSwitchRseV50.Expc;
                    case 80: return BusModeSwitchRseV50.Mios;
                    default: return BusModeSwitchRseV50.Rs485;
                }
            }
            else if (t.Equals(typeof(BusModeSwitchEV20)))
            {
                // The E families have no Rs232 entry, so a byte of 2 reads as Rs485 here.
                switch (packet[1])
                {
                    case 0: return BusModeSwitchEV20.Rs485;
                    case 3: return BusModeSwitchEV20.Galaxy;
                    case 4: return BusModeSwitchEV20.Dominus;
                    case 64: return BusModeSwitchEV20.Expc;
                    default: return BusModeSwitchEV20.Rs485;
                }
            }
            else if (t.Equals(typeof(BusModeSwitchEV22)))
            {
                // Adds Peridect (5) and Cias (8) to the EV20 table; 80 is still unlisted and reads
                // as Rs485.
                switch (packet[1])
                {
                    case 0: return BusModeSwitchEV22.Rs485;
                    case 3: return BusModeSwitchEV22.Galaxy;
                    case 4: return BusModeSwitchEV22.Dominus;
                    case 5: return BusModeSwitchEV22.Peridect;
                    case 8: return BusModeSwitchEV22.Cias;
                    case 64: return BusModeSwitchEV22.Expc;
                    default: return BusModeSwitchEV22.Rs485;
                }
            }
            else if (t.Equals(typeof(BusModeSwitchEV50)))
            {
                // Same table as EV22, plus code 80 for Mios.
                switch (packet[1])
                {
                    case 0: return BusModeSwitchEV50.Rs485;
                    case 3: return BusModeSwitchEV50.Galaxy;
                    case 4: return BusModeSwitchEV50.Dominus;
                    case 5: return BusModeSwitchEV50.Peridect;
                    case 8: return BusModeSwitchEV50.Cias;
                    case 64: return BusModeSwitchEV50.Expc;
                    case 80: return BusModeSwitchEV50.Mios;
                    default: return BusModeSwitchEV50.Rs485;
                }
            }
            else if (t.Equals(typeof(BusModeLan485MiniV29)))
            {
                // Code 10 decodes to Adpro here but to Gpp in BusModeSwitchEcaV24, so the meaning
                // of a byte depends entirely on t.
                switch (packet[1])
                {
                    case 0: return BusModeLan485MiniV29.Rs485;
                    case 3: return BusModeLan485MiniV29.Galaxy;
                    case 4: return BusModeLan485MiniV29.Dominus;
                    case 5: return BusModeLan485MiniV29.Peridect;
                    case 8: return BusModeLan485MiniV29.Cias;
                    case 10: return BusModeLan485MiniV29.Adpro;
                    case 64: return BusModeLan485MiniV29.Expc;
                    default: return BusModeLan485MiniV29.Rs485;
                }
            }
            else if (t.Equals(typeof(BusModeSwitchEcaV22)))
            {
                // Only the Eca families and BusModeLan485V20 decode code 1, as Rs422.
                switch (packet[1])
                {
                    case 0: return BusModeSwitchEcaV22.Rs485;
                    case 1: return BusModeSwitchEcaV22.Rs422;
                    case 3: return BusModeSwitchEcaV22.Galaxy;
                    case 4: return BusModeSwitchEcaV22.Dominus;
                    case 5: return BusModeSwitchEcaV22.Peridect;
                    case 6: return BusModeSwitchEcaV22.Paradox;
                    case 8: return BusModeSwitchEcaV22.Cias;
                    case 64: return BusModeSwitchEcaV22.Expc;
                    default: return BusModeSwitchEcaV22.Rs485;
                }
            }
            else if (t.Equals(typeof(BusModeSwitchEcaV24)))
            {
                // Adds codes 9 and 10 but has no Paradox. Code 6 therefore reads as Rs485 here,
                // while EcaV22 decodes it as Paradox.
                switch (packet[1])
                {
                    case 0: return BusModeSwitchEcaV24.Rs485;
                    case 1: return BusModeSwitchEcaV24.Rs422;
                    case 3: return BusModeSwitchEcaV24.Galaxy;
                    case 4: return BusModeSwitchEcaV24.Dominus;
                    case 5: return BusModeSwitchEcaV24.Peridect;
                    case 8: return BusModeSwitchEcaV24.Cias;
                    case 9: return BusModeSwitchEcaV24.Apolo;
                    case 10: return BusModeSwitchEcaV24.Gpp;
                    case 64: return BusModeSwitchEcaV24.Expc;
                    default: return BusModeSwitchEcaV24.Rs485;
                }
            }
            else if (t.Equals(typeof(BusModeLan485V20)))
            {
                // Decodes only 0, 1, 3, 4 and 64; every other byte, including 2, reads as Rs485.
                switch (packet[1])
                {
                    case 0: return BusModeLan485V20.Rs485;
                    case 1: return BusModeLan485V20.Rs422;
                    case 3: return BusModeLan485V20.Galaxy;
                    case 4: return BusModeLan485V20.Dominus;
                    case 64: return BusModeLan485V20.Expc;
                    default: return BusModeLan485V20.Rs485;
                }
            }
            else if (t.Equals(typeof(BusDevExpcMap)))
            {
                // The expander map lives in byte 2, with ExpcN stored as N + 1: Expc1 is 2 and
                // Expc15 is 16. Code 1 and anything above 16 read as None.
                switch (packet[2])
                {
                    case 0: return BusDevExpcMap.None;
                    case 2: return BusDevExpcMap.Expc1;
                    case 3: return BusDevExpcMap.Expc2;
                    case 4: return BusDevExpcMap.Expc3;
                    case 5: return BusDevExpcMap.Expc4;
                    case 6: return BusDevExpcMap.Expc5;
                    case 7: return BusDevExpcMap.Expc6;
                    case 8: return BusDevExpcMap.Expc7;
                    case 9: return BusDevExpcMap.Expc8;
                    case 10: return BusDevExpcMap.Expc9;
                    case 11: return BusDevExpcMap.Expc10;
                    case 12: return BusDevExpcMap.Expc11;
                    case 13: return BusDevExpcMap.Expc12;
                    case 14: return BusDevExpcMap.Expc13;
                    case 15: return BusDevExpcMap.Expc14;
                    case 16: return BusDevExpcMap.Expc15;
                    default: return BusDevExpcMap.None;
                }
            }
            else if (t.Equals(typeof(BusSpeed57k6)))
            {
                // Bus speed lives in byte 3 as an index from Baud1200 (0) up to Baud57600 (6); for
                // example, 4 gives Baud19200. Out-of-range codes read as Baud9600 rather than the
                // first member.
                switch (packet[3])
                {
                    case 0: return BusSpeed57k6.Baud1200;
                    case 1: return BusSpeed57k6.Baud2400;
                    case 2: return BusSpeed57k6.Baud4800;
                    case 3: return BusSpeed57k6.Baud9600;
                    case 4: return BusSpeed57k6.Baud19200;
                    case 5: return BusSpeed57k6.Baud38400;
                    case 6: return BusSpeed57k6.Baud57600;
                    default: return BusSpeed57k6.Baud9600;
                }
            }

            // Reached only when t matches none of the branches above, since each matched branch
            // returns from inside its switch.
            return null;
        }

        /// <summary>
        /// Performs a read-modify-write of the whole page: the page is read, one byte is replaced,
        /// and bytes 1 to 7 are sent back. For a t that TryToApplyValue does not handle, the read
        /// still happens but no write is sent.
        /// </summary>
        protected override void WriteObject(object o)
        {
            List<byte> packet = new List<byte>();

            // Same read request as ReadObject; the reply left in this list is the base the new
            // value is merged into.
            packet.Add((byte)(Addr + 1));
            // read out page
            Con.ExchangePacket(packet);

            // Returns false only when t matches no branch. Every matched branch returns true, even
            // for enum values it has no case for, so the write goes ahead in those cases too.
            if (!TryToApplyValue(ref packet, o))
            {
                return;
            }

            List<byte> wrData = new List<byte>();
            // The write command is the bare page address, one below the read command.
            wrData.Add((byte)(Addr));
            // Copies exactly seven page bytes, indices 1 to 7. The read reply must therefore hold
            // at least eight entries, or the indexer throws before anything is written.
            for (int i = 0; i < 7; i++)
            {
                wrData.Add(packet[1 + i]);
            }
            Con.ExchangePacket(wrData);
        }

        /// <summary>
        /// Encodes o into the page byte that t owns and reports whether t was recognised. The
        /// unboxing casts need o to hold the matching enum or its underlying integer type,
        /// otherwise they throw InvalidCastException. The list is edited in place, and WriteObject
        /// then copies from it.
        /// </summary>
        private bool TryToApplyValue(ref List<byte> packet, object o)
        {
            if (t.Equals(typeof(BusModeSwitchRseV20)))
            {
                // Byte 1 is cleared before the switch, so an enum value with no case writes 0, the
                // Rs485 code, instead of keeping the device's current mode. The same preset opens
                // every bus-mode branch.
                packet[1] = 0x00;

                switch ((BusModeSwitchRseV20)o)
                {
                    case BusModeSwitchRseV20.Rs485:
                        packet[1] = 0x00;
                        return true;
                    case BusModeSwitchRseV20.Rs232:
                        packet[1] = 0x02;
                        return true;
                    case BusModeSwitchRseV20.Galaxy:
                        packet[1] = 0x03;
                        return true;
                    case BusModeSwitchRseV20.Dominus:
                        packet[1] = 0x04;
                        return true;
                    case BusModeSwitchRseV20.Expc:
                        packet[1] = 0x40;
                        return true;
                    // Unlisted values still return true, so WriteObject sends the page with byte 1
                    // set to 0.
                    default:
                        return true;
                }
            }

            // Each code here matches the one ReadObject decodes for the same member, for example
            // Paradox as 0x06 and Peridect232 as 0x07.
            if (t.Equals(typeof(BusModeSwitchRseV21)))
            {
                packet[1] = 0x00;
                switch ((BusModeSwitchRseV21)o)
                {
                    case BusModeSwitchRseV21.Rs485:
                        packet[1] = 0x00;
                        return true;
                    case BusModeSwitchRseV21.Rs232:
                        packet[1] = 0x02;
                        return true;
                    case BusModeSwitchRseV21.Galaxy:
                        packet[1] = 0x03;
                        return true;
                    case BusModeSwitchRseV21.Dominus:
                        packet[1] = 0x04;
                        return true;
                    case BusModeSwitchRseV21.Peridect485:
                        packet[1] = 0x05;
                        return true;
                    case BusModeSwitchRseV21.Paradox:
                        packet[1] = 0x06;
                        return true;
                    case BusModeSwitchRseV21.Expc:
                        packet[1] = 0x40;
                        return true;
                    case BusModeSwitchRseV21.Peridect232:
                        packet[1] = 0x07;
                        return true;
                    default:
                        return true;
                }
            }

            // Writes 0x08 for Cias but has no Paradox case, in line with ReadObject having no
            // entry for 6 in this family.
            if (t.Equals(typeof(BusModeSwitchRseV22)))
            {
                packet[1] = 0x00;
                switch ((BusModeSwitchRseV22)o)
                {
                    case BusModeSwitchRseV22.Rs485:
                        packet[1] = 0x00;
                        return true;
                    case BusModeSwitchRseV22.Rs232:
                        packet[1] = 0x02;
                        return true;
                    case BusModeSwitchRseV22.Galaxy:
                        packet[1] = 0x03;
                        return true;
                    case BusModeSwitchRseV22.Dominus:
                        packet[1] = 0x04;
                        return true;
                    case BusModeSwitchRseV22.Peridect485:
                        packet[1] = 0x05;
                        return true;
                    case BusModeSwitchRseV22.Expc:
                        packet[1] = 0x40;
                        return true;
                    case BusModeSwitchRseV22.Peridect232:
                        packet[1] = 0x07;
                        return true;
                    case BusModeSwitchRseV22.Cias:
                        packet[1] = 0x08;
                        return true;
                    default:
                        return true;
                }
            }

            // Mios at 0x50 is the largest bus-mode code written. Every bus-mode family writes Expc
            // as 0x40.
            if (t.Equals(typeof(BusModeSwitchRseV50)))
            {
                packet[1] = 0x00;
                switch ((BusModeSwitchRseV50)o)
                {
                    case BusModeSwitchRseV50.Rs485:
                        packet[1] = 0x00;
                        return true;
                    case BusModeSwitchRseV50.Rs232:
                        packet[1] = 0x02;
                        return true;
                    case BusModeSwitchRseV50.Galaxy:
                        packet[1] = 0x03;
                        return true;
                    case BusModeSwitchRseV50.Dominus:
                        packet[1] = 0x04;
                        return true;
                    case BusModeSwitchRseV50.Peridect:
                        packet[1] = 0x05;
                        return true;
                    case BusModeSwitchRseV50.Peridect232:
                        packet[1] = 0x07;
                        return true;
                    case BusModeSwitchRseV50.Cias:
                        packet[1] = 0x08;
                        return true;
                    case BusModeSwitchRseV50.Expc:
                        packet[1] = 0x40;
                        return true;
                    case BusModeSwitchRseV50.Mios:
                        packet[1] = 0x50;
                        return true;
                    default:
                        return true;
                }
            }

            // The E families write no 0x02. As in every bus-mode branch, Rs485 is 0x00.
            if (t.Equals(typeof(BusModeSwitchEV20)))
            {
                packet[1] = 0x00;
                switch ((BusModeSwitchEV20)o)
                {
                    case BusModeSwitchEV20.Rs485:
                        packet[1] = 0x00;
                        return true;
                    case BusModeSwitchEV20.Galaxy:
                        packet[1] = 0x03;
                        return true;
                    case BusModeSwitchEV20.Dominus:
                        packet[1] = 0x04;
                        return true;
                    case BusModeSwitchEV20.Expc:
                        packet[1] = 0x40;
                        return true;
                    default:
                        return true;
                }
            }
            // Same codes as the EV20 branch, plus Peridect 0x05 and Cias 0x08.
            if (t.Equals(typeof(BusModeSwitchEV22)))
            {
                packet[1] = 0x00;
                switch ((BusModeSwitchEV22)o)
                {
                    case BusModeSwitchEV22.Rs485:
                        packet[1] = 0x00;
                        return true;
                    case BusModeSwitchEV22.Galaxy:
                        packet[1] = 0x03;
                        return true;
                    case BusModeSwitchEV22.Dominus:
                        packet[1] = 0x04;
                        return true;
                    case BusModeSwitchEV22.Peridect:
                        packet[1] = 0x05;
                        return true;
                    case BusModeSwitchEV22.Cias:
                        packet[1] = 0x08;
                        return true;
                    case BusModeSwitchEV22.Expc:
                        packet[1] = 0x40;
                        return true;
                    default:
                        return true;
                }
            }

            // The EV22 codes plus Mios as 0x50, matching the EV50 read table.
            if (t.Equals(typeof(BusModeSwitchEV50)))
            {
                packet[1] = 0x00;
                switch ((BusModeSwitchEV50)o)
                {
                    case BusModeSwitchEV50.Rs485:
                        packet[1] = 0x00;
                        return true;
                    case BusModeSwitchEV50.Galaxy:
                        packet[1] = 0x03;
                        return true;
                    case BusModeSwitchEV50.Dominus:
                        packet[1] = 0x04;
                        return true;
                    case BusModeSwitchEV50.Peridect:
                        packet[1] = 0x05;
                        return true;
                    case BusModeSwitchEV50.Cias:
                        packet[1] = 0x08;
                        return true;
                    case BusModeSwitchEV50.Expc:
                        packet[1] = 0x40;
                        return true;
                    case BusModeSwitchEV50.Mios:
                        packet[1] = 0x50;
                        return true;
                    default:
                        return true;
                }
            }

            // Adpro is written as 0x0A, the same byte BusModeSwitchEcaV24 uses for Gpp.
            if (t.Equals(typeof(BusModeLan485MiniV29)))
            {
                packet[1] = 0x00;
                switch ((BusModeLan485MiniV29)o)
                {
                    case BusModeLan485MiniV29.Rs485:
                        packet[1] = 0x00;
                        return true;
                    case BusModeLan485MiniV29.Galaxy:
                        packet[1] = 0x03;
                        return true;
                    case BusModeLan485MiniV29.Dominus:
                        packet[1] = 0x04;
                        return true;
                    case BusModeLan485MiniV29.Peridect:
                        packet[1] = 0x05;
                        return true;
                    case BusModeLan485MiniV29.Cias:
                        packet[1] = 0x08;
                        return true;
                    case BusModeLan485MiniV29.Adpro:
                        packet[1] = 0x0A;
                        return true;
                    case BusModeLan485MiniV29.Expc:
                        packet[1] = 0x40;
                        return true;
                    default:
                        return true;
                }
            }

            // 0x01 for Rs422 appears only in the Eca branches and the Lan485V20 branch.
            if (t.Equals(typeof(BusModeSwitchEcaV22)))
            {
                packet[1] = 0x00;
                switch ((BusModeSwitchEcaV22)o)
                {
                    case BusModeSwitchEcaV22.Rs485:
                        packet[1] = 0x00;
                        return true;
                    case BusModeSwitchEcaV22.Rs422:
                        packet[1] = 0x01;
                        return true;
                    case BusModeSwitchEcaV22.Galaxy:
                        packet[1] = 0x03;
                        return true;
                    case BusModeSwitchEcaV22.Dominus:
                        packet[1] = 0x04;
                        return true;
                    case BusModeSwitchEcaV22.Peridect:
                        packet[1] = 0x05;
                        return true;
                    case BusModeSwitchEcaV22.Paradox:
                        packet[1] = 0x06;
                        return true;
                    case BusModeSwitchEcaV22.Cias:
                        packet[1] = 0x08;
                        return true;
                    case BusModeSwitchEcaV22.Expc:
                        packet[1] = 0x40;
                        return true;
                    default:
                        return true;
                }
            }

            // Apolo 0x09 is written only in this branch. There is no Paradox case, matching the
            // absence of code 6 in ReadObject's table for this family.
            if (t.Equals(typeof(BusModeSwitchEcaV24)))
            {
                packet[1] = 0x00;
                switch ((BusModeSwitchEcaV24)o)
                {
                    case BusModeSwitchEcaV24.Rs485:
                        packet[1] = 0x00;
                        return true;
                    case BusModeSwitchEcaV24.Rs422:
                        packet[1] = 0x01;
                        return true;
                    case BusModeSwitchEcaV24.Galaxy:
                        packet[1] = 0x03;
                        return true;
                    case BusModeSwitchEcaV24.Dominus:
                        packet[1] = 0x04;
                        return true;
                    case BusModeSwitchEcaV24.Peridect:
                        packet[1] = 0x05;
                        return true;
                    case BusModeSwitchEcaV24.Cias:
                        packet[1] = 0x08;
                        return true;
                    case BusModeSwitchEcaV24.Apolo:
                        packet[1] = 0x09;
                        return true;
                    case BusModeSwitchEcaV24.Gpp:
                        packet[1] = 0x0A;
                        return true;
                    case BusModeSwitchEcaV24.Expc:
                        packet[1] = 0x40;
                        return true;
                    default:
                        return true;
                }
            }

            // Writes only 0x00, 0x01, 0x03, 0x04 and 0x40, the same five codes ReadObject decodes
            // for this family.
            if (t.Equals(typeof(BusModeLan485V20)))
            {
                packet[1] = 0x00;
                switch ((BusModeLan485V20)o)
                {
                    case BusModeLan485V20.Rs485:
                        packet[1] = 0x00;
                        return true;
                    case BusModeLan485V20.Rs422:
                        packet[1] = 0x01;
                        return true;
                    case BusModeLan485V20.Galaxy:
                        packet[1] = 0x03;
                        return true;
                    case BusModeLan485V20.Dominus:
                        packet[1] = 0x04;
                        return true;
                    case BusModeLan485V20.Expc:
                        packet[1] = 0x40;
                        return true;
                    default:
                        return true;
                }
            }

            // There is no preset here: a BusDevExpcMap value without a case leaves byte 2 as read,
            // and the page is still written back.
            if (t.Equals(typeof(BusDevExpcMap)))
            {
                switch ((BusDevExpcMap)o)
                {
                    case BusDevExpcMap.None:
                        // None is 0x00 and ExpcN is N + 1, so Expc9 is 0x0A; 0x01 is never
                        // written.
                        packet[2] = 0x00;
                        return true;
                    case BusDevExpcMap.Expc1:
                        packet[2] = 0x02;
                        return true;
                    case BusDevExpcMap.Expc2:
                        packet[2] = 0x03;
                        return true;
                    case BusDevExpcMap.Expc3:
                        packet[2] = 0x04;
                        return true;
                    case BusDevExpcMap.Expc4:
                        packet[2] = 0x05;
                        return true;
                    case BusDevExpcMap.Expc5:
                        packet[2] = 0x06;
                        return true;
                    case BusDevExpcMap.Expc6:
                        packet[2] = 0x07;
                        return true;
                    case BusDevExpcMap.Expc7:
                        packet[2] = 0x08;
                        return true;
                    case BusDevExpcMap.Expc8:
                        packet[2] = 0x09;
                        return true;
                    case BusDevExpcMap.Expc9:
                        packet[2] = 0x0A;
                        return true;
                    case BusDevExpcMap.Expc10:
                        packet[2] = 0x0B;
                        return true;
                    case BusDevExpcMap.Expc11:
                        packet[2] = 0x0C;
                        return true;
                    case BusDevExpcMap.Expc12:
                        packet[2] = 0x0D;
                        return true;
                    case BusDevExpcMap.Expc13:
                        packet[2] = 0x0E;
                        return true;
                    case BusDevExpcMap.Expc14:
                        packet[2] = 0x0F;
                        return true;
                    case BusDevExpcMap.Expc15:
                        packet[2] = 0x10;
                        return true;
                    default:
                        return true;
                }
            }

            // Speed is stored in byte 3 as the member's position, 0 to 6. As in the expander
            // branch, an unlisted value keeps the byte read from the device.
            if (t.Equals(typeof(BusSpeed57k6)))
            {
                switch ((BusSpeed57k6)o)
                {
                    case BusSpeed57k6.Baud1200:
                        packet[3] = 0x00;
                        return true;
                    case BusSpeed57k6.Baud2400:
                        packet[3] = 0x01;
                        return true;
                    case BusSpeed57k6.Baud4800:
                        packet[3] = 0x02;
                        return true;
                    case BusSpeed57k6.Baud9600:
                        packet[3] = 0x03;
                        return true;
                    case BusSpeed57k6.Baud19200:
                        packet[3] = 0x04;
                        return true;
                    case BusSpeed57k6.Baud38400:
                        packet[3] = 0x05;
                        return true;
                    case BusSpeed57k6.Baud57600:
                        packet[3] = 0x06;
                        return true;
                    default:
                        return true;
                }
            }

            // Reached only for a t not handled above; WriteObject then returns without sending the
            // write.
            return false;
        }

        #endregion
    }
}
