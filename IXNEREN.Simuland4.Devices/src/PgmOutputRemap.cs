/*
 * Reads and writes one remap setting, selected by DataOffset, as a value from 0 to 15 mapped onto
 * RemapExpOffsetMode. Each call is a single exchange: 0x55 with the offset to read, or 0x54 with
 * the offset and the value to write.
 */
using ShareIxneren;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
  /// <summary>
  /// オフセット切り替えの設定
  /// </summary>
  public class PgmOutputRemap : PgmProtocol
  {
    protected int DataOffset;
    public PgmOutputRemap(int ofst)
    {
      DataOffset = ofst;
    }
    protected override object ReadObject()
    {
      //R 85 ofst xx

      List<byte> p = new List<byte>();
      p.Add(0x55);
      p.Add((byte)DataOffset);
      Con.ExchangePacket(p);

      // Reply byte 1 holds the value: 0 is None, 1 to 14 map to the matching Expc, and any value
      // from 15 up reads as Expc15.
      switch (p[1])
      {
        case 0: return RemapExpOffsetMode.None;
        case 1: return RemapExpOffsetMode.Expc1;
        case 2: return RemapExpOffsetMode.Expc2;
        case 3: return RemapExpOffsetMode.Expc3;

        case 4: return RemapExpOffsetMode.Expc4;
        case 5: return RemapExpOffsetMode.Expc5;
        case 6: return RemapExpOffsetMode.Expc6;
        case 7: return RemapExpOffsetMode.Expc7;

        case 8: return RemapExpOffsetMode.Expc8;
        case 9: return RemapExpOffsetMode.Expc9;
        case 10: return RemapExpOffsetMode.Expc10;
        case 11: return RemapExpOffsetMode.Expc11;

        case 12: return RemapExpOffsetMode.Expc12;
        case 13: return RemapExpOffsetMode.Expc13;
        case 14: return RemapExpOffsetMode.Expc14;
        default: return RemapExpOffsetMode.Expc15;
      }
    }
    protected override void WriteObject(object o)
    {
      //T 84 ofs dt xx

      List<byte> p = new List<byte>();
      int dt = 0;

      // A value not listed here leaves dt at 0, so it is written as None.
      switch ((RemapExpOffsetMode)o)
      {
        case RemapExpOffsetMode.None: dt = 0; break;
        case RemapExpOffsetMode.Expc1: dt = 1; break;
        case RemapExpOffsetMode.Expc2: dt = 2; break;
        case RemapExpOffsetMode.Expc3: dt = 3; break;

        case RemapExpOffsetMode.Expc4: dt = 4; break;
        case RemapExpOffsetMode.Expc5: dt = 5; break;
        case RemapExpOffsetMode.Expc6: dt = 6; break;
        case RemapExpOffsetMode.Expc7: dt = 7; break;

        case RemapExpOffsetMode.Expc8: dt = 8; break;
        case RemapExpOffsetMode.Expc9: dt = 9; break;
        case RemapExpOffsetMode.Expc10: dt = 10; break;
        case RemapExpOffsetMode.Expc11: dt = 11; break;

        case RemapExpOffsetMode.Expc12: dt = 12; break;
        case RemapExpOffsetMode.Expc13: dt = 13; break;
        case RemapExpOffsetMode.Expc14: dt = 14; break;
        case RemapExpOffsetMode.Expc15: dt = 15; break;
      }

      p.Add(0x54);
      p.Add((byte)DataOffset);
      // The value byte follows the offset, the same layout as the read request with the value
      // added.
      p.Add((byte)dt);

      Con.ExchangePacket(p);
    }

  }
}
