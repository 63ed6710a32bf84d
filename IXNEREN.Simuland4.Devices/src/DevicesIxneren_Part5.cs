/*
 * Reads and writes device settings either as short byte packets or as SNMP values; each class
 * overrides ReadObject or WriteObject of PgmProtocol, and constructor arguments choose the field
 * handled. A packet read puts a command byte, and sometimes a slot or field number, into a list
 * and passes it to Con.ExchangePacket. The reply is then read back from that same list, usually
 * from index 1. The slot classes for 232Mini and Bb first read all three slot bytes, patch one and
 * load all three back, while the Eipi, Eva and feature classes send only the field being written.
 * The SNMP classes build an OID from their id and convert the result to a string, int, byte array
 * or enum.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DeviceGenerator;

namespace IXNEREN.Simuland4.Devices {
// *13.09.2016: PG-Basic
public class PgmBasicProduct: PgmProtocol {
// *13.09.2016: PG-Basic


    protected override object ReadObject() {
      // The request is only the read-code byte; ExchangePacket must fill the list with the reply,
      // since it is decoded right after.
      List<byte> b = new List<byte>();
      b.Add((byte)0x11);     // Read code
      Con.ExchangePacket(b); // communicate
      // Offset 1 makes GetProduct start decoding after the first reply byte.
      return GetProduct(b, 1);
      }

    protected override void WriteObject(object o) {
      // A value that is not a ProductIxneren throws InvalidCastException before anything is sent.
      ProductIxneren p = (ProductIxneren)o;

      // These defaults are never transmitted, because every listed case sets all four values and
      // the default case returns.
      char c0 = '?';
      int c1 = 0, c2 = 0, c3 = 0;
      // Each product maps to a letter, a hardware byte, a main version and a main variant;
      // products sharing a letter differ only in the numbers, e.g. IngressAlegro, its rack-mount
      // and CSC forms are 'L' with variant 0, 5 and 6.
      switch(p) {
                case ProductIxneren.Aladin:
          c0 = 'V'; c1 = 1; c2 = 1; c3 = 1;
          break;
                case ProductIxneren.Aladin_Controler:
          c0 = 'S'; c1 = 2; c2 = 0; c3 = 3;
          break;
                case ProductIxneren.Alegro:
          c0 = 'R'; c1 = 0; c2 = 0; c3 = 0;
          break;
                case ProductIxneren.IngressAlegro:
          c0 = 'L'; c1 = 0; c2 = 0; c3 = 0;
          break;
                case ProductIxneren.IngressAlegroRackMount:
          c0 = 'L'; c1 = 0; c2 = 0; c3 = 5;
          break;
                case ProductIxneren.IngressAlegroCSC:
          c0 = 'L'; c1 = 0; c2 = 0; c3 = 6;
          break;
                case ProductIxneren.AlegroB:
          c0 = 'B'; c1 = 0; c2 = 0; c3 = 0;
          break;
                case ProductIxneren.Amber:
          c0 = 'G'; c1 = 2; c2 = 1; c3 = 4;
          break;
                case ProductIxneren.AmberBB:
          c0 = 'G'; c1 = 2; c2 = 1; c3 = 0;
          break;
                case ProductIxneren.Amethyst:
          c0 = 'G'; c1 = 0; c2 = 1; c3 = 4;
          break;
                case ProductIxneren.Akata:
          c0 = 'H'; c1 = 2; c2 = 1; c3 = 4;
          break;
                case ProductIxneren.Akata_BB:
          c0 = 'H'; c1 = 2; c2 = 1; c3 = 0;
          break;
                case ProductIxneren.Amazonite:
          c0 = 'H'; c1 = 2; c2 = 3; c3 = 0;
          break;
                case ProductIxneren.Ametrine:
          c0 = 'H'; c1 = 2; c2 = 1; c3 = 7;
          break;
                case ProductIxneren.Apatit:
          c0 = 'H'; c1 = 0; c2 = 1; c3 = 4;
          break;
                case ProductIxneren.Akata_Controler:
          c0 = 'H'; c1 = 2; c2 = 0; c3 = 1;
          break;
                case ProductIxneren.Akata_Controler_Atex:
          c0 = 'H'; c1 = 0; c2 = 1; c3 = 8;
          break;
                case ProductIxneren.Hematite_Premium:
          c0 = 'H'; c1 = 0xec; c2 = 1; c3 = 8;
          break;
                case ProductIxneren.LCD:
          c0 = 'H'; c1 = 4; c2 = 0; c3 = 0;
          break;
                case ProductIxneren.Tablet10:
          c0 = 'H'; c1 = 5; c2 = 0; c3 = 0;
          break;
                case ProductIxneren.Tablet15:
          c0 = 'H'; c1 = 6; c2 = 0; c3 = 0;
          break;
                case ProductIxneren.Bera:
          c0 = 'M'; c1 = 2; c2 = 1; c3 = 4;
          break;
                case ProductIxneren.Bera_BB:
          c0 = 'M'; c1 = 2; c2 = 1; c3 = 0;
          break;
                case ProductIxneren.Berryl:
          c0 = 'N'; c1 = 2; c2 = 1; c3 = 4;
          break;
                case ProductIxneren.Berryl_Controler:
          c0 = 'N'; c1 = 2; c2 = 0; c3 = 1;
          break;
                case ProductIxneren.Berryl_BB:
          c0 = 'N'; c1 = 2; c2 = 1; c3 = 0;
          break;
                case ProductIxneren.LCD_BerylBB:
          c0 = 'N'; c1 = 4; c2 = 0; c3 = 0;
          break;
                case ProductIxneren.Tablet10_BerylBB:
          c0 = 'N'; c1 = 5; c2 = 0; c3 = 0;
          break;
                case ProductIxneren.Tablet15_BerylBB:
          c0 = 'N'; c1 = 6; c2 = 0; c3 = 0;
          break;
                // A product not listed here makes the write a no-op; no packet reaches the device.
                default:
          return;
                }

      List<byte> b = new List<byte>();
      b.Add((byte)0x10);                 // Write code
      b.Add((byte)c0);                   // 1: product name
      // The hardware value is sent as a whole byte, so 0xec for Hematite_Premium goes out
      // unchanged.
      b.Add((byte)c1);                   // 2: hardware           // 24.09.2016: falsche Reihenfolge: 3 MSB: Main-,  5 LSB: Motherboard-Version  // 03.09.2019: Umstellung HW auf 2
      // Version goes in the high nibble and the variant, masked to 4 bits, in the low nibble;
      // Amber (1, 4) gives 0x14, Akata_Controler_Atex (1, 8) gives 0x18.
      b.Add((byte)((c2 << 4) | (c3 & 15)));  // 3: 2 main version, 4 main variant  // 19.11.2018: falsche Reihenfolge: LSB: 4 main version, MSB 4: main variant
      // The reply of the write is not examined.
      Con.ExchangePacket(b);             // communicate
      }
}

// *13.09.2016: PG-Basic
public class PgmBasicProductDetail: PgmProtocol {
// *13.09.2016: PG-Basic


    protected override object ReadObject() {
      // Sends the same read code as the product reader, but hands the whole reply to
      // ProductDetailIxneren instead of GetProduct.
      List<byte> b = new List<byte>();
      b.Add((byte)0x11);     // Read code
      Con.ExchangePacket(b); // communicate
      // The reply is copied to an array, and offset 1 skips its first byte as in the product
      // reader.
      return new ProductDetailIxneren(b.ToArray(), 1);
      }
}

// *13.09.2016: PG-Basic
public class PgmBasicRevision: PgmProtocol {
// *13.09.2016: PG-Basic


    protected override object ReadObject() {
      List<byte> b = new List<byte> { 0x03 };      // READ_REVISION
      Con.ExchangePacket(b);                       // communicate
      // Reply byte 2 is the main version; byte 1 is not used here.
      int ma = b[2];                               // Main version
      // Bytes 3 to 6 form a big-endian 32-bit value; when byte 3 has its top bit set the shift
      // wraps into a negative int, e.g. FF FF FF FD gives -3.
      int min = (b[3] << 24) + (b[4] << 16) + (b[5] << 8) + b[6];   // Minor (can be negative)
      int? rev = null;
      // The revision is optional: it is read only when the reply holds at least 12 bytes, from
      // bytes 8 to 11 (byte 7 is skipped).
      if(b?.Count >= 12) {
        int r = (b[8] << 24) + (b[9] << 16) + (b[10] << 8) + b[11];
        // A revision of zero or below is treated as missing.
        if(r>0) rev = r;
        }
      // A negative minor marks a release candidate, shown positive with an "rc" suffix: main 4,
      // minor -3, revision 12 gives "4.12.3.rc", and without a revision "4.3.rc".
      if(min<0) {                                  // Minor < 0 ?
        if(rev!=null)
          return String.Format("{0}.{1}.{2}.{3}", ma, rev, -min, "rc");
        else
          return String.Format("{0}.{1}.{2}", ma, -min, "rc");
        }

      // With a revision the revision comes before the minor: main 4, revision 12, minor 7 gives
      // "4.12.7".
      if(rev!=null)
        return String.Format("{0}.{1}.{2}", ma, rev, min);
      // Without a revision: main 4, minor 7 gives "4.7".
      return String.Format("{0}.{1}", ma, min);    // normal version
      }
}

// *13.09.2016: PG-Basic
public class PgmBasicSerial: PgmProtocol {
// *13.09.2016: PG-Basic


    protected override object ReadObject() {
      List<byte> b = new List<byte> { 0x13 };      // READ_SERIAL
      Con.ExchangePacket(b);                       // communicate
      // The serial is decoded by GetSerial from reply index 1 onward.
      return GetSerial(b, 1);                      // 7 bytes
      }

    protected override void WriteObject(object o) {
      int[] b = new int[7];                        // 7 bytes serial code
      // The string needs at least 14 decimal characters; a shorter one makes Substring throw
      // ArgumentOutOfRangeException, and characters after the 14th are ignored.
      string s = (string)o;                        // 2 digits per byte

                                                   // put digits into bytes
      for(int ix = 0; ix<b.Length; ix++) {
        // Each pair of characters is parsed as one decimal number; non-numeric text makes
        // Int32.Parse throw FormatException.
        int ti = Int32.Parse(s.Substring(ix*2, 2));// 2 digits
        int hi = ti/10;
        int lo = ti%10;
        // Packs the two digits as BCD, tens in the high nibble: "42" gives hi 4, lo 2 and byte
        // 0x42.
        b[ix] = ((hi<<4) | (lo & 15));             // into bytes
        }

      // The packet is the write code followed by the seven packed bytes, eight bytes in all.
      List<byte> c = new List<byte>();
      c.Add((byte)0x12);                           // WRITE_SERIAL

      for(int ix = 0; ix<b.Length; ix++)
        c.Add((byte)b[ix]);                        // add data

      Con.ExchangePacket(c);                       // communicate
      }
}

// === *13.09.2016: Basic functions for all devices
public class PgmBasicSnmp: PgmProtocol {
// === *13.09.2016: Basic functions for all devices


    protected override object ReadObject() {
      StringBuilder sb = new StringBuilder();

      List<byte> b = new List<byte>();
      // The request is a general SNMP read command with the status sub-code as its second byte.
      b.Add((byte)0x35);           // SNMP_GENERAL_READ := 0x35;
      b.Add((byte)0x01);           // SGR_SNMP_STATUS   := 0x01;
      Con.ExchangePacket(b);       // communicate

      // A non-zero first reply byte is taken as failure and reported as status 0; otherwise byte 1
      // is the status.
      if(b[0]!=0) return 0;
      return(int)b[1];
      }
}

// *13.09.2016: Basic functions for all devices
public class PgmBasicVersion: PgmProtocol {
// *13.09.2016: Basic functions for all devices


    protected override object ReadObject() {
      List<byte> b = new List<byte> { 0x03 };      // READ_REVISION
      Con.ExchangePacket(b);                       // communicate
      // Uses the same revision request as PgmBasicRevision but returns only the main version byte,
      // as an int.
      return((int)b[2]);                           // Main version only
      }
}

// *21.09.2016: format from char->int
public class PgmLicence: PgmProtocol {
// *21.09.2016: format from char->int

    protected int DataOffset;


    /// <summary>
    /// d picks the licence field read over SNMP; any value other than 1 to 4 makes ReadObject
    /// return null.
    /// </summary>
    public PgmLicence(int d)                       // 1=status 2=counter 3=date 4=owner
    {
      DataOffset = d;
      }

    protected override object ReadObject() {
      int of = DataOffset;

      if(of==1) {
        // The status is fetched with an int default, then parsed via its string form.
        object ret = Con.SnmpGetIxneren($"1.8.200.1.0", 1);
        // Values 0 to 3 map to the four statuses; any other number leaves the switch, matches none
        // of the later checks because of is 1, and ends in null.
        switch(int.Parse(ret.ToString())) {
                        case 0: return LicenceStatus.Full;
                        case 1: return LicenceStatus.Trial;
                        case 2: return LicenceStatus.Expired;
                        case 3: return LicenceStatus.None;
                        }
        }
      if(of==2) {
        object ret = Con.SnmpGetIxneren($"1.8.200.2.0", 1);
        // The counter is returned as a parsed int; a non-numeric result makes int.Parse throw
        // FormatException.
        return int.Parse(ret.ToString());
        }
      if(of==3) {
        object ret = Con.SnmpGetIxneren($"1.8.200.3.0", 1);
        // The date field is also returned as a plain int, parsed the same way.
        return int.Parse(ret.ToString());
        }
      if(of==4) {
        object ret = Con.SnmpGetIxneren($"1.8.200.10.0", "");
        // The owner is read with a string default and all NUL characters are removed, so a
        // zero-padded name comes back without its padding.
        return ret.ToString().Replace("\0", "");
        }
      return null;
      }

    protected override void WriteObject(object o) {
      int of = DataOffset;
      // Only field 4 is written; for the other fields the call returns without contacting the
      // device.
      if(of!=4) return;

      string so = (string)o;
      Con.SnmpSetIxneren($"1.8.200.3.0", so);
      }
}

// *13.09.2016: Basic functions for all devices
//  *10.01.2010: PG-Basic!
public class SnmpBasic: PgmProtocol {
// *13.09.2016: Basic functions for all devices
//  *10.01.2010: PG-Basic!

    protected int Id;


    public SnmpBasic(int id) { Id = id; }

    protected override object ReadObject() {
      // Each group of ids passes a default of the type its result is then cast to; a result of
      // another type makes the cast throw InvalidCastException.
      int i = 0;
      string s = "";
      byte[] b = new byte[0];

      switch(Id) {
                case 1:                                    // Revision     String
                case 2:                                    // SerNo        String
                case 4:                                    // Check        String
          s = (string)Con.SnmpGetIxneren($"1.1.{Id}.0", s);
          // Ids 1, 2 and 4 are returned as strings.
          return s;

                case 3:                                    // HardVer      int
                case 30:                                   // EthernetSpd  int
                case 31:                                   // EthernetDpl  int
          i = (int)Con.SnmpGetIxneren($"1.1.{Id}.0", i);
          // Ids 3, 30 and 31 are returned as ints.
          return i;

                case 6:                                    // Bin          byte[]
          b = (byte[])Con.SnmpGetIxneren($"1.1.{Id}.0", b);
          // Id 6 is returned as a raw byte array.
          return b;

                default:
          // Any other id yields null without an SNMP request.
          return null;
                }
      }

    protected override void WriteObject(object o) {
      // The cast comes before the switch, so a non-string value throws even for ids that are then
      // ignored.
      string s = (string)o;
      switch(Id) {
                case 4:                                      // Check        String
          // Only Id 4 is writable. It is sent through SnmpSet, not SnmpSetIxneren as used
          // elsewhere. Other Ids are ignored.
          Con.SnmpSet($"1.1.{Id}.0", s);
          break;
                }
      }
}

// *13.09.2016: Basic functions for all devices
//  *10.01.2010: PG-Basic!
public class SnmpBasicHardware: PgmProtocol {
// *13.09.2016: Basic functions for all devices
//  *10.01.2010: PG-Basic!

    protected int Id;


    /// <summary>
    /// The id becomes the fourth OID part, "1.1.10.{Id}.0", so id 3 reads "1.1.10.3.0".
    /// </summary>
    public SnmpBasicHardware(int id) { Id = id; }

    protected override object ReadObject() {
      int i = 0;
      string s = "";
      byte[] b = new byte[0];

      switch(Id) {
                case 1:                                    // Man
                case 2:                                    // Prod
          // Ids 1 and 2 are read as strings, id 3 as an int, and other ids return null without a
          // request.
          s = (string)Con.SnmpGetIxneren($"1.1.10.{Id}.0", s);
          return s;

                case 3:                                    // Rev
          i = (int)Con.SnmpGetIxneren($"1.1.10.{Id}.0", i);
          return i;

                default:
          return null;
                }
      }

    /// <summary>
    /// Writes are accepted and ignored; these hardware values are read-only here.
    /// </summary>
    protected override void WriteObject(object o) { }
}
// *13.09.2016: Basic functions for all devices


public class PgmBus232Mini: PgmProtocol {
// *13.09.2016: Basic functions for all devices


    protected int SlotOffset;
    protected int DataOffset;


    /// <summary>
    /// slot is sent as the second byte of both the read and the load command; d selects the field
    /// (0 mode, 1 speed, 2 protocol).
    /// </summary>
    public PgmBus232Mini(int slot, int d) {
      SlotOffset = slot;
      DataOffset = d;
      }

    protected override object ReadObject() {
      List<byte> b = new List<byte>();
      b.Add((byte)0x45);                           // READ_SLOTA
      b.Add((byte)SlotOffset);                     // SB_INFO_AXX
      // Reply bytes 1 to 3 hold mode, speed index and protocol of the slot.
      Con.ExchangePacket(b);                       // communicate

      switch(DataOffset) {
                case 0:                                    // Mode
          // Mode code 2 is Rs232 and 7 is Peridect232; any other code is also reported as Rs232.
          switch(b[1]) {
                            case 2: return BusModeLan232MiniV26.Rs232;
                            case 7: return BusModeLan232MiniV26.Peridect232;
                            default: return BusModeLan232MiniV26.Rs232;
                            }
                case 1:                                    // Speed
          // Speed indexes 0 to 6 run from 1200 to 57600 baud; an index outside that range is
          // reported as 9600.
          switch((int)b[2]) {
                            case 0: return BusSpeed57k6.Baud1200;
                            case 1: return BusSpeed57k6.Baud2400;
                            case 2: return BusSpeed57k6.Baud4800;
                            case 3: return BusSpeed57k6.Baud9600;
                            case 4: return BusSpeed57k6.Baud19200;
                            case 5: return BusSpeed57k6.Baud38400;
                            case 6: return BusSpeed57k6.Baud57600;
                            default: return BusSpeed57k6.Baud9600;
                            }
                case 2:                                    // Protocol
          return(int)b[3];

                default:
          // A DataOffset other than 0 to 2 still performs the read but returns null.
          return null;
                }
      }

    /// <summary>
    /// Writes are read-modify-write: the current three slot bytes are fetched first so that the
    /// load sends the two untouched fields back unchanged; skipping the read would overwrite them.
    /// </summary>
    protected override void WriteObject(object o) {
      List<byte> b = new List<byte>();
      b.Add((byte)0x45);                           // READ_SLOTA
      b.Add((byte)SlotOffset);                     // SB_INFO_AXX
      Con.ExchangePacket(b);                       // communicate

      switch(DataOffset) {
                case 0:                                    // Mode
          // The mode byte is zeroed first, so a mode value not listed below is sent as 0.
          b[1] =(byte)0;
          switch((BusModeLan232MiniV26)o) {
                            case BusModeLan232MiniV26.Rs232: b[1] = (byte)2; break;
                            case BusModeLan232MiniV26.Peridect232: b[1] = (byte)7; break;
                            }
          break;

                case 1:                                    // Speed
          // A speed value not listed leaves byte 2 as it was read, so the speed stays unchanged.
          switch((BusSpeed57k6)o) {
                            case BusSpeed57k6.Baud1200: b[2] = (byte)0; break;
                            case BusSpeed57k6.Baud2400: b[2] = (byte)1; break;
                            case BusSpeed57k6.Baud4800: b[2] = (byte)2; break;
                            case BusSpeed57k6.Baud9600: b[2] = (byte)3; break;
                            case BusSpeed57k6.Baud19200: b[2] = (byte)4; break;
                            case BusSpeed57k6.Baud38400: b[2] = (byte)5; break;
                            case BusSpeed57k6.Baud57600: b[2] = (byte)6; break;
                            }
          break;

                case 2:                                    // Protocol
          int i = (int)o;
          // Only the low 8 bits of the protocol are kept; 300 would be sent as 44.
          b[3] = (byte)i;
          break;

                default:
          // An unknown DataOffset returns after the read, without loading anything.
          return;
                }

      // The load packet is the load code, the slot and reply bytes 1 to 3, five bytes in all.
      List<byte> a = new List<byte>();
      a.Add((byte)0x44);                    // LOAD_SLOTA
      a.Add((byte)SlotOffset);              // SB_INFO_AXX
      for(int ix =0; ix<3; ix++)
        a.Add(b[1+ix]);

      Con.ExchangePacket(a);                // communicate
      }
}

/// <summary>
/// Handles a bus slot in the same read-modify-write manner as PgmBus232Mini, with a different set
/// of mode codes.
/// </summary>
public class PgmBusBb: PgmProtocol {
// *13.09.2016: Basic functions for all devices


    protected int SlotOffset;
    protected int DataOffset;


    public PgmBusBb(int slot, int d) {
      SlotOffset = slot;
      DataOffset = d;
      }

    protected override object ReadObject() {
      List<byte> b = new List<byte>();
      b.Add((byte)0x45);                           // READ_SLOTA
      b.Add((byte)SlotOffset);                     // SB_INFO_AXX
      Con.ExchangePacket(b);                       // communicate

      switch(DataOffset) {
                case 0:                                    // Mode
          // Mode codes 0x00, 0x03, 0x04, 0x05, 0x08 and 0x40 map to the six modes; any other code
          // is reported as Rs485.
          switch((int)b[1]) {
                            case 0x00: return BusModeSwitchEV22.Rs485;
                            case 0x03: return BusModeSwitchEV22.Galaxy;
                            case 0x04: return BusModeSwitchEV22.Dominus;
                            case 0x05: return BusModeSwitchEV22.Peridect;
                            case 0x08: return BusModeSwitchEV22.Cias;
                            case 0x40: return BusModeSwitchEV22.Expc;
                            default: return BusModeSwitchEV22.Rs485;
                            }
                case 1:                                    // Speed
          // Same speed index table as the other slot classes; out-of-range indexes read as 9600.
          switch((int)b[2]) {
                            case 0: return BusSpeed57k6.Baud1200;
                            case 1: return BusSpeed57k6.Baud2400;
                            case 2: return BusSpeed57k6.Baud4800;
                            case 3: return BusSpeed57k6.Baud9600;
                            case 4: return BusSpeed57k6.Baud19200;
                            case 5: return BusSpeed57k6.Baud38400;
                            case 6: return BusSpeed57k6.Baud57600;
                            default: return BusSpeed57k6.Baud9600;
                            }
                case 2:                                    // Protocol
          return(int)b[3];

                default:
          return null;
                }
      }

    protected override void WriteObject(object o) {
      List<byte> b = new List<byte>();
      b.Add((byte)0x45);                           // READ_SLOTA
      b.Add((byte)SlotOffset);                     // SB_INFO_AXX
      // The slot is read first so the load can send back the fields this write does not change.
      Con.ExchangePacket(b);                       // communicate

      switch(DataOffset) {
                case 0:                                    // Mode
          // The mode byte is zeroed first, so an unlisted mode is sent as 0x00, the code also used
          // for Rs485.
          b[1] =(byte)0;
          switch((BusModeSwitchEV22)o) {
                            case BusModeSwitchEV22.Rs485: b[1] = (byte)0x00; break;
                            case BusModeSwitchEV22.Galaxy: b[1] = (byte)0x03; break;
                            case BusModeSwitchEV22.Dominus: b[1] = (byte)0x04; break;
                            case BusModeSwitchEV22.Peridect: b[1] = (byte)0x05; break;
                            case BusModeSwitchEV22.Cias: b[1] = (byte)0x08; break;
                            case BusModeSwitchEV22.Expc: b[1] = (byte)0x40; break;
                            }
          break;

                case 1:                                    // Speed
          switch((BusSpeed57k6)o) {
                            case BusSpeed57k6.Baud1200: b[2] = (byte)0; break;
                            case BusSpeed57k6.Baud2400: b[2] = (byte)1; break;
                            case BusSpeed57k6.Baud4800: b[2] = (byte)2; break;
                            case BusSpeed57k6.Baud9600: b[2] = (byte)3; break;
                            case BusSpeed57k6.Baud19200: b[2] = (byte)4; break;
                            case BusSpeed57k6.Baud38400: b[2] = (byte)5; break;
                            case BusSpeed57k6.Baud57600: b[2] = (byte)6; break;
                            }
          break;

                case 2:                                    // Protocol
          int i = (int)o;
          // The protocol is truncated to its low 8 bits.
          b[3] = (byte)i;
          break;

                default:
          return;
                }

      // The load packet carries the load code, the slot and the three possibly patched bytes.
      List<byte> a = new List<byte>();
      a.Add((byte)0x44);                    // LOAD_SLOTA
      a.Add((byte)SlotOffset);              // SB_INFO_AXX
      for(int ix =0; ix<3; ix++)
        a.Add(b[1+ix]);

      Con.ExchangePacket(a);                // communicate
      }
}
// *13.09.2016: Basic functions for all devices


public class PgmBusEipi: PgmProtocol {
// *13.09.2016: Basic functions for all devices


    protected int DataOffset;


    /// <summary>
    /// d is both the field number sent to the device and the key for decoding the reply, so each
    /// instance handles one field.
    /// </summary>
    public PgmBusEipi(int d) {
      DataOffset = d;
      }

    protected override object ReadObject() {
      List<byte> b = new List<byte>();
      b.Add((byte)0x45);                           // READ_SLOTA
      b.Add((byte)DataOffset);                     // SB_INFO_AXX
      Con.ExchangePacket(b);                       // communicate

      switch(DataOffset) {
                case 1:                                    // Baud
          // An unknown speed index is returned as null here, not replaced by a default speed.
          switch((int)b[1]) {
                            case 0: return BusSpeed57k6.Baud1200;
                            case 1: return BusSpeed57k6.Baud2400;
                            case 2: return BusSpeed57k6.Baud4800;
                            case 3: return BusSpeed57k6.Baud9600;
                            case 4: return BusSpeed57k6.Baud19200;
                            case 5: return BusSpeed57k6.Baud38400;
                            case 6: return BusSpeed57k6.Baud57600;
                            default: return null;            // Undef
                            }
                case 2:                                    // Protocol
                case 3:                                    // Mode
          // Protocol and mode are single bytes.
          return(int)b[1];

                case 17:                                   // lr_m1_port
                case 18:                                   // lr_m2_port
          // Ports 17 and 18 are two bytes, high byte first: 0x1F 0x90 gives 8080.
          int i1 = (b[1]<<8)+b[2];
          return i1;

                case 33:                                   // lr_ms_line_used
          // Any non-zero byte reads as true.
          return(b[1]>0);

                case 34:                                   // lr_ms_num_tx
                case 35:                                   // lr_ms_num_rx
                case 36:                                   // lr_ms_mode
          return(int)b[1];

                case 37:                                   // lr_ms_board
                case 38:                                   // lr_ms_port
          // Board and port are two bytes, high byte first, like the port fields above.
          int i2 = (b[1]<<8)+b[2];
          return i2;

                case 39:                                   // lr_ms_service
                case 40:                                   // lr_ms_error
          return(b[1]>0);

                default:
          return null;
                }
      }

    /// <summary>
    /// There is no prior read: the packet holds only the command, the field number and this field's
    /// bytes, and an unknown DataOffset sends the two header bytes alone.
    /// </summary>
    protected override void WriteObject(object o) {
      List<byte> b = new List<byte>();
      b.Add((byte)0x44);                           // LOAD_SLOTA
      b.Add((byte)DataOffset);                     // SB_INFO_AXX

      switch(DataOffset) {
                case 1:                                    // Speed
          switch((BusSpeed57k6)o) {
                            case BusSpeed57k6.Baud1200: b.Add((byte)0); break;
                            case BusSpeed57k6.Baud2400: b.Add((byte)1); break;
                            case BusSpeed57k6.Baud4800: b.Add((byte)2); break;
                            // Baud9600 shares its label with default, so any speed value not
                            // listed is sent as index 3.
                            case BusSpeed57k6.Baud9600:
                            default: b.Add((byte)3); break;
                            case BusSpeed57k6.Baud19200: b.Add((byte)4); break;
                            case BusSpeed57k6.Baud38400: b.Add((byte)5); break;
                            case BusSpeed57k6.Baud57600: b.Add((byte)6); break;
                            }
          break;

                case 2:
                case 3:
          int i1 = (int)o;
          b.Add((byte)i1);
          break;

                case 17:
                case 18:
          int i2 = (int)o;
          // The port is split high byte first to match the read; values above 65535 lose their
          // upper bits, and 8080 is sent as 0x1F, 0x90.
          byte lsb2 = (byte)(i2 & 0xff);
          byte msb2 = (byte)(i2 >> 8);
          b.Add(msb2);
          b.Add(lsb2);
          break;

                case 33:
          // The value must be a bool; true is sent as 1 and false as 0.
          int i3 = (bool)o==true? 1:0;
          b.Add((byte)i3);
          break;

                case 34:
                case 35:
                case 36:
          int i4 = (int)o;
          b.Add((byte)i4);
          break;

                case 37:
                case 38:
          int i5 = (int)o;
          // Board and port are split into two bytes the same way as fields 17 and 18.
          byte lsb5 = (byte)(i5 & 0xff);
          byte msb5 = (byte)(i5 >> 8);
          b.Add(msb5);
          b.Add(lsb5);
          break;

                case 39:
                case 40:
          // The service and error flags are written as 1 or 0.
          int i6 = (bool)o==true? 1:0;
          b.Add((byte)i6);
          break;
                }

      Con.ExchangePacket(b);                       // communicate
      }
}

// *13.09.2016: Basic functions for all devices
  //  *18.01.2011: PG-Basic
internal class PgmBusEva: PgmProtocol {
// *13.09.2016: Basic functions for all devices
  //  *18.01.2011: PG-Basic

  protected int DataOffset;


  /// <summary>
  /// d selects the field and is sent as the second byte of both commands.
  /// </summary>
  public PgmBusEva(int d) {
    DataOffset = d;
    }

  protected override object ReadObject() {
    List<byte> b = new List<byte>();
    // This class reads with command 0x47 and loads with 0x46, not the 0x45 and 0x44 used by the
    // slot classes above.
    b.Add((byte)0x47);                           // READ_SLOTA
    b.Add((byte)DataOffset);                     // SB_INFO_AXX
    Con.ExchangePacket(b);                       // communicate

    switch(DataOffset) {
              case 0:                                    // Baud
        switch((int)b[1]) {
                          case 0: return BusSpeed57k6.Baud1200;
                          case 1: return BusSpeed57k6.Baud2400;
                          case 2: return BusSpeed57k6.Baud4800;
                          case 3: return BusSpeed57k6.Baud9600;
                          case 4: return BusSpeed57k6.Baud19200;
                          case 5: return BusSpeed57k6.Baud38400;
                          case 6: return BusSpeed57k6.Baud57600;
                          // An unknown speed index is reported as 57600 here, not 9600.
                          default: return BusSpeed57k6.Baud57600;
                          }
              case 1:                                    // Protocol Type
      return(int)b[1];

              case 2:                                    // Mode
      return(int)b[1];

              case 3:                                    // IP-Slave Service
      // A non-zero byte means the slave service is on.
      return(b[1]>0);

              case 4:                                    // IP-Slave Address
              case 5:
      // Fields 4 and 5 both take reply bytes 1 to 4 as an IPv4 address.
      byte[] ip1 = new byte[4];
      for(int ix = 0; ix < ip1.Length; ix++)
        ip1[ix] =b[1+ix];
      return new IpAddr(ip1);

              case 6:                                    // Port
      // The port is two bytes, high byte first.
      int i1 = (b[1]<<8)+b[2];
      return i1;

              default:
      return null;
              }
        }

    /// <summary>
    /// The write sends only this field's bytes after the header, with no read first.
    /// </summary>
    protected override void WriteObject(object o) {
      List<byte> b = new List<byte>();
      b.Add((byte)0x46);                           // LOAD_SLOTA
      b.Add((byte)DataOffset);                     // SB_INFO_AXX

      switch(DataOffset) {
                case 0:                                    // Speed
          // A speed value not listed adds no data byte; the padding below then fills the packet
          // with zeros.
          switch((BusSpeed57k6)o) {
                            case BusSpeed57k6.Baud1200: b.Add((byte)0); break;
                            case BusSpeed57k6.Baud2400: b.Add((byte)1); break;
                            case BusSpeed57k6.Baud4800: b.Add((byte)2); break;
                            case BusSpeed57k6.Baud9600: b.Add((byte)3); break;
                            case BusSpeed57k6.Baud19200: b.Add((byte)4); break;
                            case BusSpeed57k6.Baud38400: b.Add((byte)5); break;
                            case BusSpeed57k6.Baud57600: b.Add((byte)6); break;
                            }
          break;

                case 1:
          int i1 = (int)o;
          b.Add((byte)i1);
          break;

                case 2:
          int i2 = (int)o;
          b.Add((byte)i2);
          break;

                case 3:
          int i3 = (bool)o==true? 1:0;
          b.Add((byte)i3);
          break;

                case 4:
                case 5:
          // The first four address bytes are sent in order, matching the read.
          IpAddr ip1 = (IpAddr)o;
          for(int ix = 0; ix<4; ix++)
            b.Add(ip1.AddrBytes[ix]);
          break;

                case 6:
          int i6 = (int)o;
          // The port is sent high byte first; values above 65535 lose their upper bits.
          byte lsb6 = (byte)(i6 & 0xff);
          byte msb6 = (byte)(i6 >> 8);
          b.Add(msb6);
          b.Add(lsb6);
          break;
                }

      // FILLER DWORD
      for(int ix = 7-b.Count; ix>0; ix--)
        b.Add((byte)0x00);

      // The padding loop has made the packet at least 7 bytes long: a speed write of 3 bytes gets
      // four zero bytes, an IP write of 6 bytes gets one.
      Con.ExchangePacket(b);                       // communicate
      }
    }
// *13.09.2016: Basic functions for all devices
// *13.09.2016: Basic functions for all devices


public class PgmBusFeatures: PgmProtocol {
// *13.09.2016: Basic functions for all devices


    protected int DataOffset;
    protected int DataOffset2;
    protected int What;


    /// <summary>
    /// d selects the data item and d2 is sent as the fourth request byte.
    /// </summary>
    public PgmBusFeatures(int d, int d2) {
      DataOffset = d;
      DataOffset2 = d2;
      }

    protected override object ReadObject() {
      List<byte> b = new List<byte>();
      b.Add((byte)0x71);                           // READ_MODBUS_FEATURES_AXX
      b.Add((byte)0x41);                           // SB_INFO_AXX
      b.Add((byte)DataOffset);                     // Which Data?
      b.Add((byte)DataOffset2);                    // 2nd BusS number (0x49/0x<50>)
      // The request is four bytes: feature read code, info code, d and d2.
      Con.ExchangePacket(b);                       // communicate

      // Only item 1 is decoded, from reply bytes 0 and 1 high byte first (unlike the classes
      // above, which start at index 1): 0x01 0x2C gives 300.
      if(DataOffset==1)                            // Baud
        return ((b[0]<<8)+b[1]);

      // Other items still run the exchange but return null.
      return null;
      }

    protected override void WriteObject(object o) {
      List<byte> b = new List<byte>();
      b.Add((byte)0x70);                           // WRITE_MODBUS_FEATURES_AXX
      b.Add((byte)0x41);                           // SB_INFO_AXX
      b.Add((byte)DataOffset);                     // Which Data?
      b.Add((byte)DataOffset2);                    // 2nd BusS number (0x49/0x<50>)

      // Only item 1 carries a value, high byte then low byte; for other items only the four header
      // bytes are sent.
      if(DataOffset==1) {                          // Baud
        int i = (int)o;
        b.Add((byte)(i>>8));
        b.Add((byte)(i));
        }

      // The reply is not examined.
      Con.ExchangePacket(b);                       // communicate
      }
}

}
