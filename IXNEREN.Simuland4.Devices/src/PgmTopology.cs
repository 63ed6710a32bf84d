/*
 * Holds three SNMP accessors: scalars under 1.3.111.2.802.1.1.3.1.1.1, per-port columns under
 * 1.3.111.2.802.1.1.3.1.2.1, and one integer reached through the Ixneren calls at 1.9.1.0. Where a
 * column holds a flag or an address, the read result is converted to bool or MacAddr. Writes
 * always send an integer.
 */
using System;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmBasicTopologySNMP : PgmProtocol
    {
        protected int Id;

        public PgmBasicTopologySNMP(int id)
        {
            Id = id;
        }


        protected override object ReadObject()
        {
            if (Id == 6)
            {
                byte[] temp = new byte[8];
                byte[] mac = new byte[6];
                // Scalar 6 arrives as bytes, and the MAC address is taken from bytes 2 to 7, so
                // the value must be at least 8 bytes long.
                temp = (byte[])Con.SnmpGet(string.Format("1.3.111.2.802.1.1.3.1.1.1.{0}.0", Id), temp);
                for (int i = 0; i < 6; i++)
                    mac[i] = temp[2 + i];
                return new MacAddr(mac);
            }
            else
            {
                int dv = 0;
                // Other scalars return SnmpGet's result uncast, whatever its type.
                return Con.SnmpGet(string.Format("1.3.111.2.802.1.1.3.1.1.1.{0}.0", Id), dv);
            }
        }

        protected override void WriteObject(object o)
        {
            int value = (int)o;
            Con.SnmpSet(string.Format("1.3.111.2.802.1.1.3.1.1.1.{0}.0", Id), value);
        }
    }

    public class PgmPortTopologySNMP : PgmProtocol
    {
        protected int Id;
        protected int Idx;

        public PgmPortTopologySNMP(int id, int idx)
        {
            Id = id;
            Idx = idx;
        }

        protected override object ReadObject()
        {
            int data = 0;
            // The get runs for every Id, even ones that then read as null.
            data = (int)Con.SnmpGet(string.Format("1.3.111.2.802.1.1.3.1.2.1.{0}.{1}", Id, Idx), data);
            switch (Id)
            {
                case 5:
                case 13:
                    {
                        // Columns 5 and 13 are flags, and only 1 reads as true.
                        return (data == 1);
                    }

                case 3:
                case 4:
                case 15:
                case 100:
                    {
                        return data;
                    }

                
                default: return null;
            }
        }

        protected override void WriteObject(object o)
        {
            int value;
            if (o.GetType().Equals(typeof(bool)))
                value = ((bool)o ? 1 : 2);
            else
                value = (int)o;
            Con.SnmpSet(string.Format("1.3.111.2.802.1.1.3.1.2.1.{0}.{1}", Id, Idx), value);
        }
    }

    class PgmTopologyModeSNMP : PgmProtocol
    {
        protected int Id;

        public PgmTopologyModeSNMP(int id)
        {
            Id = id;
        }


        protected override object ReadObject()
        {
            int dv = 0;
            // Uses a fixed identifier regardless of Id.
            dv = (int)Con.SnmpGetIxneren("1.9.1.0", dv);
            return dv;

        }

        protected override void WriteObject(object o)
        {
            int value = (int)o;
            Con.SnmpSetIxneren("1.9.1.0", value);
        }
    }
}
