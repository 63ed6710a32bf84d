/*
 * Reads and writes a device description of up to 16 characters as byte packets through
 * Con.ExchangePacket. A read sends request 23 and decodes the reply, while a write sends 22
 * followed by exactly 16 character bytes.
 */
using System.Collections.Generic;

using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
        public class PgmBasicDescription : IXNEREN.Simuland4.Devices.PgmProtocol
        {

            protected override object ReadObject() 
            {
                List<byte> Data = new List<byte>();
                Data.Add((byte)23);
                Con.ExchangePacket(Data);
                // GetDescription decodes from index 1, past the first reply byte.
                return GetDescription(Data, 1);
            }
            protected override void WriteObject(object o) 
            {
                // as gives null for a value that is not a string, and the Length check below then
                // throws NullReferenceException.
                string Description = o as string;
                List<byte> Data = new List<byte>();
                Data.Add((byte)22);
                // Always sends 16 bytes: "abc" becomes a, b, c plus 13 zeros, and longer text is
                // cut after 16 characters.
                for (int i=0;i<16;i++)
                {
                    if(i>=Description.Length)
                    {
                        Data.Add((byte)0);
                    }
                    else
                    {
                        // The byte cast keeps only the low 8 bits of each char, so characters
                        // above 255 are changed.
                        Data.Add((byte)Description[i]);
                    }
                }
                Con.ExchangePacket(Data);
            }
        }
}
