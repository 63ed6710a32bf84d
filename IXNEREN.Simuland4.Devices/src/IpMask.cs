/*
 * Holds a four-byte subnet mask, parses and prints it in dotted-decimal form, and checks whether
 * its bits are a run of ones followed by zeros. IsValidString is the non-throwing check to run
 * before Parse. getStandardMask picks a classful default mask from the first octet of an IpAddr.
 * Equality and hashing both work on the four octets.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.NetworkInformation;

namespace IXNEREN.Simuland4.Devices
{
    public class IpMask
    {
        private byte[] _maskBytes;

        public IpMask()
        {
            MaskBytes = new Byte[4];
        }

        public byte[] MaskBytes
        {
            get { return _maskBytes; }
            protected set { _maskBytes = value; }
        }


        public static IpMask Parse(string s)
        {
            IpMask ipm = new IpMask();

            // Tokens after the fourth are ignored. Fewer than four tokens make the loop run past
            // the array and throw, and a token that is not a byte makes Byte.Parse throw.
            String[] addrToken = s.Split('.');

            for (Int32 i = 0; i < 4; i++)
                ipm.MaskBytes[i] = Byte.Parse(addrToken[i]);

            return ipm;
        }

        public static bool IsValidString(string s)
        {
            string[] words = s.Split('.');

            if (words.Length != 4)
            {
                return false;
            }

            for (int i = 0; i < 4; i++)
            {
                int tmp;

                if (!Int32.TryParse(words[i], out tmp))
                {
                    return false;
                }

                // Int32 parsing accepts values such as 300 or -1, so this range check is what
                // limits each part to a byte.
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

            for (int i = 0; i < MaskBytes.Length; ++i)
            {
                if (i > 0)
                {
                    sb.Append(".");
                }
                sb.AppendFormat("{0}", MaskBytes[i]);
            }
            return sb.ToString();

        }

        public override bool Equals(object obj)
        {
            if (obj is IpMask)
            {
                IpMask other = obj as IpMask;
                // Only the first four octets are compared; null or an object of another type gives
                // false.
                for (int i = 0; i < 4 ; ++i)
                {
                    if (other.MaskBytes[i] != MaskBytes[i])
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
            return (MaskBytes[0] << 24) | (MaskBytes[1] << 16) | (MaskBytes[2] << 8) | MaskBytes[3];
        }

        public bool isValidMask()
        {
            uint x = ((uint)MaskBytes[0] << 24)
              | ((uint)MaskBytes[1] << 16)
              | ((uint)MaskBytes[2] << 8)
              | (uint)MaskBytes[3];
            uint y = ~x & (~x + 1);
            return y == 0;
        }
        public static IpMask getStandardMask(IpAddr ipa)
        {

            // Wenn die ersten bits auf 0xx sind ist es A Klasse (255.0.0.0)
            // Wenn die ersten bits auf 10 sind ist es B Klasse (255.255.0.0)
            // Wenn die ersten bits auf 110 sind ist es C Klasse (255.255.255.0)
            // Alls andere ist wohl bceast class und hat einfach 255.0.0.0

            if (ipa.AddrBytes[0] > 0 && ipa.AddrBytes[0] < 128)
            {
                // A first octet of 0, or of 224 and above, falls through to the final 255.0.0.0.
                return Parse("255.0.0.0");
            }
            if (ipa.AddrBytes[0] >= 128 && ipa.AddrBytes[0] < 192)
            {
                return Parse("255.255.0.0");
            }
            if (ipa.AddrBytes[0] >= 192 && ipa.AddrBytes[0] < 224)
            {
                return Parse("255.255.255.0");
            }
            return Parse("255.0.0.0");
        }

        /// <summary>
        /// Prüft Validität einer Subnetzmaske
        /// </summary>
        /// <param name="ipm"></param>
        /// <returns></returns>
        public static bool IsValid(IpMask ipm)
        {
            if (ipm == null || ipm.MaskBytes == null || ipm.MaskBytes.Length != 4)
            {
                return false;
            }

            uint mask = 0;

            // Bytes zu 32-Bit-Integer zusammenfassen
            for (int i = 0; i < 4; i++)
            {
                mask = (mask << 8) | ipm.MaskBytes[i];
            }

            // 0.0.0.0 oder 255.255.255.255 sind ungültig
            if (mask == 0 || mask == uint.MaxValue)
            {
                return false;
            }

            // Prüfen, ob Maske aus zusammenhängenden Einsenblöcken besteht
            // (~mask & (~mask + 1)) == 0 → nur gültige Subnetzmaske
            uint invertedMask = ~mask;
            uint result = invertedMask + 1;

            return ((invertedMask & result) == 0);
        }
    }

}
