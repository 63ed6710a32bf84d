/*
 * Reads and writes a six-byte MAC address as byte packets through Con.ExchangePacket. A read sends
 * request 97 and copies reply bytes 1 to 6, while a write sends 96 followed by the six address
 * bytes.
 */
using System.Collections.Generic;

using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
        public class PgmBasicMacAddr : IXNEREN.Simuland4.Devices.PgmProtocol
        {

            protected override object ReadObject() 
            {
                List<byte> Data = new List<byte>();
                
                MacAddr m = new MacAddr();
                Data.Add((byte)97);
                Con.ExchangePacket(Data);
                // A single-byte reply of 0x14 returns the freshly built MacAddr unchanged instead
                // of copying bytes.
                if( (Data.Count==1) && (Data[0]==0x14) )
                {
                    return m;
                }
                else
                {
                    // Any other reply must have at least 7 bytes, or indexing throws
                    // ArgumentOutOfRangeException.
                    for(int i=0; i<6;i++)
                    {
                        m.MacBytes[i] = Data[1+i];
                    }
                    return m;
                }
            }
            protected override void WriteObject(object o) 
            {
                MacAddr m = (MacAddr)o;
                List<byte> Data = new List<byte>();
                // The packet is always 7 bytes: the request byte and the six MAC bytes in order.
                Data.Add((byte)96);
                for(int i=0; i<6;i++)
                {
                    Data.Add(m.MacBytes[i]);
                }
                Con.ExchangePacket(Data);
            }
        }
}
