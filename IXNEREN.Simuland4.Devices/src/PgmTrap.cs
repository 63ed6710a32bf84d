/*
 * Reads and writes trap settings on a device, either through SNMP OID paths or as short byte
 * packets exchanged over Con. PgmServicesTrapsSnmp prefixes its OID path with 1, 100, 8 and ties
 * one path to a second boolean OID, so that path reads as the AND of both and writes go to both.
 * PgmTrap and PgmTrap16 send a header of a command byte, DataOffset and DataOffset2, and read the
 * reply back out of the same list after ExchangePacket. They decode reply bytes 1 to 4 by
 * DataOffset into a flag, one bit of offset 2, or a raw int, and unlisted offsets give null. Their
 * writes append four value bytes, and for offset 2 they first read the current value so only bit
 * What changes.
 */
using System;
using System.Collections.Generic;
using IXNEREN.Share;
using System.Linq;
using System.ComponentModel.Design;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Service trap settings: the OID path is prefixed with 1, 100, 8 before what the caller
    /// passes.
    /// </summary>
    public class PgmServicesTrapsSnmp : PgmBaseSnmp
    {
        /// <summary>
        /// The base constructor runs first, so the three-number prefix lands in front of whatever
        /// path it stored in DataOffset, and the path checks below compare against that prefixed
        /// form.
        /// </summary>
        public PgmServicesTrapsSnmp(int idx, int[] d, Type type) : base(idx, d, type) 
        {
            var offsetModified = new int[] { 1, 100, 8 };
            // For example a caller path of {12, 5} becomes {1, 100, 8, 12, 5}.
            DataOffset = offsetModified.Concat(DataOffset).ToArray();
        }

        protected override object ReadObject()
        {
            // For this one path the read is true only when both this value and the one at {1, 8,
            // 12, 1} are true.
            if(new int[] { 1, 100, 8, 12, 5}.SequenceEqual(DataOffset))
            {
                // The cast expects the base read to return a boxed bool for this path; when it is
                // false the second OID is never queried.
                if((bool) base.ReadObject())
                {
                    // A fresh accessor for the second OID is built on each call with index 0 and
                    // type bool, and it reads over this object's connection Con.
                    var modifiedSerice = new PgmBaseSnmp(0, new int[] { 1, 8, 12, 1 }, typeof(bool));
                    return modifiedSerice.Read(Con);
                }
                else
                {
                    return false;
                }
            } 
            else
            {
                return base.ReadObject();
            }
        }

        /// <summary>
        /// Writes for any other path go only to this object's own OID.
        /// </summary>
        protected override void WriteObject(object o)
        {
            if (new int[] { 1, 100, 8, 12, 5 }.SequenceEqual(DataOffset))
            {
                // The same value is written to both OIDs, this one first.
                base.WriteObject(o);
                // If the first write throws, the second OID is left unchanged, since the two
                // writes run in sequence.
                var modifiedSerice = new PgmBaseSnmp(0, new int[] { 1, 8, 12, 1 }, typeof(bool));
                modifiedSerice.Write(Con, o);
            }
            else
            {
                base.WriteObject(o);
            }
        }
    }
    /// <summary>
    /// Trap setting read or written as a 32-bit big-endian value; DataOffset sets the type, and for
    /// offset 2 What picks one bit.
    /// </summary>
    public class PgmTrap : PgmProtocol
    {
        /// <summary>
        /// Picks the value kind in the switches below and is also sent as the second packet byte;
        /// only its low 8 bits are sent, so 258 would go out as 2 while still choosing the default
        /// case.
        /// </summary>
        protected int DataOffset;
        /// <summary>
        /// Sent as the third packet byte, truncated the same way; it plays no part in decoding.
        /// </summary>
        protected int DataOffset2;
        /// <summary>
        /// A bit index used only when DataOffset is 2; other offsets ignore it.
        /// </summary>
        protected int What;


        public PgmTrap(int d, int d2, int w)
        {
            DataOffset = d;
            DataOffset2 = d2;
            What = w;
        }

        /// <summary>
        /// The chained constructor has already set both fields; the lines below set them again with
        /// the same values.
        /// </summary>
        public PgmTrap(int d, int d2)
            : this(d, d2, 0)
        {
            DataOffset = d;
            DataOffset2 = d2;
        }

        /// <summary>
        /// Builds a three-byte request of 0x55, DataOffset and DataOffset2, and takes the reply
        /// from the same list once the exchange returns.
        /// </summary>
        protected override object ReadObject()
        {
            List<Byte> message = new List<byte>();
            message.Add(0x55);
            message.Add((byte)DataOffset);
            message.Add((byte)DataOffset2);
            
            // The list must hold at least five bytes after this call, since bytes 1 to 4 are
            // indexed right away; a shorter reply throws ArgumentOutOfRangeException.
            Con.ExchangePacket(message);
            // Reply bytes 1 to 4 form a big-endian int; for example 00 00 01 02 is 258.
            int value = (message[1]<<24) | (message[2]<<16) | (message[3]<<8) | message[4];
            switch (DataOffset)
            {
                    
                // Flag offsets: any positive value reads as true.
                case 1:
                case 3:
                case 4:
                case 5:
                case 17:
                case 18:
                case 21:
                case 22:
                case 23:
                case 24:
                case 32:
                case 34:
                case 36:
                case 38:
                case 40:
                case 42:
                case 48:
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 56:
                case 57:
                    {
                        // value is a signed int, so a reply of 80 00 00 00 is negative and reads
                        // false.
                        if(value>0)
                            return true;
                        else
                            return false;
                    }

                case 2:
                    {
                        // Offset 2 holds a bit set; What picks the bit, so What 3 tests mask 0x08.
                        if ((value & (1 << What)) > 0)
                            return true;
                        else
                            return false;
                    }
                // Offset 16 decodes like the flag group but is listed on its own; on write it
                // belongs to that group.
                case 16:
                    {
                        if (value > 0)
                            return true;
                        else
                            return false;
                    }

                // Numeric offsets return the raw 32-bit value.
                case 19:
                case 20:
                case 33:
                case 35:
                case 37:
                case 39:
                case 41:
                    {
                        // Returned boxed, so callers get an object holding an int.
                        return value;
                    }

              // Unlisted offsets, such as 0 or 6, yield null after the exchange has already taken
              // place.
              default: return null;
            }
        }

        /// <summary>
        /// The type of o must match the offset: a bool for flags and offset 2, an int for numeric
        /// offsets, otherwise the cast throws.
        /// </summary>
        protected override void WriteObject(object o)
        {
            // Stays 0 for every offset but 2.
            int oldValue = 0;
            // Offset 2 shares one value among several flags, so the current value is read first to
            // keep the other bits.
            if(DataOffset == 2)
            {
                // A separate list is used so the read reply does not mix with the write packet
                // built afterwards.
                List<Byte> m1 = new List<byte>();
                m1.Add(0x55);
                m1.Add((byte)DataOffset);
                m1.Add((byte)DataOffset2);
                Con.ExchangePacket(m1);
                oldValue = (m1[1]<<24) | (m1[2]<<16) | (m1[3]<<8) | m1[4];
            }

            List<Byte> message = new List<byte>();
            message.Add(0x54);
            message.Add((byte)DataOffset);
            message.Add((byte)DataOffset2);
            switch (DataOffset)
            {
                    
                case 1:
                case 3:
                case 4:
                case 5:
                case 16:
                case 17:
                case 18:
                case 21:
                case 22:
                case 23:
                case 24:
                case 32:
                case 34:
                case 36:
                case 38:
                case 40:
                case 42:
                case 48:
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 56:
                case 57:
                    {
                        // A non-bool o throws here before any packet is sent.
                        bool val1 = (bool)o;
                        int value = (val1 ? 1 : 0);
                        // A flag goes out as three zero bytes followed by 0 or 1.
                        message.Add(0x00);
                        message.Add(0x00);
                        message.Add(0x00);
                        message.Add((byte)value);
                        break;
                    }

                case 2:
                        {
                        bool val1 = (bool)o;
                        // Worked example: with What 3 and an old low byte of 0x0A, true gives
                        // (0x0A & ~0x08) | 0x08 = 0x0A, and false gives 0x02.
                        int value = (val1 ? 1 << What : 0);
                        oldValue &= ~(1 << What);
                        // Only the low byte is kept, since only one byte is sent; bits above 7 are
                        // dropped.
                        oldValue &= 0xFF;
                        oldValue |= value;

                        message.Add(0x00);
                        message.Add(0x00);
                        message.Add(0x00);
                        message.Add((byte)oldValue);
                        break;
                    }

                case 19:
                case 20:
                case 33:
                case 35:
                case 37:
                case 39:
                case 41:
                    {
                        // For example 258 is sent as 00 00 01 02, and -1 as FF FF FF FF.
                        int wVal = (int)o;
                        // The int is split big-endian, matching the way it is read back.
                        int dp1 = (wVal >> 24) & 0xFF;
                        int dp2 = (wVal >> 16) & 0xFF;
                        int dp3 = (wVal >> 8) & 0xFF;
                        int dp4 = (wVal) & 0xFF;

                        message.Add((byte)dp1);
                        message.Add((byte)dp2);
                        message.Add((byte)dp3);
                        message.Add((byte)dp4);
                        break;
                    }

            }


            // For offsets outside all cases no value bytes are added, so only the three-byte
            // header goes out.
            Con.ExchangePacket(message);
        }
    }
    /// <summary>
    /// Variant using commands 0xB5 and 0xB4 with the same value layout as PgmTrap.
    /// </summary>
    public class PgmTrap16 : PgmProtocol
    {
        protected int DataOffset;
        protected int DataOffset2;
        protected int What;


        /// <summary>
        /// Sets the same three fields as PgmTrap; What matters only for offset 2.
        /// </summary>
        public PgmTrap16(int d, int d2, int w)
        {
            DataOffset = d;
            DataOffset2 = d2;
            What = w;
        }

        public PgmTrap16(int d, int d2)
            : this(d, d2, 0)
        {
            DataOffset = d;
            DataOffset2 = d2;
        }

        /// <summary>
        /// Decodes exactly as PgmTrap.ReadObject; only the request byte 0xB5 differs.
        /// </summary>
        protected override object ReadObject()
        {
            List<Byte> message = new List<byte>();
            message.Add(0xB5);
            message.Add((byte)DataOffset);
            message.Add((byte)DataOffset2);

            Con.ExchangePacket(message);
            // Same big-endian assembly as in PgmTrap, so the reply also needs at least five bytes.
            int value = (message[1] << 24) | (message[2] << 16) | (message[3] << 8) | message[4];
            switch (DataOffset)
            {

                case 1:
                case 3:
                case 4:
                case 5:
                case 17:
                case 18:
                case 21:
                case 22:
                case 23:
                case 24:
                case 32:
                case 34:
                case 36:
                case 38:
                case 40:
                case 42:
                case 48:
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 56:
                case 57:
                    {
                        if (value > 0)
                            return true;
                        else
                            return false;
                    }

                case 2:
                    {
                        // Reads test bit What of offset 2, like PgmTrap.
                        if ((value & (1 << What)) > 0)
                            return true;
                        else
                            return false;
                    }
                case 16:
                    {
                        if (value > 0)
                            return true;
                        else
                            return false;
                    }

                case 19:
                case 20:
                case 33:
                case 35:
                case 37:
                case 39:
                case 41:
                    {
                        return value;
                    }

                default: return null;
            }
        }

        /// <summary>
        /// Unlike PgmTrap, the offset 2 read happens inside its case, after the write header is
        /// already built, using 0xB5 in its own list.
        /// </summary>
        protected override void WriteObject(object o)
        {
            
            List<Byte> message = new List<byte>();
            message.Add(0xB4);
            message.Add((byte) DataOffset);
            message.Add((byte) DataOffset2);

            switch (DataOffset)
            {

                case 1:
                case 3:
                case 4:
                case 5:
                case 16:
                case 17:
                case 18:
                case 21:
                case 22:
                case 23:
                case 24:
                case 32:
                case 34:
                case 36:
                case 38:
                case 40:
                case 42:
                case 48:
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 56:
                case 57:
                    {
                        // A non-bool o throws here before anything is sent.
                        bool val1 = (bool)o;
                        int value = (val1 ? 1 : 0);
                        message.Add(0x00);
                        message.Add(0x00);
                        message.Add(0x00);
                        message.Add((byte)value);
                        break;
                    }

                // The write reads the current value, then sets or clears bit What in the low byte,
                // like the read above.
                case 2:
                {
                    bool val1 = (bool)o;
                    List<Byte> m1 = new List<byte>();
                    m1.Add(0xB5);
                    m1.Add((byte)DataOffset);
                    m1.Add((byte)DataOffset2);
                    Con.ExchangePacket(m1);
                    // If this read exchange throws, no write is sent, since the write packet goes
                    // out only at the end of the method.
                    int oldValue = (m1[1] << 24) | (m1[2] << 16) | (m1[3] << 8) | m1[4];
                    int value = (val1 ? 1 << What : 0);
                    oldValue &= ~(1 << What);
                    oldValue &= 0xFF;
                    oldValue |= value;
                    message.Add(0x00);
                    message.Add(0x00);
                    message.Add(0x00);
                    message.Add((byte)oldValue);
                    break;
                }



                case 19:
                case 20:
                case 33:
                case 35:
                case 37:
                case 39:
                case 41:
                    {
                        int wVal = (int)o;
                        int dp1 = (wVal >> 24) & 0xFF;
                        int dp2 = (wVal >> 16) & 0xFF;
                        int dp3 = (wVal >> 8) & 0xFF;
                        int dp4 = (wVal) & 0xFF;

                        message.Add((byte)dp1);
                        message.Add((byte)dp2);
                        message.Add((byte)dp3);
                        message.Add((byte)dp4);
                        break;
                    }

            }


            // Offsets outside all cases send only the three-byte header.
            Con.ExchangePacket(message);
        }
    }
}
