/*
 * Reads and writes data logger settings over SNMP, with DataOffset, a DlCmd value, choosing the
 * setting and Index giving the last OID part. Each setting maps to a fixed OID column under one of
 * three tables, and WriteObject uses the same OID as ReadObject for every setting. Flags use 1 for
 * true and 2 for false, row counts are shifted by one between caller and device, and a DataOffset
 * not listed reads as null and writes nothing.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmDataLogger : PgmProtocol
    {
        /// <summary>
        /// Holds a DlCmd value that selects the switch case, not a byte position.
        /// </summary>
        protected int DataOffset;

        /// <summary>
        /// Last OID component; for example, Index 2 with FilterIpAddr reads 1.8.9.2.1.3.2.
        /// </summary>
        protected int Index; 
		public PgmDataLogger(int idx, int d): base()
        {
            DataOffset = d;
            Index = idx;
		}
		protected override object ReadObject()
        {
            switch(DataOffset)
            {
                case (int)DlCmd.FilterIpAddr: 
                string s = "";
                s = (string)Con.SnmpGetIxneren(String.Format("1.8.9.2.1.3.{0}",Index), s);
                    return s;
                case (int)DlCmd.EnableStructFile: 
                    int n = 0;
                    n = (int)Con.SnmpGetIxneren(String.Format("1.8.9.2.1.5.{0}", Index), n);
                    // Only 1 is true; any other stored value, including the 2 written for false,
                    // reads as false.
                    return n==1;
                 case (int)DlCmd.EnableCamMso: 
                    int n1 = 0;
                    n1 = (int)Con.SnmpGetIxneren(String.Format("1.8.9.2.1.6.{0}", Index), n1);
                    return n1 == 1;
                 case (int)DlCmd.NbrRowsStructFile: 
                    int n2 = 0;
                    n2 = (int)Con.SnmpGetIxneren(String.Format("1.8.9.2.1.15.{0}",Index), n2);
                    // The caller's row count is one more than the stored value: a stored 99
                    // returns 100, and WriteObject subtracts one again, so the round trip is
                    // exact.
                    n2++;
                    return n2;
                 case (int)DlCmd.NbrRowsCamMsoFile:
                    int n3 = 0;
                    n3 = (int)Con.SnmpGetIxneren(String.Format("1.8.9.2.1.16.{0}", Index), n3);
                    n3++;
                    return n3;

                case (int)DlCmd.DlTelAddr: 
                    string s1 = "";
                    s1 = (string)Con.SnmpGetIxneren(String.Format("1.8.9.4.1.2.{0}", Index), s1);
                    return s1;
                case (int)DlCmd.DlTelPort:
                    int n4 = 0;
                    n4 = (int)Con.SnmpGetIxneren(String.Format("1.8.9.4.1.3.{0}", Index), n4);
                    return n4;
                case (int)DlCmd.DlTelUsername:
                    string s3 = "";
                    s3 = (string)Con.SnmpGetIxneren(String.Format("1.8.9.4.1.4.{0}", Index), s3);
                    return s3;
                case (int)DlCmd.DlTelPassword: 
                    string s4 = "";
                    s4 = (string)Con.SnmpGetIxneren(string.Format("1.8.9.4.1.5.{0}",Index), s4);
                    return s4;
                case (int)DlCmd.DlTelPath:
                    string s6 = "";
                    s6 = (string)Con.SnmpGetIxneren(String.Format("1.8.9.6.1.2.{0}",Index), s6);
                    return s6;
                case (int)DlCmd.DlTelCmdMode:
                    int n5 = 0;
                    n5 = (int)Con.SnmpGetIxneren(string.Format("1.8.9.6.1.3.{0}",Index),n5);
                    // The stored int is cast to CamCmdMode without a range check, so an unknown
                    // code gives an enum value with no named member.
                    return (CamCmdMode)n5;
            }
            return null;
        }

        protected override void WriteObject(object o)
        {
            switch (DataOffset)
            {
                case (int)DlCmd.FilterIpAddr:
                   string s = (string)o;
                    Con.SnmpSetIxneren(String.Format("1.8.9.2.1.3.{0}", Index),s);
                    return;
                case (int)DlCmd.EnableStructFile:
                    bool n = (bool)o;
                    // True sends 1 and false sends 2, the encoding ReadObject decodes.
                    Con.SnmpSetIxneren(String.Format("1.8.9.2.1.5.{0}", Index), n?1:2);
                    return;
                case (int)DlCmd.EnableCamMso:
                    bool n1 = (bool)o;
                    Con.SnmpSetIxneren(String.Format("1.8.9.2.1.6.{0}", Index),n1? 1:2);
                    return;
                case (int)DlCmd.NbrRowsStructFile:
                    int n2 = (int)o;
                    // Undoes the increment made on read; for example, a count of 1 sends 0.
                    n2--;
                    Con.SnmpSetIxneren(String.Format("1.8.9.2.1.15.{0}", Index), n2);
                    return;
                case (int)DlCmd.NbrRowsCamMsoFile:
                    int n3 = (int)o;
                    n3--;
                    Con.SnmpSetIxneren(String.Format("1.8.9.2.1.16.{0}",Index),n3);
                    return;
                case (int)DlCmd.DlTelAddr:
                    string s1 = (string)o;
                    Con.SnmpSetIxneren(String.Format("1.8.9.4.1.2.{0}",Index), s1);
                    return;
                case (int)DlCmd.DlTelPort:
                    int n4 = (int)o;
                    Con.SnmpSetIxneren(String.Format("1.8.9.4.1.3.{0}",Index), n4);
                    return;
                case (int)DlCmd.DlTelUsername:
                    string s3 = (string)o;
                    Con.SnmpSetIxneren(String.Format("1.8.9.4.1.4.{0}",Index), s3);
                    return;
                case (int)DlCmd.DlTelPassword:
                   string s4 = (string)o;
                    Con.SnmpSetIxneren(String.Format("1.8.9.4.1.5.{0}",Index),s4);
                    return;
                case (int)DlCmd.DlTelPath:
                   string s6 = (string)o;
                    Con.SnmpSetIxneren(String.Format("1.8.9.6.1.2.{0}",Index),s6);
                    return;
                case (int)DlCmd.DlTelCmdMode: 
                    // The mode is sent as its int code, the same number ReadObject casts back to
                    // CamCmdMode.
                    int n5 = (int)o;
                    Con.SnmpSetIxneren(String.Format("1.8.9.6.1.3.{0}",Index), n5);
                    return;
            }
        }
    }
}
