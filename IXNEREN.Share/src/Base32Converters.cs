/*
 * Converts text to and from Base32 using the 32-character alphabet A–Z and 2–7. Encoding takes the
 * UTF-8 bytes of the text and emits 5 bits per character, padding with '=' to a multiple of 8.
 * Decoding reverses this and interprets the bytes as UTF-8.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace IXNEREN.Share
{
    public static class Base32Converters
    {
        private static readonly string Base32Chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";

        public static string Base32ToString(string base32str)
        {
            if (string.IsNullOrEmpty(base32str))
            {
                return string.Empty;
            }

            // Padding is stripped and letters are uppercased, so lower-case input decodes the
            // same. Trailing bits that do not fill a whole byte are dropped.
            base32str = base32str.TrimEnd('=').ToUpperInvariant();
            List<byte> outputBytes = new List<byte>();
            int buffer = 0;
            int bitsLeft = 0;

            foreach (char c in base32str)
            {
                // Example: "MY" gives M=12 and Y=24. The buffer becomes 12<<5|24=408 with 10 bits,
                // so one byte 408>>2=102 is emitted, which decodes to "f".
                int value = Base32Chars.IndexOf(c);
                if (value < 0)
                {
                    throw new FormatException($"Invalid Base32 character: {c}");
                }

                // Add 5 bits to buffer
                buffer = (buffer << 5) | value;
                bitsLeft += 5;

                // If we have at least 8 bits, extract a byte
                if (bitsLeft >= 8)
                {
                    bitsLeft -= 8;
                    outputBytes.Add((byte)((buffer >> bitsLeft) & 0xFF));
                }
            }
            // Bytes that are not valid UTF-8 decode to replacement characters instead of throwing.
            return Encoding.UTF8.GetString(outputBytes.ToArray());
        }

        public static string StringToBase32(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return string.Empty;
            }

            byte[] bytes = Encoding.UTF8.GetBytes(input);
            // (n+4)/5*8 is the exact padded output length, since every 5 bytes become 8
            // characters.
            StringBuilder result = new StringBuilder((bytes.Length + 4) / 5 * 8);
            int buffer = 0;
            int bitsLeft = 0;

            foreach (byte b in bytes)
            {
                // The buffer is never cleared. Old bits shift off the top of the int, but only the
                // low bits are ever read, and they are masked.
                buffer = (buffer << 8) | b;
                bitsLeft += 8;

                while (bitsLeft >= 5)
                {
                    bitsLeft -= 5;
                    // Extract top 5 bits
                    result.Append(Base32Chars[(buffer >> bitsLeft) & 0x1F]);
                }
            }

            // Handle remaining bits
            if (bitsLeft > 0)
            {
                // Example: "f" (102) emits index 12 ('M') and leaves 3 bits. These are shifted
                // left by 2 to give 408&31=24 ('Y'), and padding then yields "MY======".
                buffer <<= (5 - bitsLeft);
                result.Append(Base32Chars[buffer & 0x1F]);
            }

            // Pad to multiple of 8 characters
            while (result.Length % 8 != 0)
            {
                result.Append('=');
            }
            return result.ToString();
        }




    }
}
