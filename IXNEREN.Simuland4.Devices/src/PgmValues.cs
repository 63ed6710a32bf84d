/*
 * Reads and writes device settings by building byte packets, passing them to the connection's
 * ExchangePacket, and then reading the reply back out of the same list. The register classes (PHY,
 * switch, 16-bit switch and 8995 switch) send a command code with an address and register. They
 * return the whole value, one bit as a bool, or a bit range as an int. When a write touches only a
 * bit or a range, it reads the register first and merges, so the other bits keep their value. The
 * speed, egress-mode and rate-out classes work on top of these register classes or PgmPortBb
 * instead of building packets. The rate-in and rate-limit classes decode a fixed block from one
 * reply and send the whole block back after changing their field. In the rate classes a selector
 * given to the constructor picks the value an instance handles, and a read with a selector that
 * has no case returns null.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    #region 値プログラム
    /// <summary>
    /// Slot,Port,Data
    /// </summary>
    public class PgmRateInBb : PgmProtocol
    {
        /// <summary>
        /// Selector: 0 gives the computed rate as an int and 1 gives the request flag as a bool.
        /// Any other value reads as null.
        /// </summary>
        protected int DataOffset;
        protected int Slot;
        protected int Port;

        /// <summary>
        /// Slot and Port are cast to byte when they are sent, so only their low 8 bits reach the
        /// device.
        /// </summary>
        public PgmRateInBb(int s, int p, int d)
        {
            this.Slot = s;
            this.Port = p;

            DataOffset = d;
        }

        /// <summary>
        /// Sends a 4-byte read request (command, slot, port, 0) and then unpacks reply bytes 1 to
        /// 16 into eight 16-bit words. The reply must therefore hold at least 17 bytes, or the
        /// indexing throws.
        /// </summary>
        protected override object ReadObject()
        {
            List<byte> buf = new List<byte>();

            buf.Add((byte)EnumAtu.RcosgdAtuRateIntv);
            buf.Add((byte)Slot);
            buf.Add((byte)Port);
            buf.Add((byte)0);

            this.Con.ExchangePacket(buf);

            int[] tbl = new int[8];

            for (int i = 0; i < tbl.Length; i++)
            {
                // Each word is big-endian: byte 1+2i is the high half and byte 2+2i the low half.
                // For example, 0x12 then 0x34 gives 0x1234.
                int bh = buf[1 + 2 * i];
                int bl = buf[2 + 2 * i];
                tbl[i] = (bh << 8) + bl;
            }

            // TimeInterval is the low 12 bits of word 1.
            int TimeInterval = tbl[1] & 0xFFF;
            int ByteCount = tbl[2];//1Itemを0とカウントして16回毎に1減るので、倍にすればByteCountとしてほぼ正しい
            // RxByte is a 24-bit value: bits 4 to 15 of word 3 give its low 12 bits, and the low
            // 12 bits of word 4 give its upper 12. For example, word 3 = 0x0AB0 and word 4 =
            // 0x0001 give 0x0AB + 0x1000 = 0x10AB.
            int RxByte = ((tbl[3] & 0xFFF0) >> 4) + ((tbl[4] & 0xFFF) << 12);
            // TxByte is also 24 bits: all of word 5 is the low 16 bits, and the low byte of word 6
            // supplies bits 16 to 23.
            int TxByte = tbl[5] + ((tbl[6] & 0xFF) << 16);

            // The request flag is bit 15 of word 0.
            bool RequestFlag = (tbl[0] & 0x8000) > 0 ? true : false;

            switch (this.DataOffset)
            {
                case 0:
                    int val = 0;
                    try
                    {
                        // The rate is the Tx/Rx difference times 8, divided by the interval and
                        // then by 1000. For example, a difference of 6,250,000 with interval 10
                        // gives 5,000,000 and then 5000. A zero interval throws
                        // DivideByZeroException, which the catch turns into 0.
                        val = 8 * (TxByte - RxByte) / TimeInterval;
                        val /= 1000;
                    }
                    catch
                    {
                        val = 0;
                    }
                    return val;
                case 1:
                    return RequestFlag;
            }

            return null;
        }

        //プログラミング方法でも,数値は初期値のままにする
        protected override void WriteObject(object o)
        {
            // Starts by reading the current block so that every bit outside the fields changed
            // below keeps the device's value. The same 8-word block is then written back with the
            // write command.
            List<byte> buf = new List<byte>();

            buf.Add((byte)EnumAtu.RcosgdAtuRateIntv);
            buf.Add((byte)Slot);
            buf.Add((byte)Port);
            buf.Add((byte)0);

            this.Con.ExchangePacket(buf);

            int[] tbl = new int[8];

            for (int i = 0; i < tbl.Length; i++)
            {
                int bh = buf[1 + 2 * i];
                int bl = buf[2 + 2 * i];
                tbl[i] = (bh << 8) + bl;
            }

            int TimeInterval = tbl[1] & 0xFFF;
            int ByteCount = tbl[2];//1Itemを0とカウントして16回毎に1減るので、(時間/(1Item毎の時間＊16))＊2が必要他もりの量 /Item
            int RxByte = ((tbl[3] & 0xFFF0) >> 4) + ((tbl[4] & 0xFFF) << 12);
            int TxByte = tbl[5] + ((tbl[6] & 0xFF) << 16);

            bool RequestFlag = (tbl[0] & 0x8000) > 0 ? true : false;

            switch (this.DataOffset)
            {
                case 0:
                    // The object must be a boxed int here (and a bool for selector 1), otherwise
                    // the cast throws InvalidCastException.
                    int rate = (int)o;

                    // A rate of 0 or less keeps the interval that was read, and ByteCount and the
                    // gap both become 0. RxByte then equals TxByte, and the read formula gives 0
                    // whenever the interval is nonzero.
                    if (rate <= 0)
                    {
                        rate = 0;
                    }
                    else if (rate > 0 && rate < 1000)
                    {
                        // The interval is chosen by magnitude so that the gap stays within 24
                        // bits. For example, 500 gets interval 100 and 5000 gets interval 10; both
                        // give a gap of 6,250,000.
                        TimeInterval = 100;
                    }
                    else if (rate < 10000)
                    {
                        TimeInterval = 10;
                    }
                    else if (rate < 1000000)
                    {
                        TimeInterval = 1;
                    }

                    // Computed in long to avoid int overflow. For example, rate 5000 and interval
                    // 10 give 50,000,000 / 3906250 = 12 after truncation.
                    ByteCount = (int)((long)rate * 1000 * TimeInterval / 3906250);

                    // TxByte is fixed and RxByte is placed gap bytes below it, so the read formula
                    // recovers the rate. For rate 5000: gap = 6,250,000, RxByte = 10,527,200, and
                    // reading gives 8 * 6,250,000 / 10 / 1000 = 5000.
                    TxByte = 16777200;
                    long gap = (long)rate * 1000 * TimeInterval / 8;
                    // A gap larger than TxByte is clamped so RxByte never goes below 0. For
                    // example, rate 500000 with interval 1 gives a gap of 62,500,000, so RxByte
                    // becomes 0.
                    RxByte = (int)(TxByte - (gap > TxByte ? TxByte : gap));
                    break;
                case 1:
                    RequestFlag = (bool)o;
                    break;

            }

            #region 値変換
            // Each mask keeps the bits of the word that the field does not own, then ORs in the
            // new field. Word 3 keeps its low 4 bits and takes RxByte's low 12 bits in bits 4 to
            // 15; word 4 keeps its top 4 bits and takes RxByte bits 12 to 23.
            tbl[1] &= 0xF000;
            tbl[1] |= 0xFFF & TimeInterval;
            tbl[2] = ByteCount;
            tbl[3] &= ~0xFFF0;
            tbl[3] |= (0xFFF & RxByte) << 4;
            tbl[4] &= 0xF000;
            tbl[4] |= 0xFFF & (RxByte >> 12);
            // TxByte is split the same way the read joined it: the low 16 bits go to word 5 and
            // bits 16 to 23 go to the low byte of word 6.
            tbl[5] = 0xFFFF & TxByte;
            tbl[6] &= 0xFF00;
            tbl[6] |= 0xFF & (TxByte >> 16);
            #endregion

            // Clears bit 15 and then sets it from RequestFlag, the same bit the read decodes.
            tbl[0] &= 0x7FFF;
            tbl[0] |= ((RequestFlag == true) ? 0x8000 : 0x0);

            // Clearに必ず入る
            tbl[0] &= 0x8000;

            // CountMode必ずFrame-to-frame interval
            tbl[3] |= 0xC;

            // RefreshRateMode必ずTimer value
            tbl[6] &= ~0x7800;

            // IntrruptMode必ずUpper & lower intrrupt
            tbl[7] &= 0x2078;
            tbl[7] |= 0x7;

            // The list is reused for the write packet: the same 4-byte header with the write
            // command, followed by the eight words high byte first. This matches the reply layout,
            // so a later read decodes what was written.
            buf.Clear();
            buf.Add((byte)EnumAtu.WcosgdAtuRateIntv);
            buf.Add((byte)Slot);
            buf.Add((byte)Port);
            buf.Add((byte)0);

            for (int i = 0; i < tbl.Length; i++)
            {
                buf.Add((byte)((tbl[i] & 0xFF00) >> 8));
                buf.Add((byte)(tbl[i] & 0xFF));
            }

            this.Con.ExchangePacket(buf);
        }
    }

    /// <summary>
    /// 6097
    /// </summary>
    public class PgmRateOut6097 : PgmProtocol
    {
        /// <summary>
        /// Selector: 0 reads a bool that is true when the timer field is nonzero, and 1 reads or
        /// writes the rate. Writes act only for 1.
        /// </summary>
        protected int W;
        protected int Port;

        /// <summary>
        /// Port is used at switch address Port + 16 for both registers.
        /// </summary>
        public PgmRateOut6097(int p, int w)
        {
            this.Port = p;
            this.W = w;
        }

        /// <summary>
        /// Reads two switch fields: register 9 bits 6 to 0 as the count (7 bits, mask 0x7F) and
        /// register 10 bits 11 to 0 as the timer (12 bits). Each read is a separate packet
        /// exchange.
        /// </summary>
        protected override object ReadObject()
        {
            List<byte> buf = new List<byte>();

            PgmRegSwitch pgmBC = new PgmRegSwitch(Port + 16, 9, 6, 0);
            int bc = (int)pgmBC.Read(this.Con);

            PgmRegSwitch pgmT = new PgmRegSwitch(Port + 16, 10, 11, 0);
            int t = (int)pgmT.Read(this.Con);

            switch (this.W)
            {
                case 0:
                    bool flag = false;
                    if (t > 0)
                    {
                        flag = true;
                    }
                    return flag;
                case 1:
                    int rate = 0;
                    if (t > 0)
                    {
                        // For example, count 5 and timer 250 give 40,000,000 / 8000 = 5000. A
                        // timer of 0 reads as rate 0 without dividing.
                        rate = 8 * bc * 1000000 / (32 * t);
                    }
                    return rate;
            }

            return null;
        }

        //プログラミング方法でも,数値は初期値のままにする
        protected override void WriteObject(object o)
        {
            switch (this.W)
            {
                case 1:
                    // The count is the rate divided by 64 below 1000, and by 1000 otherwise. The
                    // timer is then solved from the read formula, so the pair reads back close to
                    // the rate. For example, 640 gives count 10 and timer 3906, and reading gives
                    // 80,000,000 / 124,992 = 640.
                    int rate = (int)o;
                    int cnt = 1;
                    int ted = 0;

                    // A rate of 0 or less keeps count 1 and timer 0, which reads back as rate 0
                    // and flag false. Rates from 1 to 63 give count 0 and timer 0.
                    if (rate > 0)
                    {
                        if (rate < 1000)
                        {
                            cnt = rate / 64;
                            ted = 8 * cnt * 1000000 / (32 * rate);
                        }
                        else
                        {
                            cnt = rate / 1000;
                            ted = 8 * cnt * 1000000 / (32 * rate);
                        }
                    }

                    // Each PgmRegSwitch write is a read-modify-write of its bit range, so the
                    // other bits of registers 9 and 10 stay as they were. The count is stored
                    // before the timer. A count wider than 7 bits is masked by SetBits; for
                    // example, 200 is stored as 72.
                    PgmRegSwitch pgmBC = new PgmRegSwitch(Port + 16, 9, 6, 0);
                    pgmBC.Write(this.Con, cnt);

                    PgmRegSwitch pgmT = new PgmRegSwitch(Port + 16, 10, 11, 0);
                    pgmT.Write(this.Con, ted);
                    break;
            }
        }
    }

    /// <summary>
    /// 6393X
    /// </summary>
    public class PgmRateOut6393X : PgmProtocol
    {
        /// <summary>
        /// Selector: only 1 (the rate) is handled; reads with any other value return null, and
        /// writes with any other value send nothing.
        /// </summary>
        protected int W;
        protected int Port;

        public PgmRateOut6393X(int p, int w)
        {
            this.Port = p;
            this.W = w;
        }

        /// <summary>
        /// Same count register as PgmRateOut6097, but the timer is register 10 bits 13 to 0 (14
        /// bits) and the formula divides by 16 * t instead of 32 * t.
        /// </summary>
        protected override object ReadObject()
        {
            List<byte> buf = new List<byte>();

            PgmRegSwitch pgmBC = new PgmRegSwitch(Port + 16, 9, 6, 0);
            int bc = (int)pgmBC.Read(this.Con);

            PgmRegSwitch pgmT = new PgmRegSwitch(Port + 16, 10, 13, 0);
            int t = (int)pgmT.Read(this.Con);

            switch (this.W)
            {
                case 1:
                    int rate = 0;
                    if (t > 0)
                    {
                        // For example, count 50 and timer 50 give 400,000,000 / 800 = 500000.
                        rate = 8 * bc * 1000000 / (16 * t);
                    }
                    return rate;
            }

            return null;
        }

        //プログラミング方法でも,数値は初期値のままにする
        protected override void WriteObject(object o)
        {
            switch (this.W)
            {
                case 1:
                    // Each band uses a fixed timer and a count scaled to the band, so the read
                    // formula returns the rate rounded down to the band's step. For example, 5000
                    // gives count 5 and timer 500, which reads back as 5000. 5500 also gives count
                    // 5 and reads back as 5000.
                    int rate = (int)o;
                    int cnt = 1;
                    int ted = 0;

                    if (rate > 0)
                    {
                        if (rate < 1000)
                        {
                            cnt = rate / 64;
                            ted = 7812;
                        }
                        else if (rate < 100000)
                        {
                            cnt = rate / 1000;
                            ted = 500;
                        }
                        else if (rate < 1000000)
                        {
                            cnt = rate / 10000;
                            ted = 50;
                        }
                        else
                        {
                            // At 1,000,000 and above the step is 100000. For example, 2,000,000
                            // gives count 20 and timer 5, and reading gives 160,000,000 / 80 =
                            // 2,000,000.
                            cnt = rate / 100000;
                            ted = 5;
                        }
                    }

                    PgmRegSwitch pgmBC = new PgmRegSwitch(Port + 16, 9, 6, 0);
                    pgmBC.Write(this.Con, cnt);

                    PgmRegSwitch pgmT = new PgmRegSwitch(Port + 16, 10, 13, 0);
                    pgmT.Write(this.Con, ted);
                    break;
            }
        }
    }

    /// <summary>
    /// Slot,Port,Data
    /// </summary>
    public class PgmRateOut6S : PgmProtocol
    {
        /// <summary>
        /// Selector: 0 reads a bool that is true when the timer is nonzero, and 1 reads or writes
        /// the rate. Writes act only for 1.
        /// </summary>
        protected int DataOffset;
        protected int Slot;
        protected int Port;

        public PgmRateOut6S(int s, int p, int d)
        {
            this.Slot = s;
            this.Port = p;

            DataOffset = d;
        }

        /// <summary>
        /// The count comes from PgmPortBb with third argument 128 and the timer from the one with
        /// 129. Both use this slot and port, and the formula is the same as PgmRateOut6097.
        /// </summary>
        protected override object ReadObject()
        {
            List<byte> buf = new List<byte>();

            PgmPortBb pgmBC = new PgmPortBb(Slot, Port, 128);
            int bc = (int)pgmBC.Read(this.Con);

            PgmPortBb pgmT = new PgmPortBb(Slot, Port, 129);
            int t = (int)pgmT.Read(this.Con);

            switch (this.DataOffset)
            {
                case 0:
                    bool flag = false;
                    if (t > 0)
                    {
                        flag = true;
                    }
                    return flag;
                case 1:
                    int rate = 0;
                    if (t > 0)
                    {
                        rate = 8 * bc * 1000000 / (32 * t);
                    }
                    return rate;
            }

            return null;
        }

        //プログラミング方法でも,数値は初期値のままにする
        protected override void WriteObject(object o)
        {
            switch (this.DataOffset)
            {
                case 1:
                    // Same count and timer solving as PgmRateOut6097. For example, 5000 gives
                    // count 5 and timer 40,000,000 / 160,000 = 250, which reads back as 5000.
                    // Rates of 0 or less leave count 1 and timer 0.
                    int rate = (int)o;
                    int cnt = 1;
                    int ted = 0;

                    if (rate > 0)
                    {
                        if (rate < 1000)
                        {
                            cnt = rate / 64;
                            ted = 8 * cnt * 1000000 / (32 * rate);
                        }
                        else
                        {
                            cnt = rate / 1000;
                            ted = 8 * cnt * 1000000 / (32 * rate);
                        }
                    }

                    // The count is written before the timer, each through its own PgmPortBb
                    // instance.
                    PgmPortBb pgmBC = new PgmPortBb(Slot, Port, 128);
                    pgmBC.Write(this.Con, cnt);

                    PgmPortBb pgmT = new PgmPortBb(Slot, Port, 129);
                    pgmT.Write(this.Con, ted);
                    break;
            }
        }
    }

    /// <summary>
    /// Slot,Port,Data
    /// </summary>
    public class PgmRateOutBb : PgmProtocol
    {
        /// <summary>
        /// Selector: 0 reads a bool that is true when the timer is nonzero, and 1 reads or writes
        /// the rate. Writes act only for 1.
        /// </summary>
        protected int DataOffset;
        protected int Slot;
        protected int Port;

        public PgmRateOutBb(int s, int p, int d)
        {
            this.Slot = s;
            this.Port = p;

            DataOffset = d;
        }

        /// <summary>
        /// Reads the count from PgmPortBb with third argument 128 and the timer from the one with
        /// 129, then applies the same formula as PgmRateOut6S.
        /// </summary>
        protected override object ReadObject()
        {
            List<byte> buf = new List<byte>();

            PgmPortBb pgmBC = new PgmPortBb(Slot, Port, 128);
            int bc = (int)pgmBC.Read(this.Con);

            PgmPortBb pgmT = new PgmPortBb(Slot, Port, 129);
            int t = (int)pgmT.Read(this.Con);

            switch (this.DataOffset)
            {
                case 0:
                    bool flag = false;
                    if (t > 0)
                    {
                        flag = true;
                    }
                    return flag;
                case 1:
                    int rate = 0;
                    if (t > 0)
                    {
                        rate = 8 * bc * 1000000 / (32 * t);
                    }
                    return rate;
            }

            return null;
        }

        //プログラミング方法でも,数値は初期値のままにする
        protected override void WriteObject(object o)
        {
            switch (this.DataOffset)
            {
                case 1:
                    // Same solving as PgmRateOut6S. For example, 640 gives count 10 and timer
                    // 3906, which reads back as 640.
                    int rate = (int)o;
                    int cnt = 1;
                    int ted = 0;

                    if (rate > 0)
                    {
                        if (rate < 1000)
                        {
                            cnt = rate / 64;
                            ted = 8 * cnt * 1000000 / (32 * rate);
                        }
                        else
                        {
                            cnt = rate / 1000;
                            ted = 8 * cnt * 1000000 / (32 * rate);
                        }
                    }

                    PgmPortBb pgmBC = new PgmPortBb(Slot, Port, 128);
                    pgmBC.Write(this.Con, cnt);

                    PgmPortBb pgmT = new PgmPortBb(Slot, Port, 129);
                    pgmT.Write(this.Con, ted);
                    break;
            }
        }
    }

    /// <summary>
    /// Port,Data
    /// </summary>
    public class PgmRateUniIngress : PgmRateUni
    {
        /// <summary>
        /// Fixes the direction byte sent in each request to Ingress (1).
        /// </summary>
        public PgmRateUniIngress(int p, int w) : base(p, w, RateDirection.Ingress)
        {
        }
    }

    /// <summary>
    /// Port,Data
    /// </summary>
    public class PgmRateUniEgress : PgmRateUni
    {
        /// <summary>
        /// Fixes the direction byte sent in each request to Egress (2).
        /// </summary>
        public PgmRateUniEgress(int p, int w) : base(p, w, RateDirection.Egress)
        {
        }
    }

    /// <summary>
    /// Port,Data
    /// </summary>
    public abstract class PgmRateUni : PgmProtocol
    {
        /// <summary>
        /// Each request carries Port and RateDir as single bytes after the command code.
        /// </summary>
        protected int Port;
        protected RateDirection RateDir;
        /// <summary>
        /// Selector: 0 is the enable flag as a bool, and 1 is the limit as an int. Any other value
        /// reads as null.
        /// </summary>
        protected int W;

        protected PgmRateUni(int p, int w, RateDirection d)
        {
            this.Port = p;
            this.RateDir = d;
            this.W = w;
        }

        /// <summary>
        /// Wraps the reply payload after the 3-byte header. The properties read and change that
        /// copy, and WriteData sends it back.
        /// </summary>
        private class PgmRateUniData
        {
            //0xC5 Read Request  p,dir -> 変更するとき 0xC4
            //[0] Enable(1) / Disable(0)
            //[1] Limit_kbps 下位
            //[2] Limit_kbps
            //[3] Limit_kbps
            //[4] Limit_kbps 上位

            const int OFFSET_B_Enable = 0;

            const int OFFSET_B_Limit_kbps = 1;

            public List<byte> Data { get; private set; }

            /// <summary>
            /// GetRange makes a new list, so changes to Data do not touch the reply list. The reply
            /// must have at least 3 bytes or GetRange throws. With exactly 3 bytes Data is empty,
            /// and both properties would throw.
            /// </summary>
            public PgmRateUniData(List<byte> data)
            {
                //0xC5 Read Request  p,dir -> 変更するとき 0xC4
                //[0] 0xC5
                //[1] Port
                //[2] Direction
                Data = data.GetRange(3, data.Count - 3);
            }

            public bool Enable
            {
                get
                {
                    // True only when the byte is exactly 1; any other value reads as false.
                    return Data[OFFSET_B_Enable] == 1;
                }
                set
                {
                    Data[OFFSET_B_Enable] = (byte)(value == true ? 1 : 0);
                }
            }

            public int Limit_kbps
            {
                get
                {
                    // The four bytes are little-endian. For example, 0x10, 0x27, 0x00, 0x00 gives
                    // 10000. A top byte of 0x80 or more gives a negative int.
                    return Data[OFFSET_B_Limit_kbps    ] +
                          (Data[OFFSET_B_Limit_kbps + 1] << 8) +
                          (Data[OFFSET_B_Limit_kbps + 2] << 16) +
                          (Data[OFFSET_B_Limit_kbps + 3] << 24);
                }
                set
                {
                    // Stores the low byte first, the reverse of the getter, so any int, including
                    // a negative one, round-trips exactly.
                    Data[OFFSET_B_Limit_kbps    ] = (byte)((value      ) & 0xFF);
                    Data[OFFSET_B_Limit_kbps + 1] = (byte)((value >> 8 ) & 0xFF);
                    Data[OFFSET_B_Limit_kbps + 2] = (byte)((value >> 16) & 0xFF);
                    Data[OFFSET_B_Limit_kbps + 3] = (byte)((value >> 24) & 0xFF);
                }
            }
        }

        /// <summary>
        /// Sends command, port and direction, then builds the payload view from the reply left in
        /// the same list.
        /// </summary>
        private PgmRateUniData ReadData()
        {
            List<byte> buf = new List<byte>();

            buf.Add((byte)EnumAtu.RcosRateLimit);
            buf.Add((byte)Port);
            buf.Add((byte)RateDir);

            this.Con.ExchangePacket(buf);
            return new PgmRateUniData(buf);
        }

        /// <summary>
        /// Sends every payload byte back after the header, including bytes this class does not
        /// interpret, so they are written back as they were read.
        /// </summary>
        private void WriteData(PgmRateUniData d)
        {
            List<byte> buf = new List<byte>();

            buf.Add((byte)EnumAtu.WcosRateLimit);
            buf.Add((byte)Port);
            buf.Add((byte)RateDir);

            for (int i = 0; i < d.Data.Count; i++)
            {
                buf.Add(d.Data[i]);
            }
            this.Con.ExchangePacket(buf);
        }

        protected override object ReadObject()
        {
            PgmRateUniData d = ReadData();
            switch (this.W)
            {
                case 0:
                    return d.Enable;
                case 1:
                    return d.Limit_kbps;
            }
            return null;
        }

        /// <summary>
        /// Read-modify-write: the current block is fetched, one field is changed, and the whole
        /// block is sent. With a selector other than 0 or 1, the block is written back unchanged.
        /// </summary>
        protected override void WriteObject(object o)
        {
            PgmRateUniData d = ReadData();
            switch (this.W)
            {
                case 0:
                    d.Enable = (bool)o;
                    break;
                case 1:
                    d.Limit_kbps = (int)o;
                    break;
            }
            WriteData(d);
        }

        /// <summary>
        /// The numeric values are what is sent as the direction byte.
        /// </summary>
        protected enum RateDirection
        {
            Ingress = 1,
            Egress = 2
        }
    }

    /// <summary>
    /// port, offset, bit
    /// </summary>
    public class PgmRegPhy : PgmProtocol
    {
        /// <summary>
        /// Bit, BitH and BitL use -1 for "not set". A single bit gives a bool, a range (BitL set)
        /// gives an int, and neither gives the whole 16-bit value. When both are set, Bit takes
        /// precedence.
        /// </summary>
        protected int Address;
        protected int Register;
        protected int Bit;
        protected int BitH;
        protected int BitL;

        #region コンストラクタ

        public PgmRegPhy(int adr, int reg) : base()
        {
            this.Address = adr;
            this.Register = reg;
            this.Bit = -1;
            this.BitH = -1;
            this.BitL = -1;
        }

        public PgmRegPhy(int adr, int reg, int bit) : this(adr, reg)
        {
            this.Bit = bit;
        }

        public PgmRegPhy(int adr, int reg, int bitH, int bitL) : this(adr, reg)
        {
            this.BitH = bitH;
            this.BitL = bitL;
        }

        #endregion コンストラクタ

        /// <summary>
        /// Sends command, address and register, and takes reply bytes 1 and 2 as a big-endian
        /// 16-bit value. For example, 0x01 and 0x40 give 0x0140.
        /// </summary>
        protected override object ReadObject()
        {
            List<byte> buf = new List<byte>();

            buf.Add((byte)EnumAtu.RcosgdPhy);
            buf.Add((byte)this.Address);
            buf.Add((byte)this.Register);

            this.Con.ExchangePacket(buf);

            int val = (buf[1] << 8) | buf[2];

            if (this.Bit >= 0)
            {
                return this.GetBit(val, this.Bit);
            }
            if (this.BitL >= 0)
            {
                return this.GetBits(val, this.BitH, this.BitL);
            }

            return val;
        }

        /// <summary>
        /// In bit and range modes the register is read first and only the chosen bits change. In
        /// whole-register mode (int)o is sent without a read. The value is split into two bytes, so
        /// only its low 16 bits are written.
        /// </summary>
        protected override void WriteObject(object o)
        {
            List<byte> buf = new List<byte>();

            int val = 0;

            if (this.Bit >= 0)
            {
                buf.Add((byte)EnumAtu.RcosgdPhy);
                buf.Add((byte)this.Address);
                buf.Add((byte)this.Register);

                this.Con.ExchangePacket(buf);

                val = (buf[1] << 8) | buf[2];

                this.SetBit(ref val, this.Bit, (bool)o);
            }
            else if (this.BitL >= 0)
            {
                buf.Add((byte)EnumAtu.RcosgdPhy);
                buf.Add((byte)this.Address);
                buf.Add((byte)this.Register);

                this.Con.ExchangePacket(buf);

                val = (buf[1] << 8) | buf[2];

                this.SetBits(ref val, this.BitH, this.BitL, (int)o);
            }
            else
            {
                val = (int)o;
            }

            buf.Clear();

            buf.Add((byte)EnumAtu.WcosgdPhy);
            buf.Add((byte)this.Address);
            buf.Add((byte)this.Register);
            buf.Add((byte)((val & 0xFF00) >> 8));
            buf.Add((byte)(val & 0xFF));

            this.Con.ExchangePacket(buf);
        }

        /// <summary>
        /// Builds a mask of bitH - bitL + 1 ones. For example, bits 13 to 8 loop five times to give
        /// 0x3F, and the result is (data &gt;&gt; 8) &amp; 0x3F. If bitH is below bitL the loop
        /// does not run and the mask is 1.
        /// </summary>
        protected int GetBits(int data, int bitH, int bitL)
        {
            int mask = 1;
            for (int i = bitH - bitL; i > 0; i--)
            {
                mask <<= 1;
                mask |= 1;
            }
            return (data >> bitL) & mask;
        }

        /// <summary>
        /// Clears the field, then ORs in the new bits, masked so that extra high bits are dropped.
        /// For example, data 0xFFFF, bits 3 to 2 and value 1 give mask 0xC, cleared 0xFFF3, and
        /// result 0xFFF7.
        /// </summary>
        protected void SetBits(ref int data, int bitH, int bitL, int bits)
        {
            int val = data;
            int mask;
            int buf = 1;
            for (int i = bitH - bitL; i > 0; i--)
            {
                buf <<= 1;
                buf |= 1;
            }
            mask = (buf << bitL);
            val &= ~mask;
            buf = (bits << bitL) & mask;
            buf |= val;
            data = buf;
        }

        /// <summary>
        /// True only when the bit at bitPos is set.
        /// </summary>
        protected bool GetBit(int data, int bitPos)
        {
            int mask = 1 << bitPos;
            if ((data & mask) == mask)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears the bit first so that false leaves it 0, then sets it when bitValue is true.
        /// </summary>
        protected void SetBit(ref int data, int bitPos, bool bitValue)
        {
            int mask = 1 << bitPos;
            data = data & ~mask;
            if (bitValue)
            {
                data = data | mask;
            }
        }
    }

    /// <summary>
    /// port, offset, bit
    /// </summary>
    public class PgmRegPhy8995 : PgmProtocol
    {
        /// <summary>
        /// Holds the port and register combined into one address value.
        /// </summary>
        protected int Address;
        protected int Bit;
        protected int BitH;
        protected int BitL;

        #region コンストラクタ

        /// <summary>
        /// The port goes into bits 4 and up, ORed with adr. For example, p = 2 and adr = 3 give
        /// 0x23. An adr of 16 or more overlaps the port bits.
        /// </summary>
        public PgmRegPhy8995(int p, int adr) : base()
        {
            Address = adr;
            Address |= (p << 4);
            Bit = -1;
            BitH = -1;
            BitL = -1;
        }

        public PgmRegPhy8995(int p, int adr, int bit) : this(p, adr)
        {
            Bit = bit;
        }

        public PgmRegPhy8995(int p, int adr, int bitH, int bitL) : this(p, adr)
        {
            BitH = bitH;
            BitL = bitL;
        }

        #endregion コンストラクタ
    }

    /// <summary>
    /// 1000Tポートのスピード
    /// </summary>
    internal class PgmRegPhyControl1000TSpeed : PgmProtocol
    {
        /// <summary>
        /// Used as the PHY address for register 0.
        /// </summary>
        protected int Port;

        public PgmRegPhyControl1000TSpeed(int p) : base()
        {
            this.Port = p;
        }

        /// <summary>
        /// Reads register 0 bits 13 to 0, which keeps them at their register positions. Bit 6 and
        /// bit 13 form a 2-bit size code (bit 6 weighs 2, bit 13 weighs 1), and bit 8 gives duplex.
        /// Both size bits set (code 3) returns null. For example, 0x0140 gives size 2 and full
        /// duplex, so Speed1000Fdx.
        /// </summary>
        protected override object ReadObject()
        { /*メモ
           * BMCRのビットがさす固定仕様として、
           * Bit6 bit13代は1000M指定用ビット
           * bit5 bit8代は全二重指定用ビット
           * bit13 bit 0代が100M指定用ビット
           * これらの組合せで
           * (600)Unknown
           * (202)10H
           * (200)10F
           * (2A0)100H
           * (2A2)100F
           * (240)1000H
           * (242)1000F
           * 
           * になる。
           * 
            */
            PgmRegPhy a = new PgmRegPhy(this.Port, 0, 13, 0);

            int val = (int)a.Read(this.Con);

            //bit8 1000T時、全二重なら１
            bool isFullDuplex = ((val & 0x0100) > 0) ? true : false;

            /*bit値による速度指定可能なケースは
             * 1000TFdx，1000THdx
             * 100TxFdx，100TxHdx
             * 10TxFdx，10TxHdx
             * の順
            */
            int size = 0;
            size |= ((val & 0x40) > 0) ? 2 : 0;
            size |= ((val & 0x2000) > 0) ? 1 : 0;
            //値から現在の設定を読み取る
            switch (size)
            {
                case 0:
                    return (isFullDuplex == true) ? PortSpeed1000T.Speed10Fdx : PortSpeed1000T.Speed10Hdx;
                case 1:
                    return (isFullDuplex == true) ? PortSpeed1000T.Speed100Fdx : PortSpeed1000T.Speed100Hdx;
                case 2:
                    return (isFullDuplex == true) ? PortSpeed1000T.Speed1000Fdx : PortSpeed1000T.Speed1000Hdx;
                default:
                    return null;
            }

        }

        /// <summary>
        /// Splits the enum into a duplex flag and a size code. A value not listed leaves size 0 and
        /// half duplex, which writes 10 half.
        /// </summary>
        protected override void WriteObject(object o)
        {
            int size = 0;
            bool isFullDuplex = false;

            switch ((PortSpeed1000T)o)
            {
                case PortSpeed1000T.Speed1000Fdx:
                case PortSpeed1000T.Speed100Fdx:
                case PortSpeed1000T.Speed10Fdx:
                    isFullDuplex = true;
                    break;
                case PortSpeed1000T.Speed1000Hdx:
                case PortSpeed1000T.Speed100Hdx:
                case PortSpeed1000T.Speed10Hdx:
                    isFullDuplex = false;
                    break;
            }

            switch ((PortSpeed1000T)o)
            {
                case PortSpeed1000T.Speed1000Fdx:
                case PortSpeed1000T.Speed1000Hdx:
                    size = 2;
                    break;
                case PortSpeed1000T.Speed100Fdx:
                case PortSpeed1000T.Speed100Hdx:
                    size = 1;
                    break;
                case PortSpeed1000T.Speed10Fdx:
                case PortSpeed1000T.Speed10Hdx:
                    size = 0;
                    break;
            }

            PgmRegPhy a = new PgmRegPhy(this.Port, 0, 13, 0);

            // Reads the field first so that bits other than 6, 8 and 13 are written back as they
            // were.
            int val = (int)a.Read(this.Con);

            // All three bits are set first, so subtracting each unwanted one is the same as
            // clearing it. For example, Speed100Hdx sets 0x2140, then removes 0x100 and 0x40,
            // leaving only bit 13.
            val |= 0x0100;
            val |= 0x0040;
            val |= 0x2000;

            if (isFullDuplex == false)
            {
                val -= 0x0100;
            }

            if ((size & 2) == 0)
            {
                val -= 0x0040;
            }

            if ((size & 1) == 0)
            {
                val -= 0x2000;
            }

            // This write is itself a read-modify-write of bits 13 to 0, so bits 14 and 15 of
            // register 0 are kept.
            a.Write(this.Con, val);
        }
    }

    /// <summary>
    /// 100Txポートのスピード
    /// </summary>
    public class PgmRegPhyControl100TxSpeed : PgmProtocol
    {
        protected int Port;

        public PgmRegPhyControl100TxSpeed(int p) : base()
        {
            this.Port = p;
        }

        protected override object ReadObject()
        {
            // Reads register 0 bits 13 to 8 shifted down, so val bit 0 is register bit 8 (duplex)
            // and val bit 5 is register bit 13.
            PgmRegPhy a = new PgmRegPhy(this.Port, 0, 13, 8);

            int val = (int)a.Read(this.Con);

            //bit0 100M時、全二重なら１
            bool isFullDuplex = ((val & 0x01) > 0) ? true : false;

            // Bit 5 set selects the 10 speeds and clear selects the 100 speeds, in the same way as
            // WriteObject sets them.
            if ((val & 0x0020) > 0)
            {
                return (isFullDuplex == true) ? PortSpeed100Tx.Speed10Fdx : PortSpeed100Tx.Speed10Hdx;
            }
            else
            {
                return (isFullDuplex == true) ? PortSpeed100Tx.Speed100Fdx : PortSpeed100Tx.Speed100Hdx;
            }
        }

        protected override void WriteObject(object o)
        {
            PortSpeed100Tx pSpeed = (PortSpeed100Tx)o;

            PgmRegPhy a = new PgmRegPhy(this.Port, 0, 13, 8);

            // Reads the 6-bit field first so that bits 1 to 4 keep their values.
            int val = (int)a.Read(this.Con);

            switch (pSpeed)
            {
                case PortSpeed100Tx.Speed10Fdx:
                case PortSpeed100Tx.Speed10Hdx:

                    val |= 0x0020;

                    break;
                case PortSpeed100Tx.Speed100Fdx:
                case PortSpeed100Tx.Speed100Hdx:

                    // 0xDF clears only bit 5 of the 6-bit field.
                    val &= 0x00DF;

                    break;
            }

            switch (pSpeed)
            {
                case PortSpeed100Tx.Speed100Fdx:
                case PortSpeed100Tx.Speed10Fdx:

                    val |= 0x01;

                    break;
                case PortSpeed100Tx.Speed100Hdx:
                case PortSpeed100Tx.Speed10Hdx:

                    // 0xFE clears only bit 0, the duplex bit.
                    val &= 0x00FE;

                    break;
            }

            a.Write(this.Con, val);
        }
    }

    /// <summary>
    /// 1000TポートのPHYStatus
    /// </summary>
    public class PgmRegPhyStatus1000TSpeed : PgmProtocol
    {
        protected int Port;

        public PgmRegPhyStatus1000TSpeed(int p) : base()
        {
            this.Port = p;
        }

        //suu on 1st, fdx on 3rd

        protected override object ReadObject()
        {
            // Reads switch register 0 bits 10 to 8 at address 16 + Port, shifted down: val bit 2
            // is duplex, and bits 1 and 0 are a speed code from 0 to 2. Code 3 returns null.
            PgmRegSwitch a = new PgmRegSwitch(16 + this.Port, 0, 10, 8);

            int val = (int)a.Read(this.Con);

            bool isFullDuplex = ((val & 0x04) > 0) ? true : false;

            switch (val & 0x03)
            {
                case 0:
                    return (isFullDuplex == true) ? PortSpeed1000T.Speed10Fdx : PortSpeed1000T.Speed10Hdx;
                case 1:
                    return (isFullDuplex == true) ? PortSpeed1000T.Speed100Fdx : PortSpeed1000T.Speed100Hdx;
                case 2:
                    return (isFullDuplex == true) ? PortSpeed1000T.Speed1000Fdx : PortSpeed1000T.Speed1000Hdx;
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// 100Txポートのスピード
    /// </summary>
    public class PgmRegPhyStatus100TxSpeed : PgmProtocol
    {
        protected int Port;

        public PgmRegPhyStatus100TxSpeed(int p) : base()
        {
            this.Port = p;
        }

        protected override object ReadObject()
        {
            // Reads PHY register 17 bits 14 to 13 as a 2-bit code. The low bit is duplex and the
            // high bit picks 100 over 10. For example, 3 gives Speed100Fdx.
            PgmRegPhy a = new PgmRegPhy(this.Port, 17, 14, 13);

            switch ((int)a.Read(this.Con))
            {
                case 0:
                    return PortSpeed100Tx.Speed10Hdx;
                case 1:
                    return PortSpeed100Tx.Speed10Fdx;
                case 2:
                    return PortSpeed100Tx.Speed100Hdx;
                case 3:
                    return PortSpeed100Tx.Speed100Fdx;
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// port, offset, bit
    /// </summary>
    public class PgmRegSwitch : PgmProtocol
    {
        /// <summary>
        /// Same bit-selection scheme as PgmRegPhy: Bit, BitH and BitL default to -1, and a set Bit
        /// takes precedence over a range.
        /// </summary>
        protected int Address;
        protected int Register;
        protected int Bit;
        protected int BitH;
        protected int BitL;

        #region コンストラクタ

        public PgmRegSwitch(int adr, int reg) : base()
        {
            this.Address = adr;
            this.Register = reg;
            this.Bit = -1;
            this.BitH = -1;
            this.BitL = -1;
        }

        public PgmRegSwitch(int adr, int reg, int bit) : this(adr, reg)
        {
            this.Bit = bit;
        }

        public PgmRegSwitch(int adr, int reg, int bitH, int bitL) : this(adr, reg)
        {
            this.BitH = bitH;
            this.BitL = bitL;
        }

        #endregion コンストラクタ

        /// <summary>
        /// Same packet and decoding as PgmRegPhy, but with the switch read command. The rate-out,
        /// status and mode classes use it at address Port + 16.
        /// </summary>
        protected override object ReadObject()
        {
            List<byte> buf = new List<byte>();

            buf.Add((byte)EnumAtu.RcosgdSwitch);
            buf.Add((byte)this.Address);
            buf.Add((byte)this.Register);

            this.Con.ExchangePacket(buf);

            int val = (buf[1] << 8) | buf[2];

            if (this.Bit >= 0)
            {
                return this.GetBit(val, this.Bit);
            }
            if (this.BitL >= 0)
            {
                return this.GetBits(val, this.BitH, this.BitL);
            }

            return val;
        }

        /// <summary>
        /// Read-modify-write in bit and range modes; a direct write of the low 16 bits of (int)o
        /// otherwise.
        /// </summary>
        protected override void WriteObject(object o)
        {
            List<byte> buf = new List<byte>();

            int val = 0;

            if (this.Bit >= 0)
            {
                buf.Add((byte)EnumAtu.RcosgdSwitch);
                buf.Add((byte)this.Address);
                buf.Add((byte)this.Register);

                this.Con.ExchangePacket(buf);

                val = (buf[1] << 8) | buf[2];

                this.SetBit(ref val, this.Bit, (bool)o);
            }
            else if (this.BitL >= 0)
            {
                buf.Add((byte)EnumAtu.RcosgdSwitch);
                buf.Add((byte)this.Address);
                buf.Add((byte)this.Register);

                this.Con.ExchangePacket(buf);

                val = (buf[1] << 8) | buf[2];

                this.SetBits(ref val, this.BitH, this.BitL, (int)o);
            }
            else
            {
                val = (int)o;
            }

            buf.Clear();

            buf.Add((byte)EnumAtu.WcosgdSwitch);
            buf.Add((byte)this.Address);
            buf.Add((byte)this.Register);
            buf.Add((byte)((val & 0xFF00) >> 8));
            buf.Add((byte)(val & 0xFF));

            this.Con.ExchangePacket(buf);
        }

        /// <summary>
        /// Ones mask of bitH - bitL + 1 bits, applied after shifting the field down to bit 0.
        /// </summary>
        protected int GetBits(int data, int bitH, int bitL)
        {
            int mask = 1;
            for (int i = bitH - bitL; i > 0; i--)
            {
                mask <<= 1;
                mask |= 1;
            }
            return (data >> bitL) & mask;
        }

        /// <summary>
        /// Clears the field and ORs in the new value masked to the field width. For example,
        /// storing 200 into bits 6 to 0 keeps 200 &amp; 0x7F = 72.
        /// </summary>
        protected void SetBits(ref int data, int bitH, int bitL, int bits)
        {
            int val = data;
            int mask;
            int buf = 1;
            for (int i = bitH - bitL; i > 0; i--)
            {
                buf <<= 1;
                buf |= 1;
            }
            mask = (buf << bitL);
            val &= ~mask;
            buf = (bits << bitL) & mask;
            buf |= val;
            data = buf;
        }

        /// <summary>
        /// True only when the bit at bitPos is set.
        /// </summary>
        protected bool GetBit(int data, int bitPos)
        {
            int mask = 1 << bitPos;
            if ((data & mask) == mask)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears and then conditionally sets the bit, so both true and false are written.
        /// </summary>
        protected void SetBit(ref int data, int bitPos, bool bitValue)
        {
            int mask = 1 << bitPos;
            data = data & ~mask;
            if (bitValue)
            {
                data = data | mask;
            }
        }
    }

    /// <summary>
    /// port, offset, bit
    /// </summary>
    public class PgmRegSwitch16 : PgmProtocol
    {
        /// <summary>
        /// Same bit-selection fields and precedence as PgmRegSwitch.
        /// </summary>
        protected int Address;
        protected int Register;
        protected int Bit;
        protected int BitH;
        protected int BitL;

        #region コンストラクタ

        public PgmRegSwitch16(int adr, int reg) : base()
        {
            this.Address = adr;
            this.Register = reg;
            this.Bit = -1;
            this.BitH = -1;
            this.BitL = -1;
        }

        public PgmRegSwitch16(int adr, int reg, int bit) : this(adr, reg)
        {
            this.Bit = bit;
        }

        public PgmRegSwitch16(int adr, int reg, int bitH, int bitL) : this(adr, reg)
        {
            this.BitH = bitH;
            this.BitL = bitL;
        }

        #endregion コンストラクタ

        /// <summary>
        /// Same 16-bit big-endian decoding as PgmRegSwitch, with the RcosgdSwitsch16 read command.
        /// </summary>
        protected override object ReadObject()
        {
            List<byte> buf = new List<byte>();

            buf.Add((byte)EnumAtu.RcosgdSwitsch16);
            buf.Add((byte)this.Address);
            buf.Add((byte)this.Register);

            this.Con.ExchangePacket(buf);

            int val = (buf[1] << 8) | buf[2];

            if (this.Bit >= 0)
            {
                return this.GetBit(val, this.Bit);
            }
            if (this.BitL >= 0)
            {
                return this.GetBits(val, this.BitH, this.BitL);
            }

            return val;
        }

        /// <summary>
        /// Read-modify-write in bit and range modes with RcosgdSwitsch16, then a write with
        /// WcosgdSwitch16. A whole-register write sends (int)o without reading.
        /// </summary>
        protected override void WriteObject(object o)
        {
            List<byte> buf = new List<byte>();

            int val = 0;

            if (this.Bit >= 0)
            {
                buf.Add((byte)EnumAtu.RcosgdSwitsch16);
                buf.Add((byte)this.Address);
                buf.Add((byte)this.Register);

                this.Con.ExchangePacket(buf);

                val = (buf[1] << 8) | buf[2];

                this.SetBit(ref val, this.Bit, (bool)o);
            }
            else if (this.BitL >= 0)
            {
                buf.Add((byte)EnumAtu.RcosgdSwitsch16);
                buf.Add((byte)this.Address);
                buf.Add((byte)this.Register);

                this.Con.ExchangePacket(buf);

                val = (buf[1] << 8) | buf[2];

                this.SetBits(ref val, this.BitH, this.BitL, (int)o);
            }
            else
            {
                val = (int)o;
            }

            buf.Clear();

            buf.Add((byte)EnumAtu.WcosgdSwitch16);
            buf.Add((byte)this.Address);
            buf.Add((byte)this.Register);
            buf.Add((byte)((val & 0xFF00) >> 8));
            buf.Add((byte)(val & 0xFF));

            this.Con.ExchangePacket(buf);
        }

        /// <summary>
        /// Ones mask of bitH - bitL + 1 bits applied after the shift down.
        /// </summary>
        protected int GetBits(int data, int bitH, int bitL)
        {
            int mask = 1;
            for (int i = bitH - bitL; i > 0; i--)
            {
                mask <<= 1;
                mask |= 1;
            }
            return (data >> bitL) & mask;
        }

        /// <summary>
        /// Keeps bits outside the field and stores only the field-width bits of the new value.
        /// </summary>
        protected void SetBits(ref int data, int bitH, int bitL, int bits)
        {
            int val = data;
            int mask;
            int buf = 1;
            for (int i = bitH - bitL; i > 0; i--)
            {
                buf <<= 1;
                buf |= 1;
            }
            mask = (buf << bitL);
            val &= ~mask;
            buf = (bits << bitL) & mask;
            buf |= val;
            data = buf;
        }

        /// <summary>
        /// True only when the bit at bitPos is set.
        /// </summary>
        protected bool GetBit(int data, int bitPos)
        {
            int mask = 1 << bitPos;
            if ((data & mask) == mask)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears and then conditionally sets the bit.
        /// </summary>
        protected void SetBit(ref int data, int bitPos, bool bitValue)
        {
            int mask = 1 << bitPos;
            data = data & ~mask;
            if (bitValue)
            {
                data = data | mask;
            }
        }
    }

    /// <summary>
    /// port, offset, bit -16ビット-を8995スイッチ用に8ビットに
    /// </summary>
    public class PgmRegSwitch8995 : PgmProtocol
    {
        /// <summary>
        /// These registers are 8 bits wide, so the request has no register byte and the value is a
        /// single byte.
        /// </summary>
        protected int Address;
        protected int Bit;
        protected int BitH;
        protected int BitL;

        #region コンストラクタ

        public PgmRegSwitch8995(int adr) : base()
        {
            Address = adr;
            Bit = -1;
            BitH = -1;
            BitL = -1;
        }

        public PgmRegSwitch8995(int adr, int bit) : this(adr)
        {
            Bit = bit;
        }

        public PgmRegSwitch8995(int adr, int bitH, int bitL) : this(adr)
        {
            BitH = bitH;
            BitL = bitL;
        }

        #endregion コンストラクタ

        /// <summary>
        /// Sends only command and address, and takes reply byte 1 as the value, so whole-register
        /// reads range from 0 to 255.
        /// </summary>
        protected override object ReadObject()
        {
            List<byte> buf = new List<byte>();

            buf.Add((byte)EnumAtu.RcosgdSwitch8995);
            buf.Add((byte)Address);

            Con.ExchangePacket(buf);

            int val = buf[1];

            if (Bit >= 0)
            {
                return GetBit(val, Bit);
            }
            if (BitL >= 0)
            {
                return GetBits(val, BitH, BitL);
            }

            return val;
        }

        /// <summary>
        /// Bit and range writes read the byte first. In every mode only the low 8 bits of the
        /// result are sent.
        /// </summary>
        protected override void WriteObject(object o)
        {
            List<byte> buf = new List<byte>();

            int val = 0;

            if (Bit >= 0)
            {
                buf.Add((byte)EnumAtu.RcosgdSwitch8995);
                buf.Add((byte)Address);

                Con.ExchangePacket(buf);

                val = buf[1];

                SetBit(ref val, Bit, (bool)o);
            }
            else if (BitL >= 0)
            {
                buf.Add((byte)EnumAtu.RcosgdSwitch8995);
                buf.Add((byte)Address);

                Con.ExchangePacket(buf);

                val = buf[1];

                SetBits(ref val, BitH, BitL, (int)o);
            }
            else
            {
                val = (int)o;
            }

            buf.Clear();

            buf.Add((byte)EnumAtu.WcosgdSwitch8995);
            buf.Add((byte)Address);
            buf.Add((byte)(val & 0xFF));

            Con.ExchangePacket(buf);
        }

        /// <summary>
        /// Ones mask of bitH - bitL + 1 bits applied after the shift down.
        /// </summary>
        protected int GetBits(int data, int bitH, int bitL)
        {
            int mask = 1;
            for (int i = bitH - bitL; i > 0; i--)
            {
                mask <<= 1;
                mask |= 1;
            }
            return (data >> bitL) & mask;
        }

        /// <summary>
        /// Keeps bits outside the field and stores only the field-width bits of the new value.
        /// </summary>
        protected void SetBits(ref int data, int bitH, int bitL, int bits)
        {
            int val = data;
            int mask;
            int buf = 1;
            for (int i = bitH - bitL; i > 0; i--)
            {
                buf <<= 1;
                buf |= 1;
            }
            mask = (buf << bitL);
            val &= ~mask;
            buf = (bits << bitL) & mask;
            buf |= val;
            data = buf;
        }

        /// <summary>
        /// True only when the bit at bitPos is set.
        /// </summary>
        protected bool GetBit(int data, int bitPos)
        {
            int mask = 1 << bitPos;
            if ((data & mask) == mask)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears and then conditionally sets the bit.
        /// </summary>
        protected void SetBit(ref int data, int bitPos, bool bitValue)
        {
            int mask = 1 << bitPos;
            data = data & ~mask;
            if (bitValue)
            {
                data = data | mask;
            }
        }
    }

    /// <summary>
    /// 0,4,reg3bit->0-2bit,modeの取得がちょっと独特
    /// </summary>
    public class PgmRegSwitchAtu6097Mode : PgmProtocol
    {
        protected int Port;


        public PgmRegSwitchAtu6097Mode(int p) : base()
        {
            // The port is stored already offset by 16, the switch address used for register 4.
            Port = p + 16;
        }

        protected override object ReadObject()
        {
            // The code works on register 4 bits 3 to 2 as a 2-bit value, so the four codes 0 to 3
            // map one-to-one to the enum.
            PgmRegSwitch p = new PgmRegSwitch(this.Port, 4, 3, 2);

            switch ((int)p.Read(this.Con))
            {
                case 0:
                    return PortAtu6097EgressMode.NoUnknownDa;
                case 1:
                    return PortAtu6097EgressMode.NoMulticastDa;
                case 2:
                    return PortAtu6097EgressMode.NoUnicastDa;
                case 3:
                    return PortAtu6097EgressMode.All;
                default:
                    return null;
            }
        }

        protected override void WriteObject(object o)
        {
            // An enum value not listed leaves code 0, which stores NoUnknownDa.
            PortAtu6097EgressMode isNoMulticast = (PortAtu6097EgressMode)o;

            PgmRegSwitch p = new PgmRegSwitch(this.Port, 4, 3, 2);

            int val = 0;

            switch (isNoMulticast)
            {
                case PortAtu6097EgressMode.NoUnknownDa:
                    val = 0;
                    break;
                case PortAtu6097EgressMode.NoMulticastDa:
                    val = 1;
                    break;
                case PortAtu6097EgressMode.NoUnicastDa:
                    val = 2;
                    break;
                case PortAtu6097EgressMode.All:
                    val = 3;
                    break;
            }

            // Goes through PgmRegSwitch range mode, so the other bits of register 4 are read and
            // kept.
            p.Write(this.Con, val);
        }
    }

    public class PgmRegSwitchBools : PgmRegSwitch
    {
        /// <summary>
        /// Bit positions inside the field read by the base class. Entry i of the bool array maps to
        /// bit PortRemap[i].
        /// </summary>
        protected int[] PortRemap;

        //コンストラクタ
        public PgmRegSwitchBools(int[] remap, int adr, int reg, int bitH, int bitL) : base(adr, reg, bitH, bitL)
        {
            //具体的なbitが必要になったときに値を提供
            List<int> ll = new List<int>();
            // Entries equal to 99 are dropped, so array positions close up. For example, remap {0,
            // 99, 2} gives PortRemap {0, 2}.
            for (int i = 0; i < remap.Length; i++)
            {
                if (remap[i] != 99)
                {
                    ll.Add(remap[i]);
                }
            }
            PortRemap = ll.ToArray();
        }

        /// <summary>
        /// The base read returns the bit range already shifted down by bitL, so the positions in
        /// PortRemap count from bitL. For example, a field value of 0b101 with PortRemap {0, 2}
        /// gives {true, true}.
        /// </summary>
        protected override object ReadObject()
        {
            /* ここの説明
             * bool型の配列として読み出し配列に戻す方法を提示しています
             * 
             * */

            int val = (int)base.ReadObject();//引数が長いので省略

            bool[] ary = new bool[this.PortRemap.Length];

            for (int i = 0; i < ary.Length; i++)
            {
                ary[i] = (val & (1 << this.PortRemap[i])) != 0;
            }
            return new MultiBools(ary);
        }

        protected override void WriteObject(object o)
        {
            /* ここの説明
             * bool型の配列で受け取った値をBB-SW-6Cの方に整合性の取れた値にして送り返す方法を提示しています
             * 
             * */

            MultiBools mb = (MultiBools)o;

            // Starts from the current field value so that bits not named in PortRemap keep their
            // state.
            int val = (int)base.ReadObject();

            // mb must not have more entries than PortRemap, or indexing PortRemap throws. Each
            // true sets its mapped bit and each false clears it.
            for (int i = 0; i < mb.Count; i++)
            {
                if (mb[i].Value)
                {
                    val |= 1 << this.PortRemap[i];
                }
                else
                {
                    val &= ~(1 << this.PortRemap[i]);
                }
            }

            // The base write reads the register again and merges only bits bitH to bitL, so bits
            // outside the field are also kept.
            base.WriteObject(val);
        }
    }
    #endregion 値プログラム
}
