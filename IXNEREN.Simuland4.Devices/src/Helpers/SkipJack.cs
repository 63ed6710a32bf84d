using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// SKIPJACK, the 64-bit block cipher with an 80-bit key: one 8-byte block per call, replaced
    /// by its result. Used for the encrypted device link and for .sml project files.
    /// </summary>
    public static class SkipJack
    {
        public static void Encrypt(ref byte[] block, byte[] key)
        {
            block = Process(true, block, key);
        }

        public static void Decrypt(ref byte[] block, byte[] key)
        {
            block = Process(false, block, key);
        }

        private static byte[] Process(bool encrypt, byte[] block, byte[] key)
        {
            SkipjackEngine engine = new SkipjackEngine();
            engine.Init(encrypt, new KeyParameter(key));
            byte[] result = new byte[8];
            engine.ProcessBlock(block, 0, result, 0);
            return result;
        }
    }
}
