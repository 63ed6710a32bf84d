using System.Collections.Generic;

using DeviceGenerator;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4
{
    /// <summary>
    /// Test pgm value.
    /// </summary>
    public class TestPgmRegMem : PgmProtocol
    {
        /// <summary>
        /// Address of IO.
        /// </summary>
        protected int Address = 0;

        /// <summary>
        /// Registry or into different address - special values.
        /// </summary>
        protected int Register = 0;

        /// <summary>
        /// Construktor.
        /// </summary>
        public TestPgmRegMem(int adr, int reg )
        {
            Address = adr;
            Register = reg;
        }

        /// <summary>
        /// Reads the 16-bit register value.
        /// </summary>
        /// <returns></returns>
        protected override object ReadObject()
        {
            List<byte> b = new List<byte>();

            // The request is the status IO read code, then the address and the register, each cut
            // down to one byte.
            b.Add((byte)Conv.F_PGM_STATUS_IO_READ);
            b.Add((byte)Address);
            b.Add((byte)Register);
            Con.ExchangePacket(b);

            // Assumes the reply has at least three bytes; the value is big-endian, formed from
            // bytes 1 and 2.
            return((b[1]<<8)|b[2]);
        }
    }
}
