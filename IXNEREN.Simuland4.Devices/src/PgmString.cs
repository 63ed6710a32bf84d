/*
 * Reads and writes device text in fixed blocks through Con.ExchangePacket. PgmString128 handles up
 * to 128 one-byte characters in eight 16-byte blocks at DataOffset, and the text ends at the first
 * 0x00 or 0xFF byte. PgmString16 handles one 16-byte field addressed by two offset bytes.
 */
using IXNEREN;
using System;
using System.Collections.Generic;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Objekt na cteni a zapis 128 byte retezce.
    /// </summary>
    public class PgmString128 : PgmProtocol
    {
        protected int DataOffset;
        public PgmString128(int d)
        {
            DataOffset = d;
        }

        protected override object ReadObject()
        {
            List<byte> opacket = new List<byte>();
            StringBuilder sb = new StringBuilder();
            // Requests block offsets 0, 16, and so on up to 112 in turn; reply bytes 1 to 16 are
            // the block.
            for (int i = 0; i < 128; i += 16)
            {
                opacket.Clear();
                opacket.Add((byte)0x87);
                opacket.Add((byte)(DataOffset));
                opacket.Add((byte)(i));
                Con.ExchangePacket(opacket);
                for (int j = 0; j < 16; j++)
                {
                    int rc = opacket[1 + j];
                    // Stops at the first 0x00 or 0xFF, so later blocks are not requested; with no
                    // terminator the result is all 128 characters.
                    if (rc == 0x00 || rc == 0xFF) return sb.ToString();
                    sb.Append((char)rc);
                }
            }

            return sb.ToString();
        }

        protected override void WriteObject(object o)
        {
            List<byte> opacket = new List<byte>();
            List<byte> txt = new List<byte>();
            string rawtxt = (string)o;
            // vyplnim retezec nulami
            for (int i = 0; i < 128; i++)
            {
                // Each char keeps only its low byte, and text past 128 characters is dropped.
                if (i < rawtxt.Length) txt.Add((byte)rawtxt[i]);
                else txt.Add((byte)0);
            }

            // Blocks are sent from the highest touched one down to offset 0. Starting at the block
            // that holds position rawtxt.Length means the zero after the text is always written
            // when the text is shorter than 128. For length 20, blocks 16 and 0 go out; for length
            // 32, block 32 is sent all zeros.
            for (int i = Math.Min(rawtxt.Length / 16 * 16, 112); i >= 0; i -= 16)
            {
                opacket.Clear();
                opacket.Add((byte)0x86);
                opacket.Add((byte)(DataOffset));
                opacket.Add((byte)(i));
                for (int j = 0; j < 16; j++)
                    opacket.Add(txt[i + j]);

                Con.ExchangePacket(opacket);
            }
        }
    }
    /// <summary>
    /// 16 bytovy 
    /// </summary>
    public class PgmString16 : PgmProtocol
    {
        protected int DataOffset;
        protected int DataOffset2;
        public PgmString16(int d, int d2)
        {
            DataOffset = d;
            DataOffset2 = d2;
        }

        protected override object ReadObject()
        {
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0x7D);
            opacket.Add((byte)(DataOffset));
            opacket.Add((byte)(DataOffset2));
            Con.ExchangePacket(opacket);
            // The 16-byte field is decoded from reply index 1 by PgmProtocol.GetDescription.
            return PgmProtocol.GetDescription(opacket, 1);
        }

        protected override void WriteObject(object o)
        {
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0x7C);
            opacket.Add((byte)(DataOffset));
            opacket.Add((byte)(DataOffset2));
            string txt = (string)o;
            // Always exactly 16 bytes: shorter text is padded with zeros, and longer text is cut.
            for (int i = 0; i < 16; i++)
            {
                if (i < txt.Length) opacket.Add((byte)txt[i]);
                else opacket.Add((byte)0);
            }

            Con.ExchangePacket(opacket);
        }
    }
}
