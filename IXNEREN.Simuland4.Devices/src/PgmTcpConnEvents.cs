/*
 * Reads and writes two settings over SNMP, selected by DataOffset. Offset 1 is a scalar integer at
 * a fixed identifier, and offset 2 is a string in column 5 of a table, with Index as the row.
 * Other offsets read as null, and writes to them send nothing.
 */
using System;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmTcpConnEvents : PgmProtocol
    {
        protected int DataOffset;
        protected int Index;


        public PgmTcpConnEvents(int idx, int d)
        {
            DataOffset = d;
            Index = idx;
        }

        protected override object ReadObject()
        {
            switch (DataOffset)
            {
                case 1:
                    {
                        return (int)Con.SnmpGetIxneren("1.8.8.10.0", 1);
                    }

                case 2:
                    {
                        string SaveNessage = "";
                        // For Index 4 the identifier is 1.8.8.16.1.5.4.
                        SaveNessage = (string)Con.SnmpGetIxneren(string.Format("1.8.8.16.1.5.{0}", Index), SaveNessage);
                        return SaveNessage;
                    }

                default:
                    return null;
            }
        }

        protected override void WriteObject(object o)
        {
            switch (DataOffset)
            {
                case 1:
                    {
                        int value = (int)o;
                        Con.SnmpSetIxneren("1.8.8.10.0", value);
                        return;
                    }

                case 2:
                    {
                        string value4 = (string)o;
                        Con.SnmpSetIxneren(string.Format("1.8.8.16.1.5.{0}", Index), value4);
                        return;
                    }
            }




        }
    }
}
