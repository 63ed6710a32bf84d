/*
 * Drives an audio flash device through a shared Connection by building a new byte list on each
 * call: a command byte, then address, slot or data bytes, passed to ExchangePacket. Read methods
 * then take their results from the same list starting at index 1, so they depend on ExchangePacket
 * replacing the list contents with the device reply.
 */
using ShareIxneren;
using System.Text;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
  public class PgmAudioFlash
  {
    protected Connection Con;

    public PgmAudioFlash(Connection c)
    {
      Con = c;
    }
    public int ReadFileSize(int addr)
    {
      List<byte> p = new List<byte>();
      p.Add(0x95);
      p.Add((byte)(addr + 0x40));
      Con.ExchangePacket(p);

      // Joins reply bytes 1 to 4 high byte first, so bytes 00 01 02 03 give 0x00010203 = 66051.
      return p[1] << 24 | p[2] << 16 | p[3] << 8 | p[4];
    }

    public void WriteFileSize(int addr, int filesize)
    {
      List<byte> p = new List<byte>();
      p.Add(0x94);
      p.Add((byte)(addr + 0x40));
      // The size goes out high byte first, the same order ReadFileSize uses to read it back.
      p.Add((byte)((filesize >> 24) & 0xff));
      p.Add((byte)((filesize >> 16) & 0xff));
      p.Add((byte)((filesize >> 8) & 0xff));
      p.Add((byte)(filesize & 0xff));
      Con.ExchangePacket(p);
    }

    public byte[] ReadFlash16(int addr)
    {
      List<byte> p = new List<byte>();
      p.Add(0x91);
      // Only the low 24 bits of addr are sent, high byte first; Erase4k and WriteFlash lay out the
      // address the same way.
      p.Add((byte)(addr >> 16));
      p.Add((byte)(addr >> 8));
      p.Add((byte)(addr));
      Con.ExchangePacket(p);

      byte[] bytes = new byte[16];
      for (int i = 0; i < 16; i++)
      {
        bytes[i] = p[1 + i];
      }
      return bytes;
    }

    public void WriteFlash(int addr, byte[] bindata)
    {
      List<byte> p = new List<byte>();
      p.Add(0x90);
      p.Add((byte)bindata.Length);
      p.Add((byte)(addr >> 16));
      p.Add((byte)(addr >> 8));
      p.Add((byte)(addr));

      // The payload is always 16 bytes: shorter data is padded with 0xFF, and bytes past 16 are
      // not sent.
      for (int i = 0; i < 16; i++)
      {
        if (i < bindata.Length)
        {
          p.Add(bindata[i]);
        }
        else
        {
          p.Add((byte)0xff);
        }
      }
      Con.ExchangePacket(p);
    }

    public void Test()
    {
      List<byte> p = new List<byte>();
      p.Add(0x11);
      Con.ExchangePacket(p);
    }

    public void Play(int idx)
    {
      List<byte> p = new List<byte>();
      p.Add(0x95);
      p.Add((byte)(0x60+idx));
      Con.ExchangePacket(p);
    }

    public void Erase4k(int addr)
    {
      List<byte> p = new List<byte>();
      p.Add(0x92);
      p.Add((byte)(addr >> 16));
      p.Add((byte)(addr >> 8));
      p.Add((byte)(addr));
      Con.ExchangePacket(p);
    }

    public string ReadDesc(int idx)
    {
      StringBuilder sb = new StringBuilder();
      List<byte> p = new List<byte>();
      p.Add(0x95);
      p.Add((byte)(idx+0x70));
      Con.ExchangePacket(p);

      for (int i = 0; i < 16; i++)
      {
        // A 0x00 or 0xFF byte ends the text, so the zero padding written by WriteDesc is dropped
        // on read.
        if (p[1 + i] == 0x00 || p[1 + i] == 0xff)
          break;

        sb.Append((char)(p[1 + i]));
      }
      return sb.ToString();
    }

    public void WriteDesc(int idx, string s)
    {
      List<byte> p = new List<byte>();
      p.Add(0x94);
      p.Add((byte)(idx + 0x70));

      for (int i=0; i < 16; i++)
      {
        if (i < s.Length)
        {
          // Each char keeps only its low 8 bits, and text past 16 chars is cut off.
          p.Add((byte)s[i]);
        }
        else
        {
          p.Add(0x00);
        }
      }
      Con.ExchangePacket(p);
    }

    public void WriteSpeed(int addr)
    {
      List<byte> p = new List<byte>();
      p.Add(0x96);
      p.Add(0x00);
      // Sends the low 16 bits before the high 16, high byte first within each half, so 0x0001C200
      // goes out as C2 00 00 01.
      p.Add((byte)((addr >> 8) & 0xff));
      p.Add((byte)(addr & 0xff));
      p.Add((byte)(addr >> 24));
      p.Add((byte)(addr >> 16));
      Con.ExchangePacket(p);
    }
    

  }
}
