/*
 * Reads or changes one setting held in a block of device bytes that one exchange with command Addr
 * + 1 fetches. The low 4 bits of DataOffset pick the byte in the reply, and for booleans its
 * higher bits pick the bit. The field t sets how that byte maps to bool, int or one of the bus
 * enums. Writing is read, modify, write: the block is fetched, one byte is changed, and bytes 1 to
 * 7 are sent back under command Addr.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
  public class PgmGlobal : PgmProtocol
  {
    protected int DataOffset;
    protected Type t;
    protected int Addr;

    /// <summary>
    /// Uses 0x7a as the write command, so reads go out as 0x7b.
    /// </summary>
    public PgmGlobal(int ofst, Type tp) : this(ofst, tp, 0x7a) { }

    public PgmGlobal(int ofst, Type tp, int addr)
    {
      DataOffset = ofst;
      t = tp;
      Addr = addr;
    }
    protected override object ReadObject()
    {
      List<byte> l = new List<byte>();
      l.Add((byte)(Addr + 1));

      Con.ExchangePacket(l);
      // The reply replaces the list contents. For example, DataOffset 0x23 takes byte 3 and, for
      // bool, bit 2 (mask 0x04).
      int dt = l[DataOffset % 16];

      if (t.Equals(typeof(bool)))
      {
        return (dt & (1 << (DataOffset >> 4))) > 0;
      }
      else if (t.Equals(typeof(int)))
      {
        return dt;
      }
      else if (t.Equals(typeof(BusFuncRingIo)))
      {
        switch (dt)
        {
          case 0: return BusFuncRingIo.Bus;
          case 1: return BusFuncRingIo.Expander;
          // Any value other than 0 reads as Expander.
          default: return BusFuncRingIo.Expander;
        }
      }
      else if (t.Equals(typeof(BusExpOffsetMode)))
      {
        switch (dt)
        {
          case 0: return BusExpOffsetMode.Bus;
          case 1: return BusExpOffsetMode.ExpanderOffset0;
          // A stored value n from 1 to 16 maps to ExpanderOffset(n-1), and values above 16 read as
          // ExpanderOffset15.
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
        switch (dt)
        {
          case 0: return BusModeRingIo.Rs485;
          // Only 0 reads as Rs485, and every other value is Rs422.
          default: return BusModeRingIo.Rs422;
        }
      }
      else if (t.Equals(typeof(BusSpeed19k2)))
      {
        switch (dt)
        {
          case 0: return BusSpeed19k2.Baud1200;
          case 1: return BusSpeed19k2.Baud2400;
          case 2: return BusSpeed19k2.Baud4800;
          case 3: return BusSpeed19k2.Baud9600;
          // Values 0 to 3 map in order, and anything higher reads as the top speed; the 57k6 case
          // below does the same with 0 to 5.
          default: return BusSpeed19k2.Baud19200;
        }
      }
      else if (t.Equals(typeof(BusSpeed57k6)))
      {
        switch (dt)
        {
          case 0: return BusSpeed57k6.Baud1200;
          case 1: return BusSpeed57k6.Baud2400;
          case 2: return BusSpeed57k6.Baud4800;
          case 3: return BusSpeed57k6.Baud9600;
          case 4: return BusSpeed57k6.Baud19200;
          case 5: return BusSpeed57k6.Baud38400;
          default: return BusSpeed57k6.Baud57600;
        }
      }
      // Types not handled above read as null.
      return null;
    }
    protected override void WriteObject(object o)
    {
      List<byte> l = new List<byte>();
      l.Add((byte)(Addr + 1));
      Con.ExchangePacket(l);

      // The current byte is fetched first so that, for booleans, the other bits in it are kept.
      int dt = l[DataOffset % 16];

      if (t.Equals(typeof(bool)))
      {
        if ((bool)o)
        {
          dt = (dt | (1 << (DataOffset >> 4)));
        }
        else
        {
          // Masking with 0xff keeps the complemented result within one byte.
          dt = (dt & ~(1 << (DataOffset >> 4)) & 0xff);
        }
      }
      else if (t.Equals(typeof(int)))
      {
        // Only the low 8 bits survive the byte cast below, so 300 is stored as 44.
        dt = ((int)o);
      }
      else if (t.Equals(typeof(BusFuncRingIo)))
      {
        // An enum value not listed here leaves dt as the byte already read, so the setting is
        // written back unchanged.
        switch ((BusFuncRingIo)o)
        {
          case BusFuncRingIo.Bus: dt = (0); break;
          case BusFuncRingIo.Expander: dt = (1); break;
        }
      }
      else if (t.Equals(typeof(BusExpOffsetMode)))
      {
        switch ((BusExpOffsetMode)o)
        {
          case BusExpOffsetMode.Bus: dt = (0); break;
          // Each offset mode is stored one above its number, the inverse of the mapping in
          // ReadObject.
          case BusExpOffsetMode.ExpanderOffset0: dt = (1); break;
          case BusExpOffsetMode.ExpanderOffset1: dt = (2); break;
          case BusExpOffsetMode.ExpanderOffset2: dt = (3); break;
          case BusExpOffsetMode.ExpanderOffset3: dt = (4); break;
          case BusExpOffsetMode.ExpanderOffset4: dt = (5); break;
          case BusExpOffsetMode.ExpanderOffset5: dt = (6); break;
          case BusExpOffsetMode.ExpanderOffset6: dt = (7); break;
          case BusExpOffsetMode.ExpanderOffset7: dt = (8); break;
          case BusExpOffsetMode.ExpanderOffset8: dt = (9); break;
          case BusExpOffsetMode.ExpanderOffset9: dt = (10); break;
          case BusExpOffsetMode.ExpanderOffset10: dt = (11); break;
          case BusExpOffsetMode.ExpanderOffset11: dt = (12); break;
          case BusExpOffsetMode.ExpanderOffset12: dt = (13); break;
          case BusExpOffsetMode.ExpanderOffset13: dt = (14); break;
          case BusExpOffsetMode.ExpanderOffset14: dt = (15); break;
          case BusExpOffsetMode.ExpanderOffset15: dt = (16); break;
        }
      }
      else if (t.Equals(typeof(BusModeRingIo)))
      {
        switch ((BusModeRingIo)o)
        {
          case BusModeRingIo.Rs485: dt = (0); break;
          case BusModeRingIo.Rs422: dt = (1); break;
        }
      }
      else if (t.Equals(typeof(BusSpeed19k2)))
      {
        switch ((BusSpeed19k2)o)
        {
          case BusSpeed19k2.Baud1200: dt = (0); break;
          case BusSpeed19k2.Baud2400: dt = (1); break;
          case BusSpeed19k2.Baud4800: dt = (2); break;
          case BusSpeed19k2.Baud9600: dt = (3); break;
          case BusSpeed19k2.Baud19200: dt = (4); break;
        }
      }
      else if (t.Equals(typeof(BusSpeed57k6)))
      {
        switch ((BusSpeed57k6)o)
        {
          case BusSpeed57k6.Baud1200: dt = (0); break;
          case BusSpeed57k6.Baud2400: dt = (1); break;
          case BusSpeed57k6.Baud4800: dt = (2); break;
          case BusSpeed57k6.Baud9600: dt = (3); break;
          case BusSpeed57k6.Baud19200: dt = (4); break;
          case BusSpeed57k6.Baud38400: dt = (5); break;
          case BusSpeed57k6.Baud57600: dt = (6); break;
        }
      }
      else
      {
        // Unsupported types send nothing.
        return;
      }
      l[DataOffset % 16] = (byte)dt;

      List<byte> w = new List<byte>();
      w.Add((byte)(Addr));
      // Only reply bytes 1 to 7 are sent back, so a change reaches the device when DataOffset % 16
      // falls in that range.
      for (int j = 0; j < 7; j++)
      {
        w.Add(l[1 + j]);
      }
      Con.ExchangePacket(w);
    }
  }
}
