using System;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;

namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// User-based security model (RFC 3414) keys, message digests and privacy.
/// </summary>
internal static class Usm
{
    private static long _salt = new Random().Next();

    /// <summary>
    /// Length of the truncated HMAC in msgAuthenticationParameters: 12 bytes for HMAC-MD5-96 and
    /// HMAC-SHA-96, 48 for HMAC-384-SHA-512 (RFC 7860).
    /// </summary>
    internal static int DigestLength(AuthenticationDigests digest)
    {
        return digest == AuthenticationDigests.SHA512 ? 48 : 12;
    }

    private static HashAlgorithm Hash(AuthenticationDigests digest)
    {
        switch (digest)
        {
            case AuthenticationDigests.MD5: return MD5.Create();
            case AuthenticationDigests.SHA1: return SHA1.Create();
            case AuthenticationDigests.SHA512: return SHA512.Create();
            default: throw new SnmpException(SnmpException.InvalidParameters, "No digest for " + digest);
        }
    }

    /// <summary>
    /// Truncated HMAC of message under the localized key.
    /// </summary>
    internal static byte[] Digest(AuthenticationDigests digest, byte[] key, byte[] message)
    {
        HMAC hmac;
        switch (digest)
        {
            case AuthenticationDigests.MD5: hmac = new HMACMD5(key); break;
            case AuthenticationDigests.SHA1: hmac = new HMACSHA1(key); break;
            case AuthenticationDigests.SHA512: hmac = new HMACSHA512(key); break;
            default: throw new SnmpException(SnmpException.InvalidParameters, "No digest for " + digest);
        }
        using (hmac)
            return hmac.ComputeHash(message).Take(DigestLength(digest)).ToArray();
    }

    /// <summary>
    /// RFC 3414 A.2 password to key, localized to the engine: Ku is the hash of 1 MB of the
    /// password repeated, the key H(Ku || engineId || Ku).
    /// </summary>
    internal static byte[] PasswordToKey(AuthenticationDigests digest, byte[] password, byte[] engineId)
    {
        if (password.Length == 0)
            throw new SnmpException(SnmpException.InvalidParameters, "Empty SNMPv3 password");
        byte[] ku;
        using (HashAlgorithm hash = Hash(digest))
        {
            var block = new byte[64];
            int index = 0;
            for (int count = 0; count < 1048576; count += block.Length)
            {
                for (int i = 0; i < block.Length; i++)
                    block[i] = password[index++ % password.Length];
                hash.TransformBlock(block, 0, block.Length, null, 0);
            }
            hash.TransformFinalBlock(block, 0, 0);
            ku = hash.Hash;
        }
        using (HashAlgorithm hash = Hash(digest))
            return hash.ComputeHash(ku.Concat(engineId).Concat(ku).ToArray());
    }

    /// <summary>
    /// Localized privacy key as long as the protocol needs: DES 16 (key and pre-IV), AES 16, 24
    /// or 32, 3DES 32 (key and pre-IV). A key shorter than that is extended as in the 3DES USM
    /// draft: the next part is the key turned into a key again, with the key as password.
    /// </summary>
    internal static byte[] PrivacyKey(AuthenticationDigests digest, PrivacyProtocols privacy, byte[] password, byte[] engineId)
    {
        int length;
        switch (privacy)
        {
            case PrivacyProtocols.DES:
            case PrivacyProtocols.AES128: length = 16; break;
            case PrivacyProtocols.AES192: length = 24; break;
            case PrivacyProtocols.AES256:
            case PrivacyProtocols.TripleDES: length = 32; break;
            default: throw new SnmpException(SnmpException.InvalidParameters, "No privacy key for " + privacy);
        }
        byte[] key = PasswordToKey(digest, password, engineId);
        byte[] last = key;
        while (key.Length < length)
        {
            last = PasswordToKey(digest, last, engineId);
            key = key.Concat(last).ToArray();
        }
        return key.Take(length).ToArray();
    }

