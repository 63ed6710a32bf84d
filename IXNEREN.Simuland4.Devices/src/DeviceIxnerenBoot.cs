/*
 * Wraps a boot-loader link. The caller opens it with Connect, reads the device identity with
 * CmdTest, writes 256-byte pages with CmdWritePageCrypt and leaves through one of the three run
 * commands. Each command builds a fresh byte list and hands it to the single shared connection
 * object.
 */
using DeviceGenerator;
using IXNEREN.Share;
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Talks to the boot loader over an EthBootIxnerenConnection; every command is a list whose
    /// first byte is the command code, exchanged in place so the reply replaces it.
    /// </summary>
    public class DeviceIxnerenBoot
    {
        /// <summary>
        /// Created once in the constructor from the connection string and shared by every command.
        /// </summary>
        private EthBootIxnerenConnection Con;
        public DeviceIxnerenBoot(string con)
        {
            Con = new EthBootIxnerenConnection(con);
        }

        public void Connect()
        {
            Con.Connect();
        }

        public void Disconnect()
        {
            Con.Disconnect();
        }

        public ProductIxneren Product { get; set; }
        public string Serial { get; set; }
        public string Description { get; set; }

        public void CmdTest()
        {
            List<byte> exData = new List<byte>();
            exData.Add((byte)1);
            Con.ExchangePacket(exData);

            // Reply byte 1 must be 90; otherwise the method throws before assigning anything, so
            // Product, Serial and Description keep their previous values.
            if (exData[1] != 90)
            {
                throw new Exception("CmdTest");
            }
            // Product Device
            int inc = 2;
            // The fields sit at fixed offsets: product from byte 2, serial from byte 5 (2+3) and
            // description from byte 12 (5+7).
            Product = PgmProtocol.GetProduct(exData, inc);

            // Serial
            inc += 3;
            Serial = PgmProtocol.GetSerial(exData, inc);

            // Description
            inc += 7;
            Description = PgmProtocol.GetDescription(exData, inc);
        }

        public void CmdWritePageCrypt(int page, byte[] baData)
        {
            List<byte> exData = new List<byte>();
            exData.Add((byte)18);
            // The page number goes out big-endian in bytes 1-4, so page 0x00000102 becomes 00 00
            // 01 02.
            exData.Add((byte)(page >> 24));
            exData.Add((byte)(page >> 16));
            exData.Add((byte)(page >> 8));
            exData.Add((byte)(page >> 0));
            // Exactly the first 256 bytes of baData are sent. A shorter array throws
            // IndexOutOfRangeException, extra bytes are not sent, and the reply is not inspected.
            for (int i = 0; i < 256; i++)
            {
                exData.Add(baData[i]);
            }
            Con.ExchangePacket(exData);

        }
        public void CmdRestart()
        {
            CmdRunApp(CmdRunAppMode.Restart);
        }
        public void CmdRunSave()
        {
            CmdRunApp(CmdRunAppMode.RunSave);
        }
        public void CmdRunOnly()
        {
            CmdRunApp(CmdRunAppMode.RunOnly);
        }

        public enum CmdRunAppMode
        {
            Restart,
            RunSave,
            RunOnly,
        }
        private void CmdRunApp(CmdRunAppMode mode)
        {
            List<byte> exData = new List<byte>();
            exData.Add((byte)8);
            // The mode byte follows command code 8: Restart is 0, RunSave 1 and RunOnly 2. Any
            // other enum value adds no mode byte, so only the command byte is sent.
            switch(mode)
            {
                case CmdRunAppMode.Restart:
                    exData.Add(0);
                    break;
                case CmdRunAppMode.RunSave:
                    exData.Add(1);
                    break;
                case CmdRunAppMode.RunOnly:
                    exData.Add(2);
                    break;
            }
            Con.ExchangePacket(exData);
        }
    }
}
