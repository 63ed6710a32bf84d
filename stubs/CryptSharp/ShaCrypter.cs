// Stand-in for CryptSharp's Sha256 and Sha512 crypters: SHA-crypt ("$5$", "$6$") with 5000 rounds and 16 salt characters.
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CryptSharp
{
    internal class ShaCrypter : Crypter
    {
        // Byte order of the output, three bytes a group; the last group is shorter.
        static readonly int[] Order256 = { 0, 10, 20, 21, 1, 11, 12, 22, 2, 3, 13, 23, 24, 4, 14, 15, 25, 5, 6, 16, 26, 27, 7, 17, 18, 28, 8, 9, 19, 29 };
        static readonly int[] Order512 = { 0, 21, 42, 22, 43, 1, 44, 2, 23, 3, 24, 45, 25, 46, 4, 47, 5, 26, 6, 27, 48, 28, 49, 7, 50, 8, 29, 9, 30, 51, 31, 52, 10,
            53, 11, 32, 12, 33, 54, 34, 55, 13, 56, 14, 35, 15, 36, 57, 37, 58, 16, 59, 17, 38, 18, 39, 60, 40, 61, 19, 62, 20, 41 };

        readonly bool _is512;

        public ShaCrypter(bool is512)
        {
            _is512 = is512;
        }

        internal override string Crypt(byte[] password)
        {
            var saltText = RandomSalt(16);
            var salt = Encoding.ASCII.GetBytes(saltText);
            byte[] c;
            using (var hash = _is512 ? (HashAlgorithm)SHA512.Create() : SHA256.Create())
            {
                var b = hash.ComputeHash(Concat(password, salt, password));

                var a = new MemoryStream();
                a.Write(password, 0, password.Length);
                a.Write(salt, 0, salt.Length);
                a.Write(Repeat(b, password.Length), 0, password.Length);
                for (int i = password.Length; i > 0; i >>= 1)
                {
                    var part = (i & 1) != 0 ? b : password;
                    a.Write(part, 0, part.Length);
                }
                c = hash.ComputeHash(a.ToArray());

                var dp = new MemoryStream();
                for (int i = 0; i < password.Length; i++) dp.Write(password, 0, password.Length);
                var p = Repeat(hash.ComputeHash(dp.ToArray()), password.Length);

                var ds = new MemoryStream();
                for (int i = 0; i < 16 + c[0]; i++) ds.Write(salt, 0, salt.Length);
                var s = Repeat(hash.ComputeHash(ds.ToArray()), salt.Length);

                c = Rounds(hash, c, s, p, 5000);
            }

            var sb = new StringBuilder((_is512 ? "$6$" : "$5$") + saltText + "$");
            var order = _is512 ? Order512 : Order256;
            for (int i = 0; i < order.Length; i += 3)
                To64(sb, (c[order[i]] << 16) | (c[order[i + 1]] << 8) | c[order[i + 2]], 4);
            if (_is512)
                To64(sb, c[63], 2);
            else
                To64(sb, (c[31] << 8) | c[30], 3);
            return sb.ToString();
        }
    }
}
