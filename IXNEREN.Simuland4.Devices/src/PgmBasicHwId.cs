/*
 * Sends the same one-byte request 3 as PgmBasicBootloader, but decodes reply bytes 3 and 4 into a
 * 16-bit hardware id, or returns 0 when they are missing.
 */
using System.Collections.Generic;

using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
        public class PgmBasicHwId : IXNEREN.Simuland4.Devices.PgmProtocol
        {
            protected override object ReadObject() 
            {
                List<byte> Data = new List<byte>();
                Data.Add((byte)3);
                Con.ExchangePacket(Data);
                int ret = 0;
                // Needs at least 5 bytes so that index 4 exists. Bytes 0x01 and 0x2C give 300, and
                // a short reply gives 0.
                if (Data.Count >= 5)
                {
                    ret |= Data[3]<<8;
                    ret |= Data[4];
                }

                return ret;
            }
    }
}
