/*
 * Reads and writes trap destination fields of a device through raw packets on the connection.
 * DataOffset picks the field, and both offsets go into bytes 1 and 2 of the request. Read uses
 * command 0xb7 and decodes the reply by field. Write uses 0xb6 and appends the encoded value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
  /// <summary>
  /// DST cteci prvky polohove struktury
  /// </summary>
  public class PgmTrapDst16 : PgmProtocol
  {
    /// <summary>
    /// offset v polich zasilanych AHOJ zpravou
    /// </summary>
    protected int DataOffset;
    /// <summary>
    /// offset v polich zasilanych AHOJ zpravou
    /// </summary>
    protected int DataOffset2;

    public PgmTrapDst16(int d, int d2)
    {
      DataOffset = d;
      DataOffset2 = d2;
    }
    protected override object ReadObject()
    {
      List<byte> packet = new List<byte>();
      packet.Add(0xb7);
      packet.Add(unchecked((byte)DataOffset));
      packet.Add(unchecked((byte)DataOffset2));
      // The reply is read from the same list after the exchange, so the call must leave the
      // response in packet, with the value starting at index 1.
      Con.ExchangePacket(packet);
      int ofs = DataOffset;
      // Decoding depends only on DataOffset: 1 is a flag, 2 an IPv4 address from reply bytes 1-4,
      // 3 a port and 4 a text of up to 16 bytes. Any other offset returns null.
      switch (ofs)
      {
        default:
          return null;
        case 1:
          if (packet[1] > 0)
          {
            return true;
          }
          else
          {
            return false;
          };
        case 2: // Ip Address
          {
            byte[] adr = new byte[4];
            for (int j = 0; j < 4; j++)
            {
              adr[j] = unchecked((byte)packet[1 + j]);
            };
            return new IpAddr(adr);
          }
        case 3: // Port
          int port;
          // Shift binds tighter than ^, so this is (packet[1] << 8) ^ packet[2]. Since packet[2]
          // is below 256 it equals a big-endian OR; e.g. 0x1F, 0x90 gives 8080.
          port = packet[1] << 8 ^ packet[2];
          return port;
        case 4:
          return GetDescription(packet, 1);
      };
    }

    protected override void WriteObject(object o)
    {
      List<byte> packet = new List<byte>();
      packet.Add(0xb6);
      packet.Add(unchecked((byte)DataOffset));
      packet.Add(unchecked((byte)DataOffset2));
      // Offsets other than 1-4 return before anything is sent, and a wrong type in o throws
      // InvalidCastException.
      switch (DataOffset)
      {
        default:
          return;
        case 1:
          int v;
          v = (bool)o == true ? 1 : 0;
          packet.Add(unchecked((byte)v));
          break;
        case 2:
          byte[] adr = ((IpAddr)o).AddrBytes;
          for (int j = 0; j < 4; j++)
          {
            packet.Add(adr[j]);
          };
          break;
        case 3: // Port
          int port = (int)o;
          packet.Add(unchecked((byte)((port >> 8) & 0xff)));
          packet.Add(unchecked((byte)((port >> 0) & 0xff)));
          break;
        case 4:
          string adesc = (string)o;
          // The text is cut or zero-padded to exactly 16 bytes, and each char is truncated to its
          // low byte.
          for (int j = 0; j < 16; j++)
          {
            if (j < adesc.Length)
            {
              packet.Add(unchecked((byte)adesc[j]));
            }
            else
            {
              packet.Add(0);
            };
          };
          break;
      };
      // Pads the shorter requests (flag, address, port) with zeros to 8 bytes; the 19-byte text
      // request stays as it is.
      while (packet.Count < 8)
      {
        packet.Add(0);
      };
      Con.ExchangePacket(packet);
    }
  }
}
