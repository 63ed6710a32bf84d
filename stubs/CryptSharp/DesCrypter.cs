// Stand-in for CryptSharp's TraditionalDes and ExtendedDes crypters: the DES-based crypt (2 salt
// characters, 25 rounds) and the BSDi extended form ("_", 4 count and 4 salt characters, 725 rounds).
using System.Text;

namespace CryptSharp
{
    internal class DesCrypter : Crypter
    {
        static readonly byte[] IP = { 58, 50, 42, 34, 26, 18, 10, 2, 60, 52, 44, 36, 28, 20, 12, 4, 62, 54, 46, 38, 30, 22, 14, 6, 64, 56, 48, 40, 32, 24, 16, 8,
            57, 49, 41, 33, 25, 17, 9, 1, 59, 51, 43, 35, 27, 19, 11, 3, 61, 53, 45, 37, 29, 21, 13, 5, 63, 55, 47, 39, 31, 23, 15, 7 };
        static readonly byte[] E = { 32, 1, 2, 3, 4, 5, 4, 5, 6, 7, 8, 9, 8, 9, 10, 11, 12, 13, 12, 13, 14, 15, 16, 17,
            16, 17, 18, 19, 20, 21, 20, 21, 22, 23, 24, 25, 24, 25, 26, 27, 28, 29, 28, 29, 30, 31, 32, 1 };
        static readonly byte[] P = { 16, 7, 20, 21, 29, 12, 28, 17, 1, 15, 23, 26, 5, 18, 31, 10, 2, 8, 24, 14, 32, 27, 3, 9, 19, 13, 30, 6, 22, 11, 4, 25 };
        static readonly byte[] PC1 = { 57, 49, 41, 33, 25, 17, 9, 1, 58, 50, 42, 34, 26, 18, 10, 2, 59, 51, 43, 35, 27, 19, 11, 3, 60, 52, 44, 36,
            63, 55, 47, 39, 31, 23, 15, 7, 62, 54, 46, 38, 30, 22, 14, 6, 61, 53, 45, 37, 29, 21, 13, 5, 28, 20, 12, 4 };
        static readonly byte[] PC2 = { 14, 17, 11, 24, 1, 5, 3, 28, 15, 6, 21, 10, 23, 19, 12, 4, 26, 8, 16, 7, 27, 20, 13, 2,
            41, 52, 31, 37, 47, 55, 30, 40, 51, 45, 33, 48, 44, 49, 39, 56, 34, 53, 46, 42, 50, 36, 29, 32 };
        static readonly byte[] Shifts = { 1, 1, 2, 2, 2, 2, 2, 2, 1, 2, 2, 2, 2, 2, 2, 1 };
        static readonly byte[,] S =
        {
            { 14, 4, 13, 1, 2, 15, 11, 8, 3, 10, 6, 12, 5, 9, 0, 7, 0, 15, 7, 4, 14, 2, 13, 1, 10, 6, 12, 11, 9, 5, 3, 8,
              4, 1, 14, 8, 13, 6, 2, 11, 15, 12, 9, 7, 3, 10, 5, 0, 15, 12, 8, 2, 4, 9, 1, 7, 5, 11, 3, 14, 10, 0, 6, 13 },
            { 15, 1, 8, 14, 6, 11, 3, 4, 9, 7, 2, 13, 12, 0, 5, 10, 3, 13, 4, 7, 15, 2, 8, 14, 12, 0, 1, 10, 6, 9, 11, 5,
              0, 14, 7, 11, 10, 4, 13, 1, 5, 8, 12, 6, 9, 3, 2, 15, 13, 8, 10, 1, 3, 15, 4, 2, 11, 6, 7, 12, 0, 5, 14, 9 },
            { 10, 0, 9, 14, 6, 3, 15, 5, 1, 13, 12, 7, 11, 4, 2, 8, 13, 7, 0, 9, 3, 4, 6, 10, 2, 8, 5, 14, 12, 11, 15, 1,
              13, 6, 4, 9, 8, 15, 3, 0, 11, 1, 2, 12, 5, 10, 14, 7, 1, 10, 13, 0, 6, 9, 8, 7, 4, 15, 14, 3, 11, 5, 2, 12 },
            { 7, 13, 14, 3, 0, 6, 9, 10, 1, 2, 8, 5, 11, 12, 4, 15, 13, 8, 11, 5, 6, 15, 0, 3, 4, 7, 2, 12, 1, 10, 14, 9,
              10, 6, 9, 0, 12, 11, 7, 13, 15, 1, 3, 14, 5, 2, 8, 4, 3, 15, 0, 6, 10, 1, 13, 8, 9, 4, 5, 11, 12, 7, 2, 14 },
            { 2, 12, 4, 1, 7, 10, 11, 6, 8, 5, 3, 15, 13, 0, 14, 9, 14, 11, 2, 12, 4, 7, 13, 1, 5, 0, 15, 10, 3, 9, 8, 6,
              4, 2, 1, 11, 10, 13, 7, 8, 15, 9, 12, 5, 6, 3, 0, 14, 11, 8, 12, 7, 1, 14, 2, 13, 6, 15, 0, 9, 10, 4, 5, 3 },
            { 12, 1, 10, 15, 9, 2, 6, 8, 0, 13, 3, 4, 14, 7, 5, 11, 10, 15, 4, 2, 7, 12, 9, 5, 6, 1, 13, 14, 0, 11, 3, 8,
              9, 14, 15, 5, 2, 8, 12, 3, 7, 0, 4, 10, 1, 13, 11, 6, 4, 3, 2, 12, 9, 5, 15, 10, 11, 14, 1, 7, 6, 0, 8, 13 },
            { 4, 11, 2, 14, 15, 0, 8, 13, 3, 12, 9, 7, 5, 10, 6, 1, 13, 0, 11, 7, 4, 9, 1, 10, 14, 3, 5, 12, 2, 15, 8, 6,
              1, 4, 11, 13, 12, 3, 7, 14, 10, 15, 6, 8, 0, 5, 9, 2, 6, 11, 13, 8, 1, 4, 10, 7, 9, 5, 0, 15, 14, 2, 3, 12 },
            { 13, 2, 8, 4, 6, 15, 11, 1, 10, 9, 3, 14, 5, 0, 12, 7, 1, 15, 13, 8, 10, 3, 7, 4, 12, 5, 6, 11, 0, 14, 9, 2,
              7, 11, 4, 1, 9, 12, 14, 2, 0, 6, 10, 13, 15, 3, 5, 8, 2, 1, 14, 7, 4, 10, 8, 13, 15, 12, 9, 0, 3, 5, 6, 11 },
        };
        static readonly byte[] FP = new byte[64];

