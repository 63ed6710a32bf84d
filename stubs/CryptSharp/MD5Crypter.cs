// Stand-in for CryptSharp's MD5 and Phpass crypters: MD5-crypt ("$1$") and the portable phpass hash ("$P$").
using System;
using System.IO;
using System.Text;

namespace CryptSharp
{
    internal class MD5Crypter : Crypter
    {
        internal override string Crypt(byte[] password)
        {
            const string magic = "$1$";
            var saltText = RandomSalt(8);
            var salt = Encoding.ASCII.GetBytes(saltText);
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                var alt = md5.ComputeHash(Concat(password, salt, password));
                var ctx = new MemoryStream();
                ctx.Write(password, 0, password.Length);
                ctx.Write(Encoding.ASCII.GetBytes(magic), 0, magic.Length);
                ctx.Write(salt, 0, salt.Length);
                ctx.Write(Repeat(alt, password.Length), 0, password.Length);
                for (int i = password.Length; i != 0; i >>= 1)
                    ctx.WriteByte((i & 1) != 0 ? (byte)0 : password[0]);
                var final = Rounds(md5, md5.ComputeHash(ctx.ToArray()), salt, password, 1000);

                var sb = new StringBuilder(magic + saltText + "$");
                To64(sb, (final[0] << 16) | (final[6] << 8) | final[12], 4);
                To64(sb, (final[1] << 16) | (final[7] << 8) | final[13], 4);
                To64(sb, (final[2] << 16) | (final[8] << 8) | final[14], 4);
                To64(sb, (final[3] << 16) | (final[9] << 8) | final[15], 4);
                To64(sb, (final[4] << 16) | (final[10] << 8) | final[5], 4);
                To64(sb, final[11], 2);
                return sb.ToString();
            }
        }
    }

    /// <summary>
    /// Portable phpass: 2^13 MD5 rounds (count character 'B'), 8 salt characters.
    /// </summary>
    internal class PhpassCrypter : Crypter
    {
        const int CountLog2 = 13;

        internal override string Crypt(byte[] password)
        {
            var saltText = RandomSalt(8);
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                var hash = md5.ComputeHash(Concat(Encoding.ASCII.GetBytes(saltText), password));
                for (int count = 1 << CountLog2; count > 0; count--)
                    hash = md5.ComputeHash(Concat(hash, password));

                var sb = new StringBuilder("$P$" + Itoa64[CountLog2] + saltText);
                for (int i = 0; i < hash.Length; i += 3)
                {
                    int value = hash[i];
                    if (i + 1 < hash.Length) value |= hash[i + 1] << 8;
                    if (i + 2 < hash.Length) value |= hash[i + 2] << 16;
                    To64(sb, value, Math.Min(4, (hash.Length - i) + 1));
                }
                return sb.ToString();
            }
        }
    }
}
