/*
 * Wraps an eight-byte row that is written and read as colon-separated two-digit hex, with
 * byte-by-byte equality and hashing. Clone goes through the copying constructor, so the copy owns
 * a separate array.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
    public class MiosActionRow : ICloneable
    {
        private byte[] _rowBytes;

        public MiosActionRow()
        {
            RowBytes = new Byte[8];
        }

        public MiosActionRow(Byte[] mac) : this()
        {
            // Copies the first eight bytes of the argument; a shorter array throws
            // IndexOutOfRangeException.
            for (int i = 0; i < RowBytes.Length; ++i)
                RowBytes[i] = mac[i];
        }

        public Byte[] RowBytes
        {
            get { return _rowBytes; }
            protected set { _rowBytes = value; }
        }

        public object Clone()
        {
            return new MiosActionRow(RowBytes);
        }

        public static MiosActionRow Parse(string s)
        {
            MiosActionRow ma = new MiosActionRow();

            String[] rowToken = s.Split(':');

            // Tokens are hex without a prefix. Fewer than eight tokens throw, and tokens past the
            // eighth are ignored.
            for (Int32 i = 0; i < 8; i++)
                ma.RowBytes[i] = Byte.Parse(rowToken[i],NumberStyles.HexNumber);

            return ma;
        }


        public static bool IsValidString(string s)
        {
            string[] words = s.Split(':');

            // A true result needs exactly eight colon-separated parts, the count Parse reads.
            if (words.Length != 8)
            {
                return false;
            }

            for (int i = 0; i < 8; i++)
            {
            }

            return true;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < RowBytes.Length; ++i)
            {
                if (i > 0)
                {
                    sb.Append(":");
                }
                // Each byte prints as two uppercase hex digits, so 0x0A becomes "0A", the form
                // Parse reads back.
                sb.AppendFormat("{0:X2}", RowBytes[i]);
            }
            return sb.ToString();

        }

        public override bool Equals(object obj)
        {
            if (obj is MiosActionRow)
            {
                MiosActionRow other = obj as MiosActionRow;
                // Null or an object of another type gives false; otherwise all eight bytes must
                // match.
                for (int i = 0; i < 8; ++i)
                {
                    if (other.RowBytes[i] != RowBytes[i])
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;

        }

        public override int GetHashCode()
        {
            int hash = 17;
            for (int i = 0; i < 8; ++i)
            {
                // Starts at 17 and folds in each byte by multiplying by 31 and adding, wrapping on
                // overflow, so byte order changes the hash.
                hash = unchecked(hash * 31 + RowBytes[i]);
            }
            return hash;
        }
    }
}