        static DesCrypter()
        {
            for (int i = 0; i < 64; i++)
                FP[IP[i] - 1] = (byte)(i + 1);
        }

        readonly bool _extended;

        public DesCrypter(bool extended)
        {
            _extended = extended;
        }

        /// <summary>
        /// Output bit i (first = most significant) is input bit table[i] of an inBits-wide value.
        /// </summary>
        static ulong Permute(ulong input, byte[] table, int inBits)
        {
            ulong output = 0;
            foreach (var position in table)
                output = (output << 1) | ((input >> (inBits - position)) & 1);
            return output;
        }

        static ulong[] KeySchedule(ulong key)
        {
            var subkeys = new ulong[16];
            ulong cd = Permute(key, PC1, 64);
            ulong c = cd >> 28, d = cd & 0xFFFFFFF;
            for (int round = 0; round < 16; round++)
            {
                for (int s = 0; s < Shifts[round]; s++)
                {
                    c = ((c << 1) | (c >> 27)) & 0xFFFFFFF;
                    d = ((d << 1) | (d >> 27)) & 0xFFFFFFF;
                }
                subkeys[round] = Permute((c << 28) | d, PC2, 56);
            }
            return subkeys;
        }

        /// <summary>
        /// DES with the crypt salt: where salt bit i is set, bits i and i + 24 of each E expansion
        /// trade places.
        /// </summary>
        static ulong Encrypt(ulong block, ulong[] subkeys, int saltBits)
        {
            block = Permute(block, IP, 64);
            ulong l = block >> 32, r = block & 0xFFFFFFFF;
            for (int round = 0; round < 16; round++)
            {
                ulong e = Permute(r, E, 32);
                ulong swap = ((e >> 24) ^ e) & (ulong)saltBits;
                e ^= swap | (swap << 24);
                e ^= subkeys[round];
                ulong f = 0;
                for (int box = 0; box < 8; box++)
                {
                    int six = (int)(e >> (42 - 6 * box)) & 0x3f;
                    f = (f << 4) | S[box, (((six >> 4) & 2) | (six & 1)) * 16 + ((six >> 1) & 0xf)];
                }
                ulong next = l ^ Permute(f, P, 32);
                l = r;
                r = next;
            }
            return Permute((r << 32) | l, FP, 64);
        }

        static int FromItoa64(char c)
        {
            int v = Itoa64.IndexOf(c);
            return v < 0 ? 0 : v;
        }

        /// <summary>
        /// Salt value bit i sits at bit 23 - i of the 24-bit mask used against the E expansion halves.
        /// </summary>
        static int SaltMask(int salt, int bits)
        {
            int mask = 0;
            for (int i = 0; i < bits; i++)
                if ((salt & (1 << i)) != 0)
                    mask |= 0x800000 >> i;
            return mask;
        }

        static ulong KeyFrom(byte[] password, int start)
        {
            ulong key = 0;
            for (int i = 0; i < 8; i++)
                key = (key << 8) | (byte)(start + i < password.Length ? password[start + i] << 1 : 0);
            return key;
        }

        internal override string Crypt(byte[] password)
        {
            string setting;
            int salt, count;
            ulong key = KeyFrom(password, 0);
            if (_extended)
            {
                count = 725;
                var saltText = RandomSalt(4);
                var sb = new StringBuilder("_");
                To64(sb, count, 4);
                setting = sb + saltText;
                salt = 0;
                for (int i = 0; i < 4; i++)
                    salt |= FromItoa64(saltText[i]) << (6 * i);
                // Longer passwords fold in 8 characters at a time: the key encrypted with itself,
                // XORed with the next characters.
                for (int at = 8; at < password.Length; at += 8)
                    key = Encrypt(key, KeySchedule(key), 0) ^ KeyFrom(password, at);
                salt = SaltMask(salt, 24);
            }
            else
            {
                count = 25;
                setting = RandomSalt(2);
                salt = SaltMask(FromItoa64(setting[0]) | (FromItoa64(setting[1]) << 6), 12);
            }

            var subkeys = KeySchedule(key);
            ulong block = 0;
            for (int i = 0; i < count; i++)
                block = Encrypt(block, subkeys, salt);

            var result = new StringBuilder(setting);
            for (int i = 0; i < 11; i++)
                result.Append(Itoa64[(int)(i < 10 ? block >> (58 - 6 * i) : block << 2) & 0x3f]);
            return result.ToString();
        }
    }
}
