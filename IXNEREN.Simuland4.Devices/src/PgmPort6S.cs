/*
 * Reads and writes single bits or small bit fields of a 16-bit per-port register over Con,
 * choosing the register from DataOffset. Both directions follow one pattern: build a [command,
 * slot, port, register] request in a byte list, exchange it, and take the register word from reply
 * bytes 1 and 2. ReadObject then isolates the chosen field and returns it as a bool, an int or an
 * enum value. WriteObject patches that field into the word it just read and sends a 6-byte write
 * whose command is one lower. The request tables of the two methods must pick the same register
 * for each selector, or a write would change bits in a different word than a read reports.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Maps one selector number (DataOffset) to one bit or bit field of a per-port register, read
    /// with a 4-byte request and rewritten with a 6-byte one.
    /// </summary>
    public class PgmPort6S : PgmProtocol
    {
        /// <summary>
        /// Selector that every switch in both methods keys on; it picks the command group, the
        /// register number and the field within that register. It is set once in the constructor,
        /// so an instance always addresses the same field.
        /// </summary>
        protected int DataOffset;
        /// <summary>
        /// Sent as byte 1 of every request, right after the command byte.
        /// </summary>
        protected int Slot;
        /// <summary>
        /// Sent as byte 2 of every request, right after the slot.
        /// </summary>
        protected int Port;

        /// <summary>
        /// s and p go out as single bytes, so values above 255 are truncated by the casts below; d
        /// picks the field, and selectors with no case send an empty packet.
        /// </summary>
        public PgmPort6S(int s, int p, int d)
        {
            // No range checks are made here; the three values are only used when a request is
            // built, so a bad selector only shows up when a read or write runs.
            Slot = s;
            Port = p;
            DataOffset = d;
        }

        /// <summary>
        /// Builds a request of command, slot, port and register number, exchanges it, then decodes
        /// the reply. Case labels with no action leave the list empty, so the indexing after the
        /// exchange relies on the reply filling it.
        /// </summary>
        protected override object ReadObject()
        {
            // Layout is [command, slot, port, register]; 81 and 83 pick two register groups, the
            // last byte picks the register within the group.
            List<byte> workingList = new List<byte>();
            // Several selectors share one register, so this switch fetches a whole 16-bit word and
            // the second switch below picks the bits. For example, 6, 7 and 12 all read register 9
            // of group 81.
            switch (DataOffset)
            {
                // Selectors 1 and 2, and their twins 49 and 50 further down, all read register 16
                // of group 81.
                case 1: //EEE
                case 2: //EEE
                    workingList.Add(81);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(16);
                    break;
                // Register 0 of group 81 serves 3, 4, 5 and 13 here and 51, 52 and 53 further
                // down, so all seven selectors see the same word.
                case 3: //Port Speed
                case 4: //Port Speed
                case 5: //Port Speed
                case 13: //Port Speed
                    workingList.Add(81);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(0);
                    break;
                case 6: //Port Status
                case 7: //Port Status
                    // Register 9 of group 81 is read for 6 and 7 here, for 12 just below, and for
                    // 54 and 55 further down.
                    workingList.Add(81);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(9);
                    break;
                case 8: //Port Status - Cu Port link
                case 9:
                case 10:
                case 11:
                    // Register 4 of group 81 holds the four flags of selectors 8 to 11, one bit
                    // each.
                    workingList.Add(81);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(4);
                    break;
                case 12: //SFP Compatibility
                    workingList.Add(81);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(9);
                    break;
                // From here the command is 83, the second register group; the register numbers
                // that follow belong to that group, not to group 81.
                case 17: //ATU6097: EgressMode
                    workingList.Add(83);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(4);
                    break;
                // Register 6 of group 83 is read only by this selector among all those listed.
                case 18: //ATU6097: Learning
                    workingList.Add(83);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(6);
                    break;
                case 19: //ATU6097: Learning Limit
                    workingList.Add(83);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(8);
                    break;
                // Register 7 of group 83 packs three fields that selectors 33, 34 and 35 read
                // separately: bits 15:13, bit 12 and bits 11:0.
                case 33: //802.1Q:Frame Mode
                case 34: //802.1Q:Frame Mode
                case 35: //802.1Q:Frame Mode
                    workingList.Add(83);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(7);
                    break;
                // Register 8 of group 83 also serves selector 19 above, so 19, 36, 37 and 38 are
                // four views of one word.
                case 36: //802.1Q:Vlan
                case 37:
                case 38:
                    workingList.Add(83);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(8);
                    break;
                // Register 4 of group 83 is the same word selector 17 reads; 17 uses bits 3:2 and
                // 39 uses bits 6:4, so the two fields do not overlap.
                case 39://802.1Q: Initial Priority
                    workingList.Add(83);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(4);
                    break;
                // Selectors 49 to 59 repeat the group-81 registers of selectors 1 to 11, with 51
                // and 52 standing for 3 and 4 and 53 for 5.
                case 49: //EEE
                case 50: //EEE
                    workingList.Add(81);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(16);
                    break;
                case 51://Duplex
                case 52://Duplex
                    workingList.Add(81);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(0);
                    break;
                case 53://Speed
                    workingList.Add(81);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(0);
                    break;
                case 54://Port Status
                case 55://Port Status
                    workingList.Add(81);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(9);
                    break;
                case 56: //Port Status - Cu Port link
                case 57:
                case 58:
                case 59:
                    workingList.Add(81);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(4);
                    break;
                // Selectors 128 and 129 read registers 9 and 10 of group 83 and come back as plain
                // ints rather than flags.
                case 128:
                    workingList.Add(83);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(9);
                    break;
                case 129:
                    workingList.Add(83);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(10);
                    break;
                // These selectors build no request; the list is still passed to the exchange
                // below.
                case 14://EEE
                case 15://EEE
                case 16://EEE
                case 20: //ATU6097: EgressMode
                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                case 40: //802.1Q: Initial Priority
                case 41:
                case 42:
                case 43:
                case 44:
                case 45:
                case 46:
                case 47:
                case 48:
                    break;
            }
            // The exchange reuses workingList as the reply buffer; the code below reads the
            // register value from reply bytes 1 and 2.
            Con.ExchangePacket(workingList);

            // Bytes 1 and 2 form one 16-bit word, high byte first: a reply of [x, 0x12, 0x34]
            // gives 0x1234.
            int _num = (workingList[1] << 8) | workingList[2];

            // The second switch on the same selector picks the field out of the word. Selectors
            // that share a register use the same masks; for example 3 and 51 both test bit 12 of
            // register 0.
            switch (DataOffset)
            {
                case 1: //EEE
                    // Bit 6 of register 16: a word of 0x0040 gives true, and 0x0020 gives false.
                    return (_num & 0x40) > 0 ? true : false;
                case 2: //EEE
                    // Bit 5 of register 16, next to the bit of selector 1.
                    return (_num & 0x20) > 0 ? true : false;
                case 3: //Port Speed
                    // Bit 12 of register 0; for word 0x2140 bit 12 is clear, so the result is
                    // false.
                    return (_num & 0x1000) > 0 ? true : false;
                case 4: //Port Speed
                    // Bit 11 of the same register-0 word.
                    return (_num & 0x800) > 0 ? true : false;
                case 5: //Port Speed
                    // Speed is split over bit 6 (high) and bit 13 (low), and duplex is bit 8. Bits
                    // 6 and 13 both set gives 3, returned as Speed1000Fdx whatever the duplex bit.
                    int s1, s2;
                    bool dx;

                    s1 = (_num >> 6) & 0x01;
                    s2 = (_num >> 13) & 0x01;
                    dx = ((_num >> 8) & 0x01) > 0 ? true : false;

                    // Example: word 0x2140 has bit 6 = 1, bit 13 = 1, bit 8 = 1, so _num = 3. Word
                    // 0x2100 gives _num = 1 with full duplex, cast to value 2.
                    _num = (s1 << 1) + s2;
                    // Code 2 is bit 6 alone. For example, word 0x0140 gives s1 = 1, s2 = 0 and
                    // code 2, and since bit 8 is set the result is value 0.
                    switch (_num)
                    {
                        case 0:
                            // These casts depend on the numeric order of PortSpeed1000T, full
                            // duplex before half for each speed; reordering that enum changes
                            // every result here.
                            return (PortSpeed1000T)(dx ? 4 : 5);
                        case 1:
                            return (PortSpeed1000T)(dx ? 2 : 3);
                        case 2:
                            return (PortSpeed1000T)(dx ? 0 : 1);
                        case 3:
                            return PortSpeed1000T.Speed1000Fdx;
                    }
                    break;
                case 6: //Port Status
                    // Bit 9 of register 9 in group 81.
                    return (_num & 0x200) > 0 ? true : false;
                case 7: //Port Status
                    // Bit 8 of register 9, one bit below selector 6.
                    return (_num & 0x100) > 0 ? true : false;
                case 8: //Port Status - Cu Port link
                    // Bit 8 of register 4, not register 9 as for selector 7: the mask is the same
                    // but the word is different.
                    return (_num & 0x100) > 0 ? true : false;
                case 9:
                    // Selectors 9, 10 and 11 test bits 7, 6 and 5 of register 4.
                    return (_num & 0x80) > 0 ? true : false;
                case 10:
                    return (_num & 0x40) > 0 ? true : false;
                case 11:
                    return (_num & 0x20) > 0 ? true : false;
                case 12: //SFP Compatibility
                    // The result is fixed; the reply word is not consulted for this selector.
                    return PortSfpCompatibility.Auto;
                // Same bit layout as case 5 mapped onto PortSpeed100Tx; any code other than 0 or
                // 1, including the gigabit code, reads as Speed100Fdx.
                case 13://Speed
                    // Reuses s1, s2 and dx declared in case 5. Switch sections share one scope, so
                    // they are assigned here rather than declared again.
                    s1 = (_num >> 6) & 0x01;
                    s2 = (_num >> 13) & 0x01;
                    dx = ((_num >> 8) & 0x01) > 0 ? true : false;

                    _num = (s1 << 1) + s2;
                    // Example: word 0x2100 gives code 1 with full duplex, so value 0; word 0x0000
                    // gives code 0 with half duplex, so value 3.
                    switch (_num)
                    {
                        case 0:
                            return (PortSpeed100Tx)(dx ? 2 : 3);
                        case 1:
                            return (PortSpeed100Tx)(dx ? 0 : 1);
                        default:
                            return PortSpeed100Tx.Speed100Fdx;
                    }
                case 17: //ATU6097: EgressMode
                    // Egress mode is the 2-bit field at bits 3:2; the mapping is the reverse of
                    // the one in PgmPortAtu10S.
                    _num = (_num >> 2) & 0x03;
                    // Example: word 0x0008 gives (0x0008 >> 2) & 3 = 2, which reads as
                    // NoUnicastDa.
                    switch (_num)
                    {
                        case 0:
                            return PortAtu6097EgressMode.NoUnknownDa;
                        case 1:
                            return PortAtu6097EgressMode.NoMulticastDa;
                        case 2:
                            return PortAtu6097EgressMode.NoUnicastDa;
                        case 3:
                            return PortAtu6097EgressMode.All;
                    }
                    break;
                case 18: //ATU6097: Learning
                    // Bit 11 of register 6 in group 83.
                    return (_num & 0x800) > 0 ? true : false;
                case 19: //ATU6097: Learning Limit
                    // Bit 7 of register 8 in group 83.
                    return (_num & 0x80) > 0 ? true : false;
                case 33: //802.1Q:Frame Mode
                    // Bits 15:13 come back as a raw int in 0..7, not an enum.
                    _num = (_num >> 13) & 0x07;
                    // Example: word 0xA000 gives (0xA000 >> 13) & 7 = 5.
                    return _num;
                case 34: //802.1Q:Frame Mode
                    // Bit 12 of register 7, just below the 3-bit field of selector 33 and above
                    // the 12-bit field of selector 35.
                    return (_num & 0x1000) > 0 ? true : false;
                case 35: //802.1Q:Frame Mode
                    // Low 12 bits come back as an int in 0..4095.
                    _num = (_num & 0x0FFF);
                    // Example: word 0x1064 gives 0x064, that is 100; bit 12 of selector 34 is
                    // dropped.
                    return _num;
                case 36: //802.1Q:Vlan
                    // VLAN mode is the 2-bit field at bits 11:10 of register 8 in group 83, the
                    // same register read by case 19 for bit 7.
                    _num = (_num >> 10) & 0x03;
                    // Example: word 0x0800 gives (0x0800 >> 10) & 3 = 2, which reads as Check.
                    switch (_num)
                    {
                        case 0:
                            return PortVlan6097Mode.Disabled;
                        case 1:
                            return PortVlan6097Mode.Fallback;
                        case 2:
                            return PortVlan6097Mode.Check;
                        case 3:
                            return PortVlan6097Mode.Secure;
                    }
                    break;
                case 37:
                    // Selectors 37 and 38 test bits 9 and 8 of register 8, just below the VLAN
                    // mode field.
                    return (_num & 0x200) > 0 ? true : false;
                case 38:
                    return (_num & 0x100) > 0 ? true : false;
                case 39: //802.1Q: Initial Priority
                    // Bits 6:4 hold the priority source. Codes 4, 5 and 6 read the same as 0, 1
                    // and 2, so only 7 depends on bit 6; the write side produces 0, 1, 2, 3 or 7.
                    _num = (_num >> 4) & 0x07;
                    // Example: word 0x0030 gives code 3, Both_Mix; 0x0070 gives 7, Both_Tag;
                    // 0x0040 gives 4, which reads back as PortDefaults.
                    switch (_num)
                    {
                        case 0:
                        case 4:
                            return PortInitialPriority.PortDefaults;
                        case 1:
                        case 5:
                            return PortInitialPriority.TagOnly;
                        case 2:
                        case 6:
                            return PortInitialPriority.IPOnly;
                        case 3:
                            return PortInitialPriority.Both_Mix;
                        case 7:
                            return PortInitialPriority.Both_Tag;
                    }
                    break;
                case 49: //EEE
                    // Selectors 49 to 59 decode the same bits as 1 to 11 from the same registers;
                    // only 53 differs from its twin, 5.
                    return (_num & 0x40) > 0 ? true : false;
                case 50: //EEE
                    return (_num & 0x20) > 0 ? true : false;
                case 51:
                    return (_num & 0x1000) > 0 ? true : false;
                case 52:
                    return (_num & 0x800) > 0 ? true : false;
                case 53:
                    // Same decoding as case 5, except that code 3 returns null instead of a
                    // gigabit value.
                    int i1, i2;
                    bool iDx;

                    i1 = (_num >> 6) & 0x01;
                    i2 = (_num >> 13) & 0x01;
                    iDx = ((_num >> 8) & 0x01) > 0 ? true : false;

                    // Example: word 0x2040 sets bits 13 and 6, so the code is 3 and the result is
                    // null, where selector 5 would return Speed1000Fdx.
                    _num = (i1 << 1) + i2;
                    switch (_num)
                    {
                        case 0:
                            // The as object cast only boxes the enum; for codes 0 to 2 the results
                            // match selector 5.
                            return (PortSpeed1000T)(iDx ? 4 : 5) as object;
                        case 1:
                            return (PortSpeed1000T)(iDx ? 2 : 3) as object;
                        case 2:
                            return (PortSpeed1000T)(iDx ? 0 : 1) as object;
                        case 3:
                            return null;
                    }
                    break;
                case 54://Port Status
                    return (_num & 0x200) > 0 ? true : false;
                case 55://Port Status
                    return (_num & 0x100) > 0 ? true : false;
                case 56: //Port Status - Cu Port link
                    return (_num & 0x100) > 0 ? true : false;
                case 57:
                    return (_num & 0x80) > 0 ? true : false;
                case 58:
                    return (_num & 0x40) > 0 ? true : false;
                case 59:
                    return (_num & 0x20) > 0 ? true : false;
                case 128:
                    // Low 7 bits of register 9, range 0..127.
                    _num = _num & 0x7F;
                    return _num;
                case 129:
                    // Low 12 bits of register 10, range 0..4095.
                    _num = _num & 0x0FFF;
                    return _num;
                // These selectors have no decoding and fall through to the final null return.
                case 14://EEE
                case 15://EEE
                case 16://EEE
                case 20: //ATU6097: EgressMode
                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                case 40: //802.1Q: Initial Priority
                case 41:
                case 42:
                case 43:
                case 44:
                case 45:
                case 46:
                case 47:
                case 48:
                    break;
            }
            // Reached by selectors that have no decoding and by codes that match no enum case;
            // callers must allow null.
            return null;
        }

        /// <summary>
        /// Read-modify-write: reads the register, changes only the chosen field in the 16-bit word,
        /// then sends the whole word back. Bits outside the field keep the value just read.
        /// </summary>
        protected override void WriteObject(object o)
        {
            List<byte> workingList = new List<byte>();
            // Request building mirrors ReadObject selector for selector, so the word read here is
            // the word that gets patched and written back. Unlike ReadObject, selector 12 builds
            // no request here.
            switch (DataOffset)
            {
                case 1: //EEE
                case 2: //EEE
                    workingList.Add(81);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(16);
                    break;
                case 3: //Port Speed
                case 4: //Port Speed
                case 5: //Port Speed
                case 13: //Port Speed
                    workingList.Add(81);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(0);
                    break;
                case 6: //Port Status
                case 7: //Port Status
                    workingList.Add(81);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(9);
                    break;
                case 8: //Port Status - Cu Port link
                case 9:
                case 10:
                case 11:
                    workingList.Add(81);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(4);
                    break;
                case 17: //ATU6097: EgressMode
                    workingList.Add(83);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(4);
                    break;
                case 18: //ATU6097: Learning
                    workingList.Add(83);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(6);
                    break;
                case 19: //ATU6097: Learning Limit
                    workingList.Add(83);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(8);
                    break;
                case 33: //802.1Q:Frame Mode
                case 34: //802.1Q:Frame Mode
                case 35: //802.1Q:Frame Mode
                    workingList.Add(83);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(7);
                    break;
                case 36: //802.1Q:Vlan
                case 37:
                case 38:
                    workingList.Add(83);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(8);
                    break;
                case 39://802.1Q: Initial Priority
                    workingList.Add(83);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(4);
                    break;
                case 49: //EEE
                case 50: //EEE
                    workingList.Add(81);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(16);
                    break;
                case 51://Duplex
                case 52://Duplex
                    workingList.Add(81);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(0);
                    break;
                case 53://Speed
                    workingList.Add(81);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(0);
                    break;
                case 54://Port Status
                case 55://Port Status
                    workingList.Add(81);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(9);
                    break;
                case 56: //Port Status - Cu Port link
                case 57:
                case 58:
                case 59:
                    workingList.Add(81);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(4);
                    break;
                // Selectors 128 and 129 write back registers 9 and 10 of group 83, the same ones
                // their reads use.
                case 128:
                    workingList.Add(83);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(9);
                    break;
                case 129:
                    workingList.Add(83);
                    workingList.Add((byte)Slot);
                    workingList.Add((byte)Port);
                    workingList.Add(10);
                    break;
                // Selector 12 builds no request here and changes no bits in the second switch.
                case 12: //SFP Compatibility
                case 14://EEE
                case 15://EEE
                case 16://EEE
                case 20: //ATU6097: EgressMode
                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                case 40: //802.1Q: Initial Priority
                case 41:
                case 42:
                case 43:
                case 44:
                case 45:
                case 46:
                case 47:
                case 48:
                    break;
            }
            // Saves the request header before the exchange replaces the list contents with the
            // reply, because the write packet is built from this header.
            var ret = workingList.ToArray();

            Con.ExchangePacket(workingList);

            // Current register word, high byte first, used as the base so other bits in the
            // register stay as they were.
            int _num = (workingList[1] << 8) | workingList[2];

            // Each case casts o to the type its reader returns: bool for flags, int for 33, 35,
            // 128 and 129, and the matching enum for 5, 13, 17, 36, 39 and 53. A value of any
            // other type makes the cast throw before the write packet is sent.
            switch (DataOffset)
            {
                case 1: //EEE
                    // Every boolean selector follows this pattern: OR sets the one bit, and AND
                    // with its complement clears it, leaving all other bits unchanged. Example:
                    // false on word 0x0061 gives 0x0021.
                    if ((bool)o)
                        _num |= 0x00040;
                    else
                        _num &= ~0x00040;
                    break;
                case 2: //EEE
                    if ((bool)o)
                        _num |= 0x00020;
                    else
                        _num &= ~0x00020;
                    break;
                case 3: //Port Speed
                    // Example: true on word 0x0140 gives 0x1140.
                    if ((bool)o)
                        _num |= 0x01000;
                    else
                        _num &= ~0x01000;
                    break;
                case 4: //Port Speed
                    if ((bool)o)
                        _num |= 0x00800;
                    else
                        _num &= ~0x00800;
                    break;
                case 5: //Port Speed
                    // s holds the speed code, 2 = 1000, 1 = 100, 0 = 10. Bit 1 of s goes to
                    // register bit 6, bit 0 to bit 13, and duplex to bit 8, matching the read
                    // decoding.
                    int s = 0;
                    bool dx = false;
                    // A value not named below leaves dx false and s at 0, which writes the same
                    // bits as Speed10Hdx.
                    switch ((PortSpeed1000T)o)
                    {
                        case PortSpeed1000T.Speed1000Hdx:
                        case PortSpeed1000T.Speed100Hdx:
                        case PortSpeed1000T.Speed10Hdx:
                            dx = false;
                            break;
                        case PortSpeed1000T.Speed1000Fdx:
                        case PortSpeed1000T.Speed100Fdx:
                        case PortSpeed1000T.Speed10Fdx:
                            dx = true;
                            break;
                    }

                    switch ((PortSpeed1000T)o)
                    {
                        case PortSpeed1000T.Speed1000Hdx:
                        case PortSpeed1000T.Speed1000Fdx:
                            s = 0x2;
                            break;
                        case PortSpeed1000T.Speed100Hdx:
                        case PortSpeed1000T.Speed100Fdx:
                            s = 0x1;
                            break;
                        case PortSpeed1000T.Speed10Hdx:
                        case PortSpeed1000T.Speed10Fdx:
                            s = 0x0;
                            break;
                    }

                    // All three bits are set first, so each subtraction below clears a bit that is
                    // known to be set. Example: Speed100Hdx (s = 1, half) ends with bit 13 set and
                    // bits 6 and 8 clear.
                    _num |= 0x00100;
                    _num |= 0x00040;
                    _num |= 0x02000;

                    // Example: Speed1000Fdx (s = 2, full) on a word of 0 becomes 0x2140 after the
                    // ORs. Only bit 13 is then removed, giving 0x0140.
                    if (!dx)
                        _num -= 0x0100;
                    if ((s & 0x02) == 0)
                        _num -= 0x0040;
                    if ((s & 0x01) == 0)
                        _num -= 0x2000;
                    break;
                case 6: //Port Status
                    // Selectors 6 and 7 write bits 9 and 8 of register 9, matching the masks their
                    // reads use.
                    if ((bool)o)
                        _num |= 0x00200;
                    else
                        _num &= ~0x00200;
                    break;
                case 7: //Port Status
                    if ((bool)o)
                        _num |= 0x00100;
                    else
                        _num &= ~0x00100;
                    break;
                case 8: //Port Status - Cu Port link
                    // Selectors 8 to 11 write bits 8 down to 5 of register 4, one bit each.
                    if ((bool)o)
                        _num |= 0x00100;
                    else
                        _num &= ~0x00100;
                    break;
                case 9:
                    if ((bool)o)
                        _num |= 0x00080;
                    else
                        _num &= ~0x00080;
                    break;
                case 10:
                    if ((bool)o)
                        _num |= 0x00040;
                    else
                        _num &= ~0x00040;
                    break;
                case 11:
                    if ((bool)o)
                        _num |= 0x00020;
                    else
                        _num &= ~0x00020;
                    break;
                case 13: //Port Speed
                    // Same bit layout as case 5, using the PortSpeed100Tx order decoded by the
                    // reader: 0/1 are 100 full/half, 2/3 are 10 full/half.
                    int v100 = (int)(PortSpeed100Tx)o;
                    s = (v100 < 2) ? 0x1 : 0x0;
                    dx = (v100 & 0x01) == 0;
                    // Clears bits 13, 8 and 6 together (0x2140) before setting them. Bit 6 is
                    // never set again in this case, so this selector only writes codes 0 and 1.
                    _num &= ~0x02140;
                    if (dx)
                        _num |= 0x0100;
                    if ((s & 0x01) != 0)
                        _num |= 0x2000;
                    break;
                case 17: //ATU6097: EgressMode
                    var emode = (PortAtu6097EgressMode)o;
                    int eNum = 0;
                    // A value outside the four named modes leaves eNum at 0, the code for
                    // NoUnknownDa.
                    switch (emode)
                    {
                        case PortAtu6097EgressMode.NoUnknownDa:
                            eNum = 0; //00
                            break;
                        case PortAtu6097EgressMode.NoMulticastDa:
                            eNum = 1; //01
                            break;
                        case PortAtu6097EgressMode.NoUnicastDa:
                            eNum = 2; //10
                            break;
                        case PortAtu6097EgressMode.All:
                            eNum = 3; //11
                            break;
                    }
                    // Clears bits 3:2 before OR-ing in the new 2-bit code; without the clear, old
                    // set bits would survive.
                    _num &= ~0x0000C;
                    // Example: All (3) on word 0x0001 gives 0x000D.
                    _num |= (eNum & 0x3) << 2;
                    break;
                case 18: //ATU6097: Learning
                    if ((bool)o)
                        _num |= 0x00800;
                    else
                        _num &= ~0x00800;
                    break;
                case 19: //ATU6097: Learning Limit
                    if ((bool)o)
                        _num |= 0x00080;
                    else
                        _num &= ~0x00080;
                    break;
                case 33: //802.1Q:Frame Mode
                    // The cast needs a boxed int; a boxed long or another numeric type throws
                    // here.
                    int fInt = (int)o;
                    // Clears bits 15:13, then inserts the low 3 bits of the value; higher bits of
                    // the input are dropped.
                    _num &= ~0xE000;
                    // Example: 5 gives 0xA000 in bits 15:13, while 9 is masked to 1 and gives
                    // 0x2000.
                    _num |= ((fInt & 0x07) << 13);
                    break;
                case 34: //802.1Q:Frame Mode
                    if ((bool)o)
                        _num |= 0x01000;
                    else
                        _num &= ~0x01000;
                    break;
                case 35: //802.1Q:Frame Mode
                    int DefaultVid = ((int)o);
                    // Only the low 12 bits are written, so 4096 is written as 0.
                    _num &= ~0x0FFF;
                    // Example: 100 on word 0x1FFF keeps bit 12 and gives 0x1064.
                    _num |= (DefaultVid & 0x0FFF);
                    break;
                case 36: //802.1Q:Vlan
                    var vmode = (PortVlan6097Mode)o;
                    int vNum = 0;
                    // Values that match none of the four modes leave vNum at 0, the Disabled code.
                    switch (vmode)
                    {
                        case PortVlan6097Mode.Disabled:
                            vNum = 0; //00
                            break;
                        case PortVlan6097Mode.Fallback:
                            vNum = 1; //01
                            break;
                        case PortVlan6097Mode.Check:
                            vNum = 2; //10
                            break;
                        case PortVlan6097Mode.Secure:
                            vNum = 3; //11
                            break;
                    }
                    // Clears bits 11:10 before inserting the mode code.
                    _num &= ~0x00C00;
                    // Example: Secure (3) on word 0x0480 gives 0x0C80, keeping bit 7, which
                    // belongs to selector 19.
                    _num |= (vNum & 0x3) << 10;
                    break;
                case 37:
                    if ((bool)o)
                        _num |= 0x00200;
                    else
                        _num &= ~0x00200;
                    break;
                case 38:
                    if ((bool)o)
                        _num |= 0x00100;
                    else
                        _num &= ~0x00100;
                    break;
                case 39: //802.1Q: Initial Priority
                    var pmode = (PortInitialPriority)o;
                    int pNum = 0;
                    // Values that match none of the five modes leave pNum at 0, the PortDefaults
                    // code.
                    switch (pmode)
                    {
                        case PortInitialPriority.PortDefaults:
                            pNum = 0; //000
                            break;
                        case PortInitialPriority.TagOnly:
                            pNum = 1; //001
                            break;
                        case PortInitialPriority.IPOnly:
                            pNum = 2; //010
                            break;
                        case PortInitialPriority.Both_Mix:
                            pNum = 3; //011
                            break;
                        case PortInitialPriority.Both_Tag:
                            // Both_Tag is 7, so bit 6 is set only for this mode; the reader
                            // depends on this to tell it from Both_Mix (3).
                            pNum = 7; //111
                            break;
                    }
                    // Clears the 3-bit field at bits 6:4 before inserting the code.
                    _num &= ~0x00070;
                    // Example: Both_Tag on word 0x000C gives 0x007C, leaving bits 3:2 of selector
                    // 17 intact.
                    _num |= (pNum & 0x7) << 4;
                    break;
                case 49: //EEE
                    // Selectors 49 to 59 write the same bits as 1 to 11, with 53 matching 5.
                    if ((bool)o)
                        _num |= 0x00040;
                    else
                        _num &= ~0x00040;
                    break;
                case 50: //EEE
                    if ((bool)o)
                        _num |= 0x00020;
                    else
                        _num &= ~0x00020;
                    break;
                case 51:
                    if ((bool)o)
                        _num |= 0x01000;
                    else
                        _num &= ~0x01000;
                    break;
                case 52:
                    if ((bool)o)
                        _num |= 0x00800;
                    else
                        _num &= ~0x00800;
                    break;
                case 53:
                    // Reuses s declared in case 5, which C# allows because switch sections share
                    // one scope; the encoding is the same as case 5.
                    s = 0;
                    bool iDx = false;
                    switch ((PortSpeed1000T)o)
                    {
                        case PortSpeed1000T.Speed1000Hdx:
                        case PortSpeed1000T.Speed100Hdx:
                        case PortSpeed1000T.Speed10Hdx:
                            iDx = false;
                            break;
                        case PortSpeed1000T.Speed1000Fdx:
                        case PortSpeed1000T.Speed100Fdx:
                        case PortSpeed1000T.Speed10Fdx:
                            iDx = true;
                            break;
                    }

                    switch ((PortSpeed1000T)o)
                    {
                        case PortSpeed1000T.Speed1000Hdx:
                        case PortSpeed1000T.Speed1000Fdx:
                            s = 0x2;
                            break;
                        case PortSpeed1000T.Speed100Hdx:
                        case PortSpeed1000T.Speed100Fdx:
                            s = 0x1;
                            break;
                        case PortSpeed1000T.Speed10Hdx:
                        case PortSpeed1000T.Speed10Fdx:
                            s = 0x0;
                            break;
                    }
                    // Example: Speed100Fdx (s = 1, full) on a word of 0 keeps bits 8 and 13,
                    // removes bit 6 and gives 0x2100.
                    _num |= 0x00100;
                    _num |= 0x00040;
                    _num |= 0x02000;

                    if (!iDx)
                        _num -= 0x0100;
                    if ((s & 0x02) == 0)
                        _num -= 0x0040;
                    if ((s & 0x01) == 0)
                        _num -= 0x2000;
                    break;
                case 54://Port Status
                    if ((bool)o)
                        _num |= 0x00200;
                    else
                        _num &= ~0x00200;
                    break;
                case 55://Port Status
                    if ((bool)o)
                        _num |= 0x00100;
                    else
                        _num &= ~0x00100;
                    break;
                case 56: //Port Status - Cu Port link
                    if ((bool)o)
                        _num |= 0x00100;
                    else
                        _num &= ~0x00100;
                    break;
                case 57:
                    if ((bool)o)
                        _num |= 0x00080;
                    else
                        _num &= ~0x00080;
                    break;
                case 58:
                    if ((bool)o)
                        _num |= 0x00040;
                    else
                        _num &= ~0x00040;
                    break;
                case 59:
                    if ((bool)o)
                        _num |= 0x00020;
                    else
                        _num &= ~0x00020;
                    break;
                case 128:
                    int mLen = ((int)o);
                    mLen = mLen & 0x7F;
                    // Keeps bits 15:7 and replaces bits 6:0 with the length masked to 0..127.
                    _num &= 0xFF80;
                    _num |= mLen;
                    break;
                case 129:
                    int DefVid = ((int)o);
                    DefVid &= 0x0FFF;
                    // Keeps bits 15:12 and replaces the 12-bit field.
                    _num &= 0xF000;
                    _num |= DefVid;
                    break;
                case 12: //SFP Compatibility
                case 14://EEE
                case 15://EEE
                case 16://EEE
                case 20: //ATU6097: EgressMode
                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                case 40: //802.1Q: Initial Priority
                case 41:
                case 42:
                case 43:
                case 44:
                case 45:
                case 46:
                case 47:
                case 48:
                    break;
            }
            // Rebuilds the packet from the saved header, not from the reply.
            workingList.Clear();
            workingList.AddRange(ret);
            // The write command is one less than the read command (81 becomes 80, 83 becomes 82).
            // The new word is appended high byte first, making a 6-byte packet.
            workingList[0]--;
            // Example: header [81, 1, 2, 0] and word 0x2100 give the write packet [80, 1, 2, 0,
            // 0x21, 0x00].
            workingList.Add((byte)((_num >> 8) & 0xFF));
            workingList.Add((byte)((_num) & 0xFF));
            // The reply to the write stays in workingList and is not examined here.
            Con.ExchangePacket(workingList);
        }
    }
}
