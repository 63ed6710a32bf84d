/*
 * Shared static helpers for protocols that exchange raw byte packets. They decode fixed-width
 * text, hex serial numbers and product codes from a packet, and read or write bit fields inside an
 * int or byte. The bit helpers build a mask of bitH - bitL + 1 ones. The byte, by-value and
 * single-bit overloads all lead into the int or byte GetBits and the ref SetBits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IXNEREN.Simuland4.Devices;
using DeviceGenerator;


namespace IXNEREN.Simuland4.Devices
{
  public class PgmProtocol : Protocol
  {
    public static string GetDescription(List<byte> packet, int offset)
    {
      // Reads at most 16 bytes from offset, stopping at the first zero, and maps each byte
      // straight to a char. A packet that ends before a zero byte or 16 bytes throws
      // ArgumentOutOfRangeException.
      StringBuilder sb = new StringBuilder(16,16);
      for (int j = 0; j < 16; j++)
      {
        int a = packet[offset+j];
        if (a == 0)
        {
          break;
        };
        sb.Append((char)a);
      };
      return sb.ToString();
    }
    public static string GetSerial(List<byte> packet, int offset)
    {
      // Turns up to 7 bytes into two uppercase hex chars each, 14 at most, and stops early at the
      // end of the packet; e.g. bytes 0x1A 0x2B give "1A2B".
      StringBuilder sb = new StringBuilder(14, 14);
      for (int j = 0; j < 7; j++)
      {
        if ((offset + j) >= packet.Count)
        {
          break;
        }
        AppendHexChars(sb, packet[offset + j]);
      };
      // odstrani se posledni znak pokud cely seriak ma 6 bytu (zvlastni reseni pro driv vyprodukovane desky) 
      if ((packet.Count-offset) == 6)
      {
        // With exactly 6 bytes after offset the string has 12 chars, and dropping the last leaves
        // 11.
        sb.Remove(sb.Length - 1, 1);
      }
      return sb.ToString();
    }

    public static ProductIxneren GetProduct(byte[] q)
    {
      return GetProduct(new List<byte>(q), 0);
    }
    public static ProductIxneren GetProduct(List<byte> q, int oft)
    {
      // Only the 3 bytes at oft are passed to the lookup. An unknown code makes the lookup throw
      // and the result falls back to enum value 0, but a packet shorter than oft + 3 still throws.
      byte[] qp = new byte[3];
      for (int j = 0; j < 3; j++)
      {
        qp[j] = q[oft + j];
      };
      ProductIxneren res;
      try
      {
        res = ProductIxnerenExtensions.GetValueFromProductIdentifier<ProductIxneren>(qp);
      }
      catch
      {
        res = (ProductIxneren)0;
      };
      return res;
    }

    /// <summary>
    /// vybere bity z "data" od "bitL" do "bitH" vcetne
    /// idx   0 [.....][L...........H][.....]
    /// data  [0000000000000000000]RRRRRRRRR(RR)
    /// </summary>
    public static int GetBits(int data, int bitH, int bitL)
    {
      // Worked example: data 0xB4 (10110100), bitH 5 and bitL 2 give mask 0b1111, and (0xB4 >> 2)
      // & 0b1111 = 13. If bitH < bitL the loop does not run and only bit bitL is returned.
      int mask = 0x01;
      int j;
      for (j = bitH - bitL; j > 0; j--)
      {
        mask <<= 1;
        mask |= 0x01;
      };
      return (data >> bitL) & mask;
    }

    public static int GetBits(byte data, int bitH, int bitL)
    {
      return GetBits((int)data, bitH, bitL);
    }
    public static bool GetBit(int data, int bitPos)
    {
      // True only when the selected bit is 1.
      return GetBits(data, bitPos, bitPos) == 1;
    }

    public static bool GetBit(byte data, int bitPos)
    {
      return GetBit((int)data, bitPos);
    }

    public static int SetBits(ref int data, int bitH, int bitL, int bits)
    {
      int v = data;
      int n;

      // priprava masky
      int mask = 0x01;
      for (int j = bitH - bitL; j > 0; j--)
      {
        mask <<= 1;
        mask |= 0x01;
      };
      // Moves the mask over the field; e.g. bitH 3 and bitL 1 give 0b1110.
      mask <<= bitL;

      // Clears the field, then ORs in bits shifted into place; bits wider than the field are cut
      // off by the mask. Example: data 0xFF, bitH 3, bitL 1 and bits 2 give 0xF1 | 0x04 = 0xF5.
      v &= ~mask;
      n = (bits << bitL) & mask;
      n |= v;
      data = n;
      
      return data;
    }

    /// <summary>
    /// Takes data by value, so the caller's variable is untouched and only the return value carries
    /// the change.
    /// </summary>
    public static int SetBits(int data, int bitH, int bitL, int bits)
    {
      return SetBits(ref data, bitH, bitL, bits);
    }

    public static int SetBit(ref int data, int bitPos, bool bitValue)
    {
      return SetBits(ref data, bitPos, bitPos, bitValue?1:0);
    }

    public static int SetBit(int data, int bitPos, bool bitValue)
    {
      return SetBit(ref data, bitPos, bitValue);
    }

    public static byte SetBits(ref byte data, int bitH, int bitL, int bits)
    {
      int v = data;
      int n;

      // priprava masky
      int mask = 0x01;
      for (int j = bitH - bitL; j > 0; j--)
      {
        mask <<= 1;
        mask |= 0x01;
      };
      mask <<= bitL;

      v &= ~mask;
      n = (bits << bitL) & mask;
      n |= v;
      // Same steps as the int overload, but the result is truncated to a byte, so fields above bit
      // 7 have no effect.
      data = (byte)n;

      return data;
    }

    public static byte SetBits(byte data, int bitH, int bitL, int bits)
    {
      return SetBits(ref data, bitH, bitL, bits);
    }

    public static byte SetBit(ref byte data, int bitPos, bool bitValue)
    {
      return SetBits(ref data, bitPos, bitPos, bitValue ? 1 : 0);
    }

    public static byte SetBit(byte data, int bitPos, bool bitValue)
    {
      return SetBit(ref data, bitPos, bitValue);
    }

    /// <summary>
    /// Maps 0-9 to '0'-'9' and 10-15 to 'A'-'F' via ASCII codes 48 and 65. AppendHexChars only
    /// passes nibbles, so values stay in 0-15.
    /// </summary>
    public static char GetHexChar(int val)
    {
      if (val >= 10)
      {
        return (char)(val - 10 + 65);
      }
      else
      {
        return (char)(val + 48);
      };
    }
    public static void AppendHexChars(StringBuilder sb, byte val)
    {
      // High nibble first, so 0x0F appends "0F".
      sb.Append(GetHexChar(val >> 4));
      sb.Append(GetHexChar(val & 0xf));
    }
  }
}
