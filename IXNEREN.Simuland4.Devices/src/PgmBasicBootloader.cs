/*
 * Sends the one-byte request 3 through Con.ExchangePacket and returns reply byte 7 as an int, or
 * -1 when the reply is too short to contain it.
 */
using System.Collections.Generic;

using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
        public class PgmBasicBootloader : IXNEREN.Simuland4.Devices.PgmProtocol
        {

            protected override object ReadObject() 
            {
                List<byte> Data = new List<byte>();
                int ret = 0;
                Data.Add((byte)3);
                Con.ExchangePacket(Data);

                // Byte 7 exists only when the reply has at least 8 bytes. A shorter reply gives
                // -1, which a real byte value 0 to 255 can never equal.
                if(Data.Count>7)
                {
                    ret = Data[7];
                }
                else
                {
                    ret = -1;
                }

                return ret;
            }
    }
}
