// Stand-in for CryptSharp's Crypter: the crypt(3)-style password hashes, each with a fresh random salt.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CryptSharp
{
    public abstract class Crypter
    {
        internal const string Itoa64 = "./0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";

        public static Crypter MD5 { get; } = new MD5Crypter();
        public static Crypter Blowfish { get; } = new BlowfishCrypter();
        public static Crypter Sha256 { get; } = new ShaCrypter(false);
        public static Crypter Sha512 { get; } = new ShaCrypter(true);
        public static Crypter TraditionalDes { get; } = new DesCrypter(false);
        public static Crypter ExtendedDes { get; } = new DesCrypter(true);
        public static Crypter Phpass { get; } = new PhpassCrypter();
        public static Crypter Ldap { get; } = new LdapCrypter();

        /// <summary>
        /// Hashes the password (UTF-8) with a new random salt; the result carries its salt.
        /// </summary>
        public string Crypt(string password)
        {
            return Crypt(Encoding.UTF8.GetBytes(password));
        }

        internal abstract string Crypt(byte[] password);

        internal static byte[] RandomBytes(int count)
        {
            var bytes = new byte[count];
            using (var rng = new RNGCryptoServiceProvider())
                rng.GetBytes(bytes);
            return bytes;
        }

        /// <summary>
        /// Random characters from the crypt alphabet.
        /// </summary>
        internal static string RandomSalt(int length)
        {
            var sb = new StringBuilder(length);
            foreach (var b in RandomBytes(length))
                sb.Append(Itoa64[b & 0x3f]);
            return sb.ToString();
        }

        /// <summary>
        /// Appends n characters of v, lowest six bits first (the to64 of the MD5 and SHA crypts).
        /// </summary>
        internal static void To64(StringBuilder sb, int v, int n)
        {
            while (--n >= 0)
            {
                sb.Append(Itoa64[v & 0x3f]);
                v >>= 6;
            }
        }

        internal static byte[] Concat(params byte[][] parts)
        {
            int length = 0;
            foreach (var p in parts) length += p.Length;
            var all = new byte[length];
            int at = 0;
            foreach (var p in parts)
            {
                Buffer.BlockCopy(p, 0, all, at, p.Length);
                at += p.Length;
            }
            return all;
        }

        /// <summary>
        /// The block over and over, cut to length bytes.
        /// </summary>
        internal static byte[] Repeat(byte[] block, int length)
        {
            var result = new byte[length];
            for (int i = 0; i < length; i++)
                result[i] = block[i % block.Length];
            return result;
        }

        /// <summary>
        /// The rounds of the MD5 and SHA crypts: each hashes c (p in odd rounds), then s unless the
        /// round is a multiple of 3, p unless it is a multiple of 7, and last p (c in odd rounds).
        /// </summary>
        internal static byte[] Rounds(HashAlgorithm hash, byte[] c, byte[] s, byte[] p, int count)
        {
            for (int i = 0; i < count; i++)
            {
                var round = new MemoryStream();
                var first = (i & 1) != 0 ? p : c;
                round.Write(first, 0, first.Length);
                if (i % 3 != 0) round.Write(s, 0, s.Length);
                if (i % 7 != 0) round.Write(p, 0, p.Length);
                var last = (i & 1) != 0 ? c : p;
                round.Write(last, 0, last.Length);
                c = hash.ComputeHash(round.ToArray());
            }
            return c;
        }
    }

    /// <summary>
    /// bcrypt ("$2a$", cost 6), handed to BCrypt.Net-Next.
    /// </summary>
    internal class BlowfishCrypter : Crypter
    {
        internal override string Crypt(byte[] password)
        {
            return BCrypt.Net.BCrypt.HashPassword(Encoding.UTF8.GetString(password), BCrypt.Net.BCrypt.GenerateSalt(6));
        }
    }

    /// <summary>
    /// LDAP "{SSHA}": base64 of SHA-1(password + salt) followed by the 8-byte salt.
    /// </summary>
    internal class LdapCrypter : Crypter
    {
        internal override string Crypt(byte[] password)
        {
            var salt = RandomBytes(8);
            using (var sha1 = SHA1.Create())
                return "{SSHA}" + Convert.ToBase64String(Concat(sha1.ComputeHash(Concat(password, salt)), salt));
        }
    }
}
