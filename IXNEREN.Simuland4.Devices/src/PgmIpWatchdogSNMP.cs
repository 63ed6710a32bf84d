/*
 * Reads and writes one column of an SNMP table at OID 1.8.5.3.1.{DataOffset}.{Port}. DataType is
 * int unless the three-argument constructor sets it, and it decides whether the SNMP call carries
 * an IpAddr or an int. DataOffset decides the result kind: 2 gives an IpAddr, 3 and 5 give an int,
 * and 4 gives a bool.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmIpWatchdogSNMP : PgmProtocol
    {

        protected int DataOffset;
        protected int Port;
        protected Type DataType;

        public PgmIpWatchdogSNMP(int p, int d) {
            Port = p;
            DataOffset = d;
            DataType = typeof(int);
        }

        public PgmIpWatchdogSNMP(int p, int d, Type t)
        {
            Port = p;
            DataOffset = d;
            DataType = t;
        }

        protected override object ReadObject()
        {
            int inVal = 0;
            IpAddr ip = new IpAddr();
            // Only the exact IpAddr type matches. Offset 2 returns the ip variable, which holds a
            // device value only when this branch is taken.
            if (DataType.Equals(typeof(IpAddr)))
                ip = (IpAddr) Con.SnmpGetIxneren($"1.8.5.3.1.{DataOffset}.{Port}", ip);
            else
                inVal = (int) Con.SnmpGetIxneren($"1.8.5.3.1.{DataOffset}.{Port}", inVal);

            switch (DataOffset)
            {
                case 2:
                    return ip;
                case 3:
                case 5:
                    return inVal;
                case 4:
                    // Offset 4 is stored as 1 for true and 2 for false, so only a stored 1 reads
                    // as true.
                    return inVal == 1;
            }
            return null;
        }

        protected override void WriteObject(object o)
        {
            int num = 0;
            IpAddr ip = new IpAddr();
            switch (DataOffset)
            {
                case 2:
                    ip = (IpAddr)o;
                    break;
                case 3:
                case 5:
                    num = (int)o;
                    break;
                case 4:
                    num = (bool)o ? 1 : 2;
                    break;
                default:
                    // Offsets not listed return before any SNMP set.
                    return;
            }

            if (DataType.Equals(typeof(IpAddr)))
                Con.SnmpSetIxneren($"1.8.5.3.1.{DataOffset}.{Port}", ip);
            else
                Con.SnmpSetIxneren($"1.8.5.3.1.{DataOffset}.{Port}", num);
        }
    }
}
