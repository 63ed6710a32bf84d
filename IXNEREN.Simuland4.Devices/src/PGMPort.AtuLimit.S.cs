/*
 * Reads and writes a port's egress mode over a byte-packet link, mapping the codes 0 to 3 to
 * PortAtu6097EgressMode values. The constructor fixes the port number and a field selector. Only
 * field 0 is handled, so reads of any other field return null and writes to it send nothing.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmPortAtu10S : PgmProtocol
    {
        /// <summary>
        /// EgressMode is field 0, the only DataOffset value that ReadObject and WriteObject act on.
        /// </summary>
        public enum Fields
        {
            EgressMode = 0
        }

        protected int DataOffset;
        protected int Port;

        public PgmPortAtu10S(int p, int d)
        {
            Port = p;
            DataOffset = d;
        }

        protected override object ReadObject()
        {
            // The request is two bytes, 0xa5 followed by the port number; the cast to byte keeps
            // only the low eight bits of the port.
            List<byte> workingList = new List<byte>();
            workingList.Add(0xa5);
            workingList.Add((byte)Port);
            Con.ExchangePacket(workingList);

            switch (DataOffset)
            {
                case 0:
                    // After the exchange, the byte at index 1 of the same list is taken as the
                    // mode code; for example 0x02 yields NoMulticastDa, and any code above 0x03
                    // yields null.
                    switch (workingList[1])
                    {
                        case 0x03:
                            return PortAtu6097EgressMode.NoUnknownDa;
                        case 0x02:
                            return PortAtu6097EgressMode.NoMulticastDa;
                        case 0x01:
                            return PortAtu6097EgressMode.NoUnicastDa;
                        case 0x00:
                            return PortAtu6097EgressMode.All;
                        default:
                            return null;
                    }
            }
            return null;
        }

        protected override void WriteObject(object o)
        {
            List<byte> workingList = new List<byte>();
            int _num = 0;

            switch (DataOffset)
            {
                case 0:
                    // The object is unboxed as a PortAtu6097EgressMode, and each value maps back
                    // to the code that ReadObject decodes, so NoUnicastDa becomes 0x01.
                    switch ((PortAtu6097EgressMode)o)
                    {
                        case PortAtu6097EgressMode.NoUnknownDa:
                            _num = 0x03;
                            break;
                        case PortAtu6097EgressMode.NoMulticastDa:
                            _num = 0x02;
                            break;
                        case PortAtu6097EgressMode.NoUnicastDa:
                            _num = 0x01;
                            break;
                        case PortAtu6097EgressMode.All:
                            _num = 0x00;
                            break;
                    }
                    break;
                default:
                    return;
            }
            // The write packet is 0xa4, the port, then the mode code, and the list is not
            // inspected after the exchange.
            workingList.Add(0xa4);
            workingList.Add((byte)Port);
            workingList.Add((byte)(_num & 0xFF));
            Con.ExchangePacket(workingList);
        }
    }
}
