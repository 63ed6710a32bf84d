/*
 * Reads and writes single fields of a five-byte per-slot record fetched with get (0x47) and stored
 * with set (0x46), both addressed by slot and sub-address 0. DataOffset picks the field: 0 is
 * reply byte 1 as a number, 1 is byte 2 mapped to BusDevExpcMap, 2 is byte 3 as a flag, and 3 is
 * bytes 4 and 5 as a big-endian 16-bit number. Writing is a read-modify-write. The current record
 * is fetched, one field is replaced, and all five bytes are sent back, so the other fields keep
 * their present values.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmEthBb : PgmProtocol
    {
        /// <summary>
        /// Sent as the second byte of both requests to pick the slot.
        /// </summary>
        protected int SlotOffset;
        /// <summary>
        /// Field selector, 0 to 3. Any other value reads as null and makes a write send nothing.
        /// </summary>
        protected int DataOffset;

        public PgmEthBb(int slot,int d)
        {
            SlotOffset = slot;
            DataOffset = d;
        }

        //Responce Dataを読んでオブジェクト化する
        protected override Object ReadObject()
        {
            List<byte> buf = new List<byte>();
            buf.Add(0x47);  //get
            buf.Add((byte)SlotOffset);
            buf.Add(0);   //BB.BusDevPortLagMap

            Con.ExchangePacket(buf);

            // One get request returns the whole record, and only the selected field is decoded
            // from it.
            switch (DataOffset)
            {
                case 0:
                    // The whole byte is returned as 0 to 255.
                    return (int)(buf[1]);
                case 1:
                    // Code 0 means None and codes 2 to 16 mean Expc1 to Expc15 (ExpcN is N + 1).
                    // Code 1 and codes above 16 also read as None.
                    switch(buf[2])
                    {
                        case 0:
                            return BusDevExpcMap.None;
                        case 2:
                            return BusDevExpcMap.Expc1;
                        case 3:
                            return BusDevExpcMap.Expc2;
                        case 4:
                            return BusDevExpcMap.Expc3;
                        case 5:
                            return BusDevExpcMap.Expc4;
                        case 6:
                            return BusDevExpcMap.Expc5;
                        case 7:
                            return BusDevExpcMap.Expc6;
                        case 8:
                            return BusDevExpcMap.Expc7;
                        case 9:
                            return BusDevExpcMap.Expc8;
                        case 10:
                            return BusDevExpcMap.Expc9;
                        case 11:
                            return BusDevExpcMap.Expc10;
                        case 12:
                            return BusDevExpcMap.Expc11;
                        case 13:
                            return BusDevExpcMap.Expc12;
                        case 14:
                            return BusDevExpcMap.Expc13;
                        case 15:
                            return BusDevExpcMap.Expc14;
                        case 16:
                            return BusDevExpcMap.Expc15;
                        default:
                            return BusDevExpcMap.None;
                    }
                case 2:
                    // Any nonzero byte reads as true.
                    return buf[3] > 0;
                case 3:
                    // Big-endian: bytes 0x12 and 0x34 give 0x1234 (4660).
                    return buf[4] << 8 | buf[5];
                default:
                    return null;
            }
        }

        //現在値を読み、Requestオブジェクトを作って送る
        protected override void WriteObject(Object o)
        {
            List<byte> buf = new List<byte>();
            // The current record is fetched first, so the set below can resend the fields that are
            // not being changed.
            buf.Add(0x47);  //get
            buf.Add((byte)SlotOffset);  
            buf.Add(0);   //BB.BusDevPortLagMap
            Con.ExchangePacket(buf);

            // Each case overwrites one byte position of the fetched reply. This needs the reply to
            // be at least six bytes long.
            switch (DataOffset)
            {
                case 0:
                    int val1 = (int)o;
                    buf[1] = (byte)val1;
                    break;
                case 1:
                    // This is the inverse of the read mapping: None gives 0, and ExpcN gives N +
                    // 1. A value not listed leaves the fetched code unchanged.
                    switch((BusDevExpcMap)o)
                    {
                        case BusDevExpcMap.None:
                            buf[2] = 0;
                            break;
                        case BusDevExpcMap.Expc1:
                            buf[2] = 2;
                            break;
                        case BusDevExpcMap.Expc2:
                            buf[2] = 3;
                            break;
                        case BusDevExpcMap.Expc3:
                            buf[2] = 4;
                            break;
                        case BusDevExpcMap.Expc4:
                            buf[2] = 5;
                            break;
                        case BusDevExpcMap.Expc5:
                            buf[2] = 6;
                            break;
                        case BusDevExpcMap.Expc6:
                            buf[2] = 7;
                            break;
                        case BusDevExpcMap.Expc7:
                            buf[2] = 8;
                            break;
                        case BusDevExpcMap.Expc8:
                            buf[2] = 9;
                            break;
                        case BusDevExpcMap.Expc9:
                            buf[2] = 10;
                            break;
                        case BusDevExpcMap.Expc10:
                            buf[2] = 11;
                            break;
                        case BusDevExpcMap.Expc11:
                            buf[2] = 12;
                            break;
                        case BusDevExpcMap.Expc12:
                            buf[2] = 13;
                            break;
                        case BusDevExpcMap.Expc13:
                            buf[2] = 14;
                            break;
                        case BusDevExpcMap.Expc14:
                            buf[2] = 15;
                            break;
                        case BusDevExpcMap.Expc15:
                            buf[2] = 16;
                            break;
                    }
                    break;
                case 2:
                    bool val2 = (bool)o;
                    buf[3] = (byte)(val2?1:0);
                    break;
                case 3:
                    int val3 = (int)o;
                    buf[4] = (byte)(val3 >> 8);
                    buf[5] = (byte)(val3 & 0xff);
                    break;
                // An unknown field returns without sending a set, so the device record is left as
                // it was.
                default:
                    return;
            }

            //setパケットを作る
            List<byte> buf2 = new List<byte>();
            buf2.Add(0x46);  //set
            buf2.Add((byte)SlotOffset);
            buf2.Add(0);    //BB.BusDevPortLagMap

            // Copies reply bytes 1 to 5, with the one field changed, after the three-byte set
            // header.
            for(int i=0;i<5;i++)
            {
                buf2.Add(buf[1 + i]);
            }
            //パケットを送る
            Con.ExchangePacket(buf2);
        }
    }
}
