/*
 * Maps one field of the device's Modbus configuration, exposed over SNMP, to a typed value. Reads
 * use SnmpGetIxneren on the connection and writes use SnmpSetIxneren. A field is identified by
 * table, offset and row index. The table-entry OID is 1.8.10.{table}.1.{offset}.{index}; when
 * table or index is -1, the scalar OID 1.8.10.{offset}.0 is used instead. Reads fetch a raw
 * integer, or an IP address for table 21 offset 5, and then convert it by table and offset. Writes
 * convert the value back first and send nothing for combinations they do not handle.
 */
using DeviceGenerator;
using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// General protocol for working with modbus tables.
    /// </summary>
    public class PgmModbus : PgmProtocol
    {
        protected int Table, DataOffset;
        protected int Index;

        public PgmModbus(int t, int d, int idx)
        {
            Table = t;
            DataOffset = d;
            Index = idx;
        }

        /// <summary>
        /// Scalar form: table and index are -1, so reads and writes both use 1.8.10.{d}.0. For
        /// example, d = 2 gives 1.8.10.2.0, and only the table -1 cases apply.
        /// </summary>
        public PgmModbus(int d)
        {
            Table = -1;
            DataOffset = d;
            Index = -1;
        }

        protected override object ReadObject()
        {
            int answer = 0;
            IpAddr answerIp = IpAddr.Parse("0.0.0.0");

            if(Table == 21 && DataOffset == 5)
            {//MBAD
                answerIp = (IpAddr)Con.SnmpGetIxneren(string.Format("1.8.10.{0}.1.{1}.{2}", Table, DataOffset, Index), answerIp);
            }
            else
            {
                if (Table != -1 && DataOffset != -1 && Index != -1)
                {
                    // For example, table 23, offset 3, index 2 queries 1.8.10.23.1.3.2.
                    answer = (int)Con.SnmpGetIxneren(string.Format("1.8.10.{0}.1.{1}.{2}", Table, DataOffset, Index), answer);
                }
                else
                {
                    // Reached when table or index is -1. If the offset is also -1, nothing is
                    // fetched and answer stays 0.
                    if (DataOffset != -1)
                    {
                        answer = (int)Con.SnmpGetIxneren(string.Format("1.8.10.{0}.0", DataOffset), answer);
                    }
                }
            }

            // The fetch above runs before a conversion is chosen, so a pair with no case below
            // still performs the get and then returns null.
            switch (Table)
            {
                case -1:
                    switch (DataOffset)
                    {
                        case 2:
                            // Booleans are stored as 1 for true and 2 for false; any raw value
                            // other than 1 reads as false.
                            return (answer == 1);

                        case 3:
                            return answer;
                    }
                    break;
                case 6:
                    switch (DataOffset)
                    {
                        case 2:
                            return (ModbusBusMode)answer;

                        case 5:
                            return (answer == 1);

                        case 6:
                            return answer;
                    }
                    break;
                case 21:
                    switch(DataOffset)
                    {//MBAD
                        case 2://slave device address
                        case 6:
                        case 8://retransmissions count
                        case 9:
                            return answer;
                        case 5://redundant destination ip
                            return answerIp;

                        case 7:
                            // Stored one lower than shown: a raw 0 is returned as 1, and the write
                            // path subtracts 1 to match.
                            return answer + 1;
                    }
                    break;

                case 23:
                    switch (DataOffset)
                    {
                        case 2://refresh rate
                        case 4:
                            return answer;

                        case 3:
                            return answer + 1;

                        case 5:
                            // This flag uses the reverse encoding: raw 2 means true, and anything
                            // else reads as false.
                            return (answer == 2);
                    }
                    break;

                case 25:
                    switch (DataOffset)
                    {
                        case 2:
                            return (answer == 1);

                        case 3:
                        case 4:
                            return (answer + 1);

                        case 16:
                        case 18:
                            return answer;
                    }                   
                    break;
            }

            return null;
        }

        protected override void WriteObject(object o)
        {
            int answer = 0;
            IpAddr answerIp = IpAddr.Parse("0.0.0.0");

            switch (Table)
            {
                case -1:
                    switch (DataOffset)
                    {
                        case 2:
                            // true is written as 1 and false as 2, the encoding the read path
                            // expects.
                            answer = ((bool)o == true) ? 1 : 2;
                            break;
                        case 3:
                            answer = (int)o;
                            break;
                        default:
                            return;
                    }
                    break;

                case 6:
                    switch (DataOffset)
                    {
                        case 2:
                        case 6:
                            answer = (int)o;
                            break;
                        case 5:
                            answer = ((bool)o == true) ? 1 : 2;
                            break;
                        case 3:
                        case 4:
                            // Offsets 3 and 4 are not writable here, so nothing is sent.
                            return;
                        default:
                            return;
                    }
                    break;

                case 21:
                    switch(DataOffset)
                    {//MBAD
                        case 2://slave device address
                        case 6:
                        case 8://retransmissions count
                        case 9:
                            answer = (int)o;
                            break;
                        case 5://redundant destination ip
                            answerIp = (IpAddr)o;
                            break;
                        case 7:
                            // Undoes the read-side +1, so a shown value of 4 is sent as 3.
                            answer = (int)(o) - 1;
                            break;
                        case 3:
                        case 4:
                            return;
                        default:
                            return;
                    }
                    break;

                case 23:
                    switch (DataOffset)
                    {
                        case 2://refresh rate
                        case 4:
                            answer = (int)o;
                            break;

                        case 3:
                            answer = (int)o - 1;
                            break;

                        case 5:
                            // Mirrors the reversed read encoding: true is sent as 2 and false as
                            // 1.
                            answer = ((bool)o == true) ? 2 : 1;
                            break;

                        default:
                            return;
                    }
                    break;

                case 25:
                    switch (DataOffset)
                    {
                        case 2:
                            answer = ((bool)o == true) ? 1 : 2;
                            break;
                        case 3:
                        case 4:
                            answer = (int)o - 1;
                            break;
                        case 16:
                        case 18:
                            answer = (int)o;
                            break;
                        default:
                            return;
                    }
                    break;

                default:
                    // Any table other than -1, 6, 21, 23 or 25 returns before any SNMP call.
                    return;
            }

            // Only the IP field is sent as an IpAddr; every other field sends the int answer.
            if (Table == 21 && DataOffset == 5)
            {//MBAD
                Con.SnmpSetIxneren(string.Format("1.8.10.{0}.1.{1}.{2}", Table, DataOffset, Index), answerIp);
            }
            else
            {
                if (Table != -1 && DataOffset != -1 && Index != -1)
                {
                    Con.SnmpSetIxneren(string.Format("1.8.10.{0}.1.{1}.{2}", Table, DataOffset, Index), answer);
                }
                else
                {
                    // Uses the same OID choice as the read path, so a value read from one OID is
                    // written back to that OID.
                    if (DataOffset != -1)
                    {
                        Con.SnmpSetIxneren(string.Format("1.8.10.{0}.0", DataOffset), answer);
                    }
                }
            }//else(table != -1 ...)
        }
    }//PgmModbus
}
