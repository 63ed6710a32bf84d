/*
 * Stores a six-byte hardware address and parses it from hex text split by colons or dashes. It
 * prints the address as colon-separated uppercase hex and converts it to and from PhysicalAddress.
 * Conversion from PhysicalAddress goes through the copying byte constructor.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
    public class MacAddr
    {
        private byte[] _macBytes;

        public MacAddr()
        {
            MacBytes = new Byte[6];
        }

        public MacAddr(Byte[] mac) : this()
        {
            // Copies exactly six bytes: a shorter array throws IndexOutOfRangeException, and bytes
            // past the sixth are ignored.
            for (int i = 0; i < MacBytes.Length; ++i)
                MacBytes[i] = mac[i];
        }

        public Byte[] MacBytes
        {
            get { return _macBytes; }
            protected set { _macBytes = value; }
        }


        public static MacAddr Parse(string s)
        {
            MacAddr ma = new MacAddr();

            String[] macToken = s.Split(new char[] { ':', '-' });

            // Each token is read as hex without a prefix, so "0a" and "0A" both give 10; fewer
            // than six tokens throw.
            for (Int32 i = 0; i < 6; i++)
                ma.MacBytes[i] = Byte.Parse(macToken[i], NumberStyles.HexNumber);

            return ma;
        }


        public static bool IsValidString(string s)
        {
            // Only the colon form passes here, although Parse also splits on dashes.
            string[] words = s.Split(':');

            if (words.Length != 6)
            {
                return false;
            }

            for (int i = 0; i < 6; i++)
            {
                if (!int.TryParse(words[i], NumberStyles.HexNumber, CultureInfo.CurrentCulture, out int tmp))
                {
                    return false;
                }

                if (tmp < 0 || tmp > 255)
                {
                    return false;
                }
            }

            return true;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < MacBytes.Length; ++i)
            {
                if (i > 0)
                {
                    sb.Append(":");
                }
                // X2 pads each byte to two uppercase digits, so 10 prints as "0A" and the text
                // parses back with Parse.
                sb.AppendFormat("{0:X2}", MacBytes[i]);
            }
            return sb.ToString();

        }

        public override bool Equals(object obj)
        {
            if (obj is MacAddr)
            {
                MacAddr other = obj as MacAddr;
                for (int i = 0; i < 6; ++i)
                {
                    if (other.MacBytes[i] != MacBytes[i])
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;

        }

        public PhysicalAddress PhyAddress
        {
            get => new PhysicalAddress(MacBytes);
            // Keeps the array PhysicalAddress returns, whatever its length. ToString and
            // GetHashCode follow the actual length, while Equals reads six bytes.
            set => MacBytes = value.GetAddressBytes();
        }

        public static implicit operator PhysicalAddress(MacAddr d) => new PhysicalAddress(d._macBytes);
        public static implicit operator MacAddr(PhysicalAddress d) => new MacAddr(d.GetAddressBytes());

        public override int GetHashCode()
        {
            unchecked
            {
                // Starts at 17 and, for each byte, multiplies by 31 and adds the byte, wrapping on
                // overflow. After a first byte of 0x01 the hash is 17*31+1 = 528.
                int hash = 17;
                for (int i = 0; i < 6 && i < MacBytes.Length; ++i)
                    hash = hash * 31 + MacBytes[i];
                return hash;
            }
        }
    }
}
