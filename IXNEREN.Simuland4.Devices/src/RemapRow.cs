/*
 * Holds an eight-byte row split into an input half and an output half, written as colon-separated
 * two-digit hex. Merge takes one half from each of two rows. NewEthIn and NewEthOut each write a
 * 0x03 tag and a wrapped number into one half. GetEthEmpty picks the lowest number not yet used in
 * the 0 to 998 range those builders produce.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Bytes 0 to 3 are the input half and bytes 4 to 7 are the output half; each half is empty
    /// when all its bytes are zero.
    /// </summary>
    public class RemapRow : ICloneable
    {
        private byte[] _rowBytes;

        public RemapRow()
        {
            RowBytes = new Byte[8];
        }

        /// <summary>
        /// Copies exactly eight bytes. A shorter array throws, and extra bytes are dropped.
        /// </summary>
        public RemapRow(Byte[] mac) : this()
        {
            for (int i = 0; i < RowBytes.Length; ++i)
                RowBytes[i] = mac[i];
        }

        public Byte[] RowBytes
        {
            get { return _rowBytes; }
            protected set { _rowBytes = value; }
        }

        public bool IsInputEmpty
        {
            get
            {
                if (RowBytes[0] != 0) return false;
                if (RowBytes[1] != 0) return false;
                if (RowBytes[2] != 0) return false;
                if (RowBytes[3] != 0) return false;
                return true;
            }
        }

        public bool IsOutputEmpty
        {
            get
            {
                if (RowBytes[4] != 0) return false;
                if (RowBytes[5] != 0) return false;
                if (RowBytes[6] != 0) return false;
                if (RowBytes[7] != 0) return false;
                return true;
            }
        }
        /// <summary>
        /// True only when all eight bytes are zero. NewEthIn(5) gives a row that is not empty,
        /// though its output half is.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if (!IsInputEmpty) return false;
                if (!IsOutputEmpty) return false;
                return true;
            }
        }

        /// <summary>
        /// Zeroes bytes 0 to 3 and leaves the output half alone. ClearOutput does the same for
        /// bytes 4 to 7.
        /// </summary>
        public void ClearInput()
        {
            for (int i = 0; i < 4; i++)
            {
                RowBytes[i] = 0;
            }
        }

        public void ClearOutput()
        {
            for (int i = 4; i < 8; i++)
            {
                RowBytes[i] = 0;
            }
        }



        /// <summary>
        /// The constructor copies the bytes, so the clone shares no array with this row.
        /// </summary>
        public object Clone()
        {
            return new RemapRow(RowBytes);
        }

        /// <summary>
        /// Needs eight hex tokens. Fewer throws, extra tokens are ignored, and a token above FF
        /// throws from Byte.Parse.
        /// </summary>
        public static RemapRow Parse(string s)
        {
            RemapRow ma = new RemapRow();

            String[] rowToken = s.Split(':');

            for (Int32 i = 0; i < 8; i++)
                ma.RowBytes[i] = Byte.Parse(rowToken[i], NumberStyles.HexNumber);

            return ma;
        }


        /// <summary>
        /// Checks only that there are eight colon-separated tokens. Token contents are not parsed,
        /// so Parse can still throw on a string accepted here.
        /// </summary>
        public static bool IsValidString(string s)
        {
            string[] words = s.Split(':');

            if (words.Length != 8)
            {
                return false;
            }

            for (int i = 0; i < 8; i++)
            {
            }

            return true;
        }

        /// <summary>
        /// X2 pads every byte, so Parse reads the output back. NewEthIn(258) prints as
        /// "03:01:02:00:00:00:00:00".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < RowBytes.Length; ++i)
            {
                if (i > 0)
                {
                    sb.Append(":");
                }
                sb.AppendFormat("{0:X2}", RowBytes[i]);
            }
            return sb.ToString();

        }

        public override bool Equals(object obj)
        {
            if (obj is RemapRow)
            {
                RemapRow other = obj as RemapRow;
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

        /// <summary>
        /// Unchecked arithmetic lets the running hash wrap. Rows with equal bytes hash the same, as
        /// Equals requires.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 17;
            for (int i = 0; i < 8; ++i)
            {
                hash = unchecked(hash * 31 + RowBytes[i]);
            }
            return hash;
        }

        /// <summary>
        /// Returns a new row with all eight bytes zero. Merge and both Eth builders start from it.
        /// </summary>
        public static RemapRow Cleared()
        {
            RemapRow rr = new RemapRow();

            for (int i = 0; i < rr.RowBytes.Length; ++i)
                rr.RowBytes[i] = 0;

            return rr;
        }

        /// <summary>
        /// Takes the input half of rin and the output half of rout.
        /// </summary>
        public static RemapRow Merge(RemapRow rin, RemapRow rout)
        {
            // For example, Merge(NewEthIn(5), NewEthOut(7)) gives 03:00:05:00:03:00:07:00.
            RemapRow rr = Cleared();
            for (int i = 0; i < 4; ++i)
            {
                rr.RowBytes[i] = rin.RowBytes[i];
                rr.RowBytes[4 + i] = rout.RowBytes[4 + i];
            }
            return rr;
        }

        public static RemapRow NewEthIn(int idx)
        {
            // Wraps into 0 to 998 and stores it big-endian in two bytes, e.g. 1000 becomes 1,
            // giving 03:00:01:00 on the input side.
            int nr = idx % 999;
            RemapRow rr = Cleared();
            rr.RowBytes[0] = 0x03;
            rr.RowBytes[1] = (byte)(nr >> 8);
            rr.RowBytes[2] = (byte)(nr & 0xFF);
            return rr;
        }

        public static RemapRow NewEthOut(int idx)
        {
            // Same wrap as NewEthIn, written into bytes 4 to 6 with byte 7 left zero. A negative
            // idx stays negative after %, so -1 gives FF:FF in the number bytes.
            int nr = idx % 999;
            RemapRow rr = Cleared();
            rr.RowBytes[4] = 0x03;
            rr.RowBytes[5] = (byte)(nr >> 8);
            rr.RowBytes[6] = (byte)(nr & 0xFF);
            return rr;
        }

        /// <summary>
        /// Returns the lowest free number from 0 to 998, or -1 when all are taken.
        /// </summary>
        public static int GetEthEmpty(int[] ii)
        {
            // Scans upward with a linear search of the array each time, e.g. {0, 1, 3} gives 2.
            // The range matches the numbers the Eth builders can produce.
            for (int i = 0; i < 999; ++i)
            {
                if (!ii.Contains(i)) return i;
            }
            return -1;
        }
    }
}
