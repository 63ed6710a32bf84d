using IXNEREN.Simuland4.Devices;
using Xunit;

namespace Simuland4.Tests
{
    public class SkipJackTests
    {
        // The published SKIPJACK known-answer vector.
        [Fact]
        public void KnownAnswerVectorEncryptsAndDecrypts()
        {
            byte[] key = { 0x00, 0x99, 0x88, 0x77, 0x66, 0x55, 0x44, 0x33, 0x22, 0x11 };
            byte[] plain = { 0x33, 0x22, 0x11, 0x00, 0xdd, 0xcc, 0xbb, 0xaa };
            byte[] cipher = { 0x25, 0x87, 0xca, 0xe2, 0x7a, 0x12, 0xd3, 0x00 };

            byte[] block = (byte[])plain.Clone();
            SkipJack.Encrypt(ref block, key);
            Assert.Equal(cipher, block);

            SkipJack.Decrypt(ref block, key);
            Assert.Equal(plain, block);
        }
    }
}
