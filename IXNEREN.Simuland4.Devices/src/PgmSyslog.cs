/*
 * Holds three accessors for device settings. PgmSyslog uses the packet connection, sending a
 * four-byte header whose leading byte differs for reads and writes, and only data offset 1, a
 * flag, is decoded or encoded. PgmSyslogServersTableSNMP reads and writes columns of an indexed
 * table over SNMP, and PgmSyslogSNMP reads and writes one scalar integer. The SNMP classes build
 * object identifiers from their column or offset and row numbers.
 */
using IXNEREN.Share;
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmSyslog : PgmProtocol
    {
        protected int DataOffset;


        public PgmSyslog(int d)
        {
            DataOffset = d;
        }

        protected override object ReadObject()
        {
            List<Byte> message = new List<byte>();
            message.Add(0x71);
            message.Add(0x51);
            message.Add((byte)DataOffset);
            message.Add(0);
            Con.ExchangePacket(message);
            switch (DataOffset)
            {
                case 1:
                    {
                        // Any nonzero byte 1 of the reply reads as true.
                        return (message[1] > 0);
                    }

                default: return null;
            }
        }

        protected override void WriteObject(object o)
        {
            List<Byte> message = new List<byte>();
            message.Add(0x70);
            message.Add(0x51);
            message.Add((byte)DataOffset);
            message.Add(0);
            // Offsets other than 1 add no value byte, so the four-byte header is sent alone.
            switch (DataOffset)
            {
                case 1:
                    {
                        bool value = (bool)o;
                        message.Add((byte)(value ? 1 : 0));
                        break;
                    }
            }
            Con.ExchangePacket(message);
        }
    }

    public class PgmSyslogServersTableSNMP : PgmIndexProtocol
    {
        protected int DataOffset;
        public PgmSyslogServersTableSNMP(int id, int idx)
            : base(id, idx)
        {

        }

        protected override object ReadObject()
        {
            // Id is the column and Idx the row, both taken from the base constructor.
            switch (Id)
            {
                case 2:
                    {
                        string addr = "";
                        // Column 2 is a string; for Idx 3 the identifier is 1.8.1.22.1.2.3.
                        addr = (string)Con.SnmpGetIxneren(string.Format("1.8.1.22.1.{0}.{1}", Id, Idx), addr);
                        return addr;
                    }
                case 3:
                    {
                        int enableAlarm = 0;
                        enableAlarm = (int)(Con.SnmpGetIxneren(string.Format("1.8.1.22.1.{0}.{1}", Id, Idx), enableAlarm));
                        // Only 1 reads as true.
                        return (enableAlarm == 1);
                    }
                default: return null;
            }
        }

        protected override void WriteObject(object o)
        {
                switch (Id)
                {
                    case 2:
                        {
                            string svr = (string)o;
                            Con.SnmpSetIxneren(string.Format("1.8.1.22.1.{0}.{1}", Id, Idx), svr);
                            break;
                        }
                    case 3:
                        {
                            bool enableAlarm = (bool)o;
                            // True is written as 1 and false as 2, which the read treats as false
                            // because anything but 1 is false.
                            Con.SnmpSetIxneren(string.Format("1.8.1.22.1.{0}.{1}", Id, Idx), (enableAlarm ? 1 : 2));
                            break;
                        }
                    default: break;
                }
            
        }
    }


    public class PgmSyslogSNMP : PgmProtocol
    {
        protected int DataOffset;


        public PgmSyslogSNMP(int d)
        {
            DataOffset = d;
        }

        protected override object ReadObject()
        {
            int enableAlarm = 0;
            if (DataOffset == 1)
            {
                enableAlarm = (int)(Con.SnmpGetIxneren(string.Format("1.8.1.{0}.0", DataOffset), enableAlarm));
                // Returns the raw integer rather than a bool, so callers get values other than 0
                // and 1 as they are.
                return enableAlarm;
            }
            // Any other offset reads as null, and a write to it does nothing.
            return null;
        }

        protected override void WriteObject(object o)
        {
            int enableAlarm = 0;
            if (DataOffset == 1)
            {
                // The value must be a boxed int; a bool or any other type makes the cast throw.
                enableAlarm = (int)o;
                Con.SnmpSetIxneren(string.Format("1.8.1.{0}.0", DataOffset), enableAlarm);
            }
                
        }
    }
}