    /// <summary>
    /// Encrypts a scoped PDU. DES and 3DES (CBC): salt = engine boots and a counter, IV = pre-IV
    /// XOR salt, zero padding to whole blocks. AES (CFB-128, RFC 3826): salt a 64-bit counter,
    /// IV = boots, time and salt. privacyParameters receives the salt.
    /// </summary>
    internal static byte[] Encrypt(PrivacyProtocols privacy, byte[] key, int boots, int time, byte[] data, out byte[] privacyParameters)
    {
        long salt = Interlocked.Increment(ref _salt);
        if (IsAes(privacy))
        {
            privacyParameters = BigEndian((ulong)salt, 8);
            return AesCfb(key, AesIv(boots, time, privacyParameters), data, true);
        }
        privacyParameters = BigEndian((uint)boots, 4).Concat(BigEndian((uint)salt, 4)).ToArray();
        var padded = new byte[(data.Length + 7) / 8 * 8];
        Array.Copy(data, padded, data.Length);
        return Cbc(privacy, key, privacyParameters, padded, true);
    }

    internal static byte[] Decrypt(PrivacyProtocols privacy, byte[] key, int boots, int time, byte[] privacyParameters, byte[] data)
    {
        if (privacyParameters.Length != 8)
            throw new SnmpException(SnmpException.DecryptionFailed, "Privacy parameters of " + privacyParameters.Length + " bytes");
        if (IsAes(privacy))
            return AesCfb(key, AesIv(boots, time, privacyParameters), data, false);
        if (data.Length % 8 != 0)
            throw new SnmpException(SnmpException.DecryptionFailed, "Encrypted PDU is not whole blocks");
        return Cbc(privacy, key, privacyParameters, data, false);
    }

    private static bool IsAes(PrivacyProtocols privacy)
    {
        return privacy == PrivacyProtocols.AES128 || privacy == PrivacyProtocols.AES192 || privacy == PrivacyProtocols.AES256;
    }

    private static byte[] BigEndian(ulong value, int count)
    {
        var bytes = new byte[count];
        for (int i = 0; i < count; i++)
            bytes[i] = (byte)(value >> (8 * (count - 1 - i)));
        return bytes;
    }

    private static byte[] AesIv(int boots, int time, byte[] salt)
    {
        return BigEndian((uint)boots, 4).Concat(BigEndian((uint)time, 4)).Concat(salt).ToArray();
    }

    private static byte[] Cbc(PrivacyProtocols privacy, byte[] key, byte[] salt, byte[] data, bool encrypt)
    {
        using (SymmetricAlgorithm cipher = privacy == PrivacyProtocols.DES ? (SymmetricAlgorithm)DES.Create() : TripleDES.Create())
        {
            int keyLength = privacy == PrivacyProtocols.DES ? 8 : 24;
            cipher.Mode = CipherMode.CBC;
            cipher.Padding = PaddingMode.None;
            cipher.Key = key.Take(keyLength).ToArray();
            cipher.IV = key.Skip(keyLength).Take(8).Select((b, i) => (byte)(b ^ salt[i])).ToArray();
            using (ICryptoTransform transform = encrypt ? cipher.CreateEncryptor() : cipher.CreateDecryptor())
                return data.Length == 0 ? data : transform.TransformFinalBlock(data, 0, data.Length);
        }
    }

    /// <summary>
    /// CFB with 128-bit feedback, built on the AES block function so that the last block may be
    /// short (no padding).
    /// </summary>
    private static byte[] AesCfb(byte[] key, byte[] iv, byte[] data, bool encrypt)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.None;
            aes.Key = key;
            using (ICryptoTransform block = aes.CreateEncryptor())
            {
                var output = new byte[data.Length];
                var feedback = (byte[])iv.Clone();
                var stream = new byte[16];
                for (int pos = 0; pos < data.Length; pos += 16)
                {
                    block.TransformBlock(feedback, 0, 16, stream, 0);
                    int count = Math.Min(16, data.Length - pos);
                    for (int i = 0; i < count; i++)
                        output[pos + i] = (byte)(data[pos + i] ^ stream[i]);
                    Array.Copy(encrypt ? output : data, pos, feedback, 0, count);
                }
                return output;
            }
        }
    }
}
