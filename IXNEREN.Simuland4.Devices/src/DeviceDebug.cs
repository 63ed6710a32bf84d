/*
 * Sends raw byte commands over the device connection to read slot PHY, switch and VLAN debug
 * values and to read and write switch registers. Each method builds a short packet in a list,
 * passes it to Con.ExchangePacket, and then reads the answer from that same list. The results
 * therefore depend on the exchange putting the reply bytes into the list. Constructors only
 * forward to the base class.
 */
using ShareIxneren;
using System;
using System.Collections.Generic;
using ShareIxneren.Interfaces;

namespace IXNEREN.Simuland4.Devices
{
    public class DeviceDebug:DeviceIxnerenIp
    {
        public DeviceDebug():base()
        { }
        public DeviceDebug(int v):base(v)
        { }
        public DeviceDebug(int v, string con):base(v,con)
        { }
        public DeviceDebug(int v, Connection con):base(v,con)
        { }
        protected override void InitConfig()
        {
            base.InitConfig();
        }

        /// <summary>
        /// Arguments are masked before sending: slot keeps its low two bits (5 becomes 1), and
        /// registers keep their low byte (0x1A2 becomes 0xA2). Reply bytes 1 and 2 form a
        /// big-endian 16-bit result, so 0x12 and 0x34 give 0x1234.
        /// </summary>
        public int GetDebugSlotPhy(int slot, int reg1, int reg2)
        {
            List<byte> packetTX = new List<byte>();       
            // подготовка пакета
            packetTX.Add((byte)0xDD);
            packetTX.Add((byte)0x01);
            packetTX.Add((byte)(slot & 3));
            packetTX.Add((byte)(reg1 & 0xff));
            packetTX.Add((byte)(reg2 & 0xff));
            //отправка
            Con.ExchangePacket(packetTX);
            //обработка
            return (packetTX[1] << 8) | packetTX[2];
        }

        /// <summary>
        /// Same layout and result decoding as GetDebugSlotPhy; only the second byte differs.
        /// </summary>
        public int GetDebugSlotSwitch(int slot, int reg1, int reg2)
        {
            List<byte> packetTX = new List<byte>();
            // подготовка пакета
            packetTX.Add((byte)0xDD);
            packetTX.Add((byte)0x02);
            packetTX.Add((byte)(slot & 3));
            packetTX.Add((byte)(reg1 & 0xff));
            packetTX.Add((byte)(reg2 & 0xff));
            //отправка
            Con.ExchangePacket(packetTX);
            //обработка
            return (packetTX[1] << 8) | packetTX[2];
        }

        /// <summary>
        /// Single-byte command; the reply is not examined.
        /// </summary>
        public void Test()
        {
            List<byte> packetTX = new List<byte>();
            // подготовка пакета
            packetTX.Add((byte)0x11);
            //отправка
            Con.ExchangePacket(packetTX);
        }

        public int[] GetDebugSlotVlan(int slot, int idx)
        {
            List<byte> packetTX = new List<byte>();
            // подготовка пакета
            packetTX.Add((byte)0xDD);
            packetTX.Add((byte)0x03);
            packetTX.Add((byte)(slot & 3));
            // idx is sent high byte first, so 0x0105 goes out as 0x01, 0x05, and bits above 16 are
            // dropped.
            packetTX.Add((byte)((idx >> 8) & 0xff));
            packetTX.Add((byte)(idx & 0xff));
            //отправка
            Con.ExchangePacket(packetTX);
            //обработка
            int[] ret = new int[4];
            // Builds four big-endian words from reply bytes 1 to 8. A reply shorter than nine
            // bytes throws ArgumentOutOfRangeException.
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = (packetTX[1 + 2 * i] << 8) | packetTX[2 + 2 * i];
            }
            return ret;
        }

        public int SetRegSwitch(int addr1, int addr2, int  val)
        {
            List<byte> packetTX = new List<byte>();
            // подготовка пакета
            packetTX.Add((byte)0xF0);
            packetTX.Add((byte)(addr1 & 0xff));
            packetTX.Add((byte)(addr2 & 0xff));
            // Only the low 16 bits of val are sent, high byte first.
            packetTX.Add((byte)((val >> 8) & 0xff));
            packetTX.Add((byte)(val & 0xff));
            //отправка
            Con.ExchangePacket(packetTX);
            //обработка
            if (packetTX[0] != 0x00)
                throw new Exception();
            // Reached only when reply byte 0 was zero, since any other status throws a plain
            // Exception. Bytes 1 and 2 then give the 16-bit value.
            return (packetTX[1] << 8) | packetTX[2];
        }

        public int GetRegSwitch(int addr1, int addr2)
        {
            List<byte> packetTX = new List<byte>();

            // подготовка пакета
            packetTX.Add((byte)0xF1);
            // Both address parts keep only their low byte; the reply is checked and decoded as in
            // SetRegSwitch.
            packetTX.Add((byte)(addr1 & 0xff));
            packetTX.Add((byte)(addr2 & 0xff));
            //отправка
            Con.ExchangePacket(packetTX);
            //обработка
            if (packetTX[0] != 0x00)
                throw new Exception();
            return (packetTX[1] << 8) | packetTX[2];
        }
    }
}
