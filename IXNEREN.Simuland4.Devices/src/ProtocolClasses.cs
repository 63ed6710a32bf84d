/*
 * Maps individual device settings onto SNMP objects, with one class per group of objects, each
 * overriding ReadObject and WriteObject to turn a numeric selector into an OID and a typed value.
 * The index-protocol classes take the column from Id and the row from Idx. The others hold a
 * DataOffset that picks the object and an Index that fills the row part of the OID. Reads pass
 * Con.SnmpGetIxneren a default of the expected type and cast the result; writes cast the incoming
 * object and call Con.SnmpSetIxneren. Flags travel as 1 for true and 2 for false, and several
 * Peridect settings pass through RangeParser mask conversions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;



namespace IXNEREN.Simuland4.Devices
{
    

    /// <summary>
    /// Reads and writes columns 2 and 3 as strings, with Id as the column and Idx as the row, so Id
    /// 3 with Idx 7 gives the OID string 1.8.21.11.1.3.7.
    /// </summary>
    public class PgmAaaUsersSNMP: PgmIndexProtocol
    {
        public PgmAaaUsersSNMP(int id, int idx): base(id, idx)
        {
        }
        /// <summary>
        /// The Id tested here is the same value formatted into the OID as the column, so the switch
        /// both picks the value type and limits which columns can be reached.
        /// </summary>
        protected override object ReadObject()
        {
            switch (Id)
            {
                case 2: case 3:
                    string strV = "";
                    // The empty string handed over with the OID has the type the result is cast
                    // to; a result that is not a string would make this cast throw
                    // InvalidCastException.
                    strV = (string)Con.SnmpGetIxneren(string.Format("1.8.21.11.1.{0}.{1}", Id, Idx), strV);
                    return strV;
                default: return null;
            }
        }
        /// <summary>
        /// o must be a string for columns 2 and 3; any other Id is ignored without making an SNMP
        /// call.
        /// </summary>
        protected override void WriteObject(object o)
        {
            switch (Id)
            {
                case 2: case 3:
                    string Val = (string)o;
                    Con.SnmpSetIxneren(string.Format("1.8.21.11.1.{0}.{1}", Id, Idx), Val);
                    break;
                default: break;
            }
        }
    }

    /// <summary>
    /// Column 2 is text and columns 3 to 5 are integers, using the same Id-column and Idx-row
    /// layout under 1.8.21.6.1.
    /// </summary>
    public class PgmAccountingsSNMP : PgmIndexProtocol
    {
        public PgmAccountingsSNMP(int id, int idx): base(id, idx)
        {
        }

        protected override object ReadObject()
        {
            switch (Id)
            {
                case 2:
                    string strV = "";
                    strV = (string)Con.SnmpGetIxneren(string.Format("1.8.21.6.1.{0}.{1}", Id, Idx), strV);
                    return strV;
                case 3: case 4: case 5:
                    int iV = 0;
                    // The (int) cast unboxes, so the returned object must be a boxed int exactly;
                    // a boxed long or short would throw InvalidCastException.
                    iV = (int)Con.SnmpGetIxneren(string.Format("1.8.21.6.1.{0}.{1}", Id, Idx), iV);
                    return iV;
                default: return null;
            }
        }
        protected override void WriteObject(object o)
        {
            switch (Id)
            {
                case 2:
                    string strV = (string)o;
                    Con.SnmpSetIxneren(string.Format("1.8.21.6.1.{0}.{1}", Id, Idx), strV);
                    break;
                // o must be a boxed int here; unboxing a null o throws NullReferenceException.
                case 3: case 4: case 5:
                    int intV = (int)o;
                    Con.SnmpSetIxneren(string.Format("1.8.21.6.1.{0}.{1}", Id, Idx), intV);
                    break;
                default: break;
            }
        }
    }
    /// <summary>
    /// Uses the same column types as the accounting class under 1.8.21.2.1, but the row is built
    /// differently; see the read below.
    /// </summary>
    public class PgmAuthenticationsSNMP : PgmIndexProtocol
    {
        public PgmAuthenticationsSNMP(int id, int idx): base(id, idx)
        {
        }

        protected override object ReadObject()
        {
            switch (Id)
            {
                case 2:
                    string strV = "";
                    // The row is the text 10 followed by Idx, joined as a string, not computed as
                    // 100 plus Idx: Idx 3 gives 1.8.21.2.1.2.103 and Idx 12 gives
                    // 1.8.21.2.1.2.1012.
                    strV = (string)Con.SnmpGetIxneren(string.Format("1.8.21.2.1.{0}.10{1}", Id, Idx), strV);
                    return strV;
                case 3: case 4: case 5:
                    int iV = 0;
                    iV = (int)Con.SnmpGetIxneren(string.Format("1.8.21.2.1.{0}.10{1}", Id, Idx), iV);
                    return iV;
                default: return null;
            }
        }
        protected override void WriteObject(object o)
        {
            switch (Id)
            {
                case 2:
                    string strV = (string)o;
                    // Writes build the same prefixed row as reads, so a value written for an Idx
                    // is the one read back for it.
                    Con.SnmpSetIxneren(string.Format("1.8.21.2.1.{0}.10{1}", Id, Idx), strV);
                    break;
                case 3: case 4: case 5:
                    int intV = (int)o;
                    Con.SnmpSetIxneren(string.Format("1.8.21.2.1.{0}.10{1}", Id, Idx), intV);
                    break;
                default: break;
            }
        }
    }
    /// <summary>
    /// Uses the same layout as the accounting class but under 1.8.21.4.1, with Idx used directly as
    /// the row.
    /// </summary>
    public class PgmAuthorizationsSNMP : PgmIndexProtocol
    {
        public PgmAuthorizationsSNMP(int id, int idx): base(id, idx)
        {
        }

        protected override object ReadObject()
        {
            switch (Id)
            {
                case 2:
                    string strV = "";
                    strV = (string)Con.SnmpGetIxneren(string.Format("1.8.21.4.1.{0}.{1}", Id, Idx), strV);
                    return strV;
                case 3: case 4: case 5:
                    int iV = 0;
                    iV = (int)Con.SnmpGetIxneren(string.Format("1.8.21.4.1.{0}.{1}", Id, Idx), iV);
                    return iV;
                default: return null;
            }
        }
        protected override void WriteObject(object o)
        {
            switch (Id)
            {
                case 2:
                    string strV = (string)o;
                    Con.SnmpSetIxneren(string.Format("1.8.21.4.1.{0}.{1}", Id, Idx), strV);
                    break;
                case 3: case 4: case 5:
                    int intV = (int)o;
                    Con.SnmpSetIxneren(string.Format("1.8.21.4.1.{0}.{1}", Id, Idx), intV);
                    break;
                default: break;
            }
        }
    }

    public class PgmAppElFar : PgmProtocol
    {
        protected int DataOffset;
        protected int Index;

        /// <summary>
        /// The constructor takes the index first and the offset second, the reverse of the trap
        /// class further down.
        /// </summary>
        public PgmAppElFar(int idx, int d)
        {
            this.DataOffset = d; this.Index = idx;
        }
        protected override object ReadObject()
        {
            switch (DataOffset)
            {
                case 1: 
                    int i = 0;
                    i = (int)Con.SnmpGetIxneren(string.Format("1.8.127.1.0"), i);
                    // Only 1 reads as true; 2, 0 or any other value reads as false.
                    return (i == 1 ? true : false);
                case 2:
                    // The new IpAddr only serves as the typed default passed to the getter, and
                    // the cast result replaces it.
                    IpAddr ip = new IpAddr();
                    ip  = (IpAddr)Con.SnmpGetIxneren(string.Format("1.8.127.2.0"), ip);
                    return ip;
                case 3:
                    int j = 0;
                    j = (int)Con.SnmpGetIxneren(string.Format("1.8.127.3.0"), j);
                    return j;
                default:
                    return null;
            } 
        }
        protected override void WriteObject(object o)
        {
            // An offset outside 1 to 3 writes nothing and raises no error, while the read returns
            // null for it.
            switch (DataOffset)
            {
                case 1: 
                    // o must be a boxed bool; true is sent as 1 and false as 2, which matches the
                    // read mapping.
                    if ((bool)o)
                        Con.SnmpSetIxneren(string.Format("1.8.127.1.0"), 1);
                    else
                        Con.SnmpSetIxneren(string.Format("1.8.127.1.0"), 2);
                    break;
                case 2:
                    IpAddr ip = (IpAddr)o;
                    Con.SnmpSetIxneren(string.Format("1.8.127.2.0"), ip);
                    break;
                case 3:
                    int j = (int)o;
                    Con.SnmpSetIxneren(string.Format("1.8.127.3.0"), j);
                    break;
            }
        }
    }

    /// <summary>
    /// Offset 1 maps to column 5 of 1.8.122.11.1, and offsets 2 to 4 map to columns 5, 6 and 8 of
    /// 1.8.122.16.1, each with Index as the row.
    /// </summary>
    public class PgmAppEza : PgmProtocol
    {
        protected int DataOffset;
        protected int Index;

        public PgmAppEza(int idx, int d)
        {
            this.DataOffset = d; this.Index = idx;
        }
        protected override object ReadObject()
        {
            switch (DataOffset)
            {
                case 1:
                    int i = 0;
                    i = (int)Con.SnmpGetIxneren(string.Format("1.8.122.11.1.5.{0}", Index), i);
                    return (i == 1 ? true : false);
                case 2:
                    int j = 0;
                    j = (int)Con.SnmpGetIxneren(string.Format("1.8.122.16.1.5.{0}", Index), j);
                    return (j == 1 ? true : false);
                case 3:
                    int k = 0;
                    // Column 6 is read as a plain integer, while column 5 of both tables is a 1/2
                    // flag.
                    k = (int)Con.SnmpGetIxneren(string.Format("1.8.122.16.1.6.{0}", Index), k);
                    return k;
                case 4:
                    string l = "";
                    l = (string)Con.SnmpGetIxneren(string.Format("1.8.122.16.1.8.{0}", Index), l);
                    return l;
                default:
                    return null;
            }
        }
        protected override void WriteObject(object o)
        {
            switch (DataOffset)
            {
                case 1: 
                    bool i = (bool)o;
                    // The bool is sent as 1 or 2 to mirror the read, so writing false and then
                    // reading gives false again.
                    Con.SnmpSetIxneren(string.Format("1.8.122.11.1.5.{0}", Index), (i == true ? 1 : 2));
                    break;
                case 2:
                    bool j = (bool)o;
                    Con.SnmpSetIxneren(string.Format("1.8.122.16.1.5.{0}", Index), (j == true ? 1 : 2));
                    break;
                case 3:
                    int k = (int)o;
                    Con.SnmpSetIxneren(string.Format("1.8.122.16.1.6.{0}", Index), k);
                    break;
                case 4:
                    string l = (string)o;
                    Con.SnmpSetIxneren(string.Format("1.8.122.16.1.8.{0}", Index), l);
                    break;
            }
        }
    }
    /// <summary>
    /// Offsets 1 to 3 address scalar objects ending in .0. Offsets 11 and 16 address table rows
    /// chosen by Index, and the offset equals the table number in the OID, e.g. offset 11 with
    /// Index 4 gives 1.8.121.11.1.5.4.
    /// </summary>
    public class PgmAppGeutebruck : PgmProtocol
    {
        protected int DataOffset;
        protected int Index;

        public PgmAppGeutebruck(int idx, int d)
        {
            this.DataOffset = d; this.Index = idx;
        }
        protected override object ReadObject()
        {
            switch (DataOffset)
            {
                case 1:
                    int i = 0;
                    i = (int)Con.SnmpGetIxneren(string.Format("1.8.121.1.0"), i);
                    return (i == 1 ? true : false);
                case 2:
                    IpAddr ip = new IpAddr();
                    ip = (IpAddr)Con.SnmpGetIxneren(string.Format("1.8.121.2.0"), ip);
                    return ip;
                case 3:
                    int j = 0;
                    j = (int)Con.SnmpGetIxneren(string.Format("1.8.121.3.0"), j);
                    return j;
                case 11:
                    string k = "";
                    // Column 5 is read as a string here, whereas the Eza and Pelco classes read
                    // column 5 of their tables as a flag.
                    k = (string)Con.SnmpGetIxneren(string.Format("1.8.121.11.1.5.{0}", Index), k);
                    return k;
                case 16:
                    string l = "";
                    l = (string)Con.SnmpGetIxneren(string.Format("1.8.121.16.1.5.{0}", Index), l);
                    return l;
                default:
                    return null;
            }

        }
        protected override void WriteObject(object o)
        {
            switch (DataOffset)
            {
                case 1:
                    // o must be a boxed bool; it is sent with the same 1/2 encoding the read
                    // decodes.
                    if ((bool)o)
                        Con.SnmpSetIxneren(string.Format("1.8.121.1.0"), 1);
                    else
                        Con.SnmpSetIxneren(string.Format("1.8.121.1.0"), 2);
                    break;
                case 2:
                    IpAddr ip = (IpAddr)o;
                    Con.SnmpSetIxneren(string.Format("1.8.121.2.0"), ip);
                    break;
                case 3:
                    int j = (int)o;
                    Con.SnmpSetIxneren(string.Format("1.8.121.3.0"), j);
                    break;
                case 11:
                    string k = (string)o;
                    Con.SnmpSetIxneren(string.Format("1.8.121.11.1.5.{0}", Index), k);
                    break;
                case 16:
                    string l = (string)o;
                    Con.SnmpSetIxneren(string.Format("1.8.121.16.1.5.{0}", Index), l);
                    break;

            } 
        }
    }

    /// <summary>
    /// Only offset 5 is handled, a flag in column 5 of 1.8.128.11.1 with row Index; any other
    /// offset reads null and writes nothing.
    /// </summary>
    public class PgmAppMambaBusSNMP : PgmProtocol
    {
        protected int DataOffset;
        protected int Index;

        public PgmAppMambaBusSNMP(int idx, int d)
        {
            this.DataOffset = d; this.Index = idx;
        }
        protected override object ReadObject()
        {
            switch (DataOffset)
            {
                case 5:
                    int i = 0;
                    i = (int)Con.SnmpGetIxneren(string.Format("1.8.128.11.1.5.{0}", Index), i);
                    return (i == 1 ? true : false);
                default:
                    return null;
            }
        }
        protected override void WriteObject(object o)
        {
            switch (DataOffset)
            {
                case 5:
                    if ((bool)o)
                        Con.SnmpSetIxneren(string.Format("1.8.128.11.1.5.{0}", Index), 1);
                    else
                        Con.SnmpSetIxneren(string.Format("1.8.128.11.1.5.{0}", Index), 2);
                    break;
            } 
        }
    }
    /// <summary>
    /// DataOffset is itself the column number under 1.8.128.21.1, so offset 7 with Index 2 gives
    /// 1.8.128.21.1.7.2.
    /// </summary>
    public class PgmAppMambaSectorsSNMP : PgmProtocol
    {
        protected int DataOffset;
        protected int Index;

        public PgmAppMambaSectorsSNMP(int idx, int d)
        {
            this.DataOffset = d; this.Index = idx;
        }
        protected override object ReadObject()
        {
            switch (DataOffset)
            {
                // Column 5 is a flag decoded from 1/2, and columns 6, 7 and 9 are plain integers.
                case 5:
                    int j = 0;
                    // The OID is formatted from DataOffset, so each case reaches its own column
                    // without a separate constant.
                    j = (int)Con.SnmpGetIxneren(string.Format("1.8.128.21.1.{0}.{1}", DataOffset, Index), j);
                    return (j == 1 ? true : false);
                case 6:
                case 7:
                case 9:
                    int i = 0;
                    i = (int)Con.SnmpGetIxneren(string.Format("1.8.128.21.1.{0}.{1}", DataOffset, Index), i);
                    return i;
                default:
                    return null;
            }
        }
        protected override void WriteObject(object o)
        {
            switch (DataOffset)
            {
                case 5:
                    if ((bool)o)
                        Con.SnmpSetIxneren(string.Format("1.8.128.21.1.{0}.{1}", DataOffset, Index), 1);
                    else
                        Con.SnmpSetIxneren(string.Format("1.8.128.21.1.{0}.{1}", DataOffset, Index), 2);
                    break;
                case 6:
                case 7:
                case 9:
                    int i = (int)o;
                    Con.SnmpSetIxneren(string.Format("1.8.128.21.1.{0}.{1}", DataOffset, Index), i);
                    break;
                case 8: break;
            } 
        }
    }

    /// <summary>
    /// Handles a single flag in column 5 of 1.8.125.11.1, with row Index.
    /// </summary>
    public class PgmAppPelco : PgmProtocol
    {
        protected int DataOffset;
        protected int Index;

        public PgmAppPelco(int idx, int d)
        {
            this.DataOffset = d; this.Index = idx;
        }
        protected override object ReadObject()
        {
            switch (DataOffset)
            {
                case 1:
                    int i = 0;
                    i = (int)Con.SnmpGetIxneren(string.Format("1.8.125.11.1.5.{0}", Index), i);
                    return (i == 1 ? true : false);
                default:
                    return null;
            }
        }
        protected override void WriteObject(object o)
        {
            switch (DataOffset)
            {
                case 1:
                    bool i = (bool)o;
                    Con.SnmpSetIxneren(string.Format("1.8.125.11.1.5.{0}", Index), (i == true ? 1 : 2));
                    break;
            } 
        }
    }
    
    /// <summary>
    /// DataOffset is the column under 1.8.130.11.1: 5 is a flag, 6 is an IP address and 7 to 9 are
    /// strings.
    /// </summary>
    public class PgmAppPeridectPlus : PgmProtocol
    {
        protected int DataOffset;
        protected int Index;

        public PgmAppPeridectPlus(int idx, int d)
        {
            this.DataOffset = d; this.Index = idx;
        }
        protected override object ReadObject()
        {
            switch (DataOffset)
            {
                case 5:
                    int j = 0;
                    j = (int)Con.SnmpGetIxneren(string.Format("1.8.130.11.1.{0}.{1}", DataOffset, Index), j);
                    return (j == 1 ? true : false);
                case 6:
                    IpAddr st = new IpAddr();
                    st = (IpAddr)Con.SnmpGetIxneren(string.Format("1.8.130.11.1.{0}.{1}", DataOffset, Index), st);
                    return st;
                case 7: case 8: case 9: 
                    string str = "";
                    str = (string)Con.SnmpGetIxneren(string.Format("1.8.130.11.1.{0}.{1}", DataOffset, Index), str);
                    return str;
                default:
                    return null;
            }
        }
        protected override void WriteObject(object o)
        {
            switch (DataOffset)
            {
                case 5:
                    bool j = (bool)o;
                    Con.SnmpSetIxneren(string.Format("1.8.130.11.1.{0}.{1}", DataOffset, Index), (j == true ? 1 : 2));
                    break;
                case 6:
                    // For offset 6, o must be an IpAddr; the cast throws InvalidCastException for
                    // any other type.
                    IpAddr ip = (IpAddr)o;
                    Con.SnmpSetIxneren(string.Format("1.8.130.11.1.{0}.{1}", DataOffset, Index), ip);
                    break;
                case 7: case 8: case 9:
                    string str6 = (string)o;
                    Con.SnmpSetIxneren(string.Format("1.8.130.11.1.{0}.{1}", DataOffset, Index), str6);
                    break;
            } 
        }                             
    }

    /// <summary>
    /// Every instance is a flag, and its OID takes table, column and row from the constructor, so
    /// (2, 5, 4) gives 1.100.8.130.2.1.5.4.
    /// </summary>
    public class PgmAppPeridectPlusTraps : PgmProtocol
    {
        protected int DataTable;
        protected int DataOffset;
        protected int Index;

        public PgmAppPeridectPlusTraps(int t, int d, int idx)
        {
            this.DataTable = t; this.DataOffset = d; this.Index = idx;
        }
        protected override object ReadObject()
        {
            int i = 0;
            // Any value other than 1 reads as false.
            i = (int)Con.SnmpGetIxneren(string.Format("1.100.8.130.{0}.1.{1}.{2}", DataTable, DataOffset, Index), i);
            return (i == 1 ? true : false);
        }
        protected override void WriteObject(object o)
        {
            // o must be a boxed bool; true is sent as 1 and false as 2.
            bool flag = (bool)o;
            Con.SnmpSetIxneren(string.Format("1.100.8.130.{0}.1.{1}.{2}", DataTable, DataOffset, Index), (flag == true ? 1 : 2));
        }
    }

    /// <summary>
    /// Offset 1 is a flag and offset 6 is a plain integer. Offsets 2 to 5 are masks that callers
    /// see as range strings converted through RangeParser, and each offset has its own bounds.
    /// </summary>
    public class PgmAppPeridect : PgmProtocol
    {
        protected int DataOffset;
        protected int Index;

        public PgmAppPeridect(int idx, int d)
        {
            this.DataOffset = d; this.Index = idx;
        }
        protected override object ReadObject()
        {
            switch(DataOffset)
            {
                case 1:
                    int i = 0;
                    i = (int)Con.SnmpGetIxneren(string.Format("1.8.120.11.1.5.{0}", Index), i);
                    return (i == 1 ? true: false);
                case 2:
                    int k = 0;
                    k = (int)Con.SnmpGetIxneren(string.Format("1.8.120.11.1.6.{0}", Index), k);
                    // The mask read from column 6 goes to IntMask2Range with bounds 0 and 15, the
                    // same bounds the write passes to Range2IntMask.
                    return RangeParser.IntMask2Range(k, 0, 15);
                case 3:
                    int j = 0;
                    // Eight masks are read from columns 12 down to 5 in that order, so list
                    // element 0 is column 12 and element 7 is column 5. The write uses the same
                    // order, and reordering either side would move values between columns.
                    List<int> lInput = new List<int>() {
                        (int)Con.SnmpGetIxneren(string.Format("1.8.120.16.1.12.{0}", Index), j),
                        (int)Con.SnmpGetIxneren(string.Format("1.8.120.16.1.11.{0}", Index), j),
                        (int)Con.SnmpGetIxneren(string.Format("1.8.120.16.1.10.{0}", Index), j),
                        (int)Con.SnmpGetIxneren(string.Format("1.8.120.16.1.9.{0}", Index), j),
                        (int)Con.SnmpGetIxneren(string.Format("1.8.120.16.1.8.{0}", Index), j),
                        (int)Con.SnmpGetIxneren(string.Format("1.8.120.16.1.7.{0}", Index), j),
                        (int)Con.SnmpGetIxneren(string.Format("1.8.120.16.1.6.{0}", Index), j),
                        (int)Con.SnmpGetIxneren(string.Format("1.8.120.16.1.5.{0}", Index), j)};
                    // The bounds 1 and 246 match those the write passes to Range2IntlistMask.
                    return RangeParser.IntlistMask2Range(lInput, 1, 246);
                case 4:
                    int l = 0;
                    l = (int)Con.SnmpGetIxneren(string.Format("1.8.120.21.1.5.{0}", Index), l);
                    return RangeParser.IntMask2Range(l, 1, 10);
                case 5:
                    int m = 0;
                    m = (int)Con.SnmpGetIxneren(string.Format("1.8.120.21.1.6.{0}", Index), m);
                    // Bounds 247 to 254 pair with the one-byte write for offset 5.
                    return RangeParser.IntMask2Range(m, 247, 254);
                case 6:
                    int n = 0;
                    n = (int)Con.SnmpGetIxneren(string.Format("1.8.120.11.1.3.{0}", Index), n);
                    return n;
                default:
                    return null;
            }
        }
        protected override void WriteObject(object o)
        {
            // An offset outside 1 to 6 writes nothing.
            switch (DataOffset)
            {
                case 1: 
                    if ((bool)o)
                        Con.SnmpSetIxneren(string.Format("1.8.120.11.1.5.{0}", Index), 1);
                    else
                        Con.SnmpSetIxneren(string.Format("1.8.120.11.1.5.{0}", Index), 2);
                    break;
                case 2: 
                    // The mask is narrowed to Int16 and its two bytes reversed. BitConverter
                    // follows the machine's byte order, so on a little-endian machine this puts
                    // the high byte first: a mask of 0x0005 becomes bytes 00 05.
                    byte[] i = BitConverter.GetBytes((Int16)RangeParser.Range2IntMask((string)o, 0, 15)).Reverse().ToArray();
                    Con.SnmpSetIxneren(string.Format("1.8.120.11.1.6.{0}", Index), i);
                    break;
                case 3:
                    byte[] bOutput = new byte[4];
                    List<int> iInput = new List<int>();
                    // Range2IntlistMask must return at least eight values because elements 0 to 7
                    // are indexed below; fewer would raise ArgumentOutOfRangeException.
                    iInput = RangeParser.Range2IntlistMask((string)o, 1, 246);

                    // Each int is sent as four bytes, high byte first on a little-endian machine,
                    // so 1 becomes 00 00 00 01. Columns are written one after another, so if one
                    // set throws, the columns after it stay unchanged.
                    bOutput = BitConverter.GetBytes(iInput[0]).Reverse().ToArray();
                    Con.SnmpSetIxneren(string.Format("1.8.120.16.1.12.{0}", Index), bOutput);
                    bOutput = BitConverter.GetBytes(iInput[1]).Reverse().ToArray();
                    Con.SnmpSetIxneren(string.Format("1.8.120.16.1.11.{0}", Index), bOutput);
                    bOutput = BitConverter.GetBytes(iInput[2]).Reverse().ToArray();
                    Con.SnmpSetIxneren(string.Format("1.8.120.16.1.10.{0}", Index), bOutput);
                    bOutput = BitConverter.GetBytes(iInput[3]).Reverse().ToArray();
                    Con.SnmpSetIxneren(string.Format("1.8.120.16.1.9.{0}", Index), bOutput);
                    bOutput = BitConverter.GetBytes(iInput[4]).Reverse().ToArray();
                    Con.SnmpSetIxneren(string.Format("1.8.120.16.1.8.{0}", Index), bOutput);
                    bOutput = BitConverter.GetBytes(iInput[5]).Reverse().ToArray();
                    Con.SnmpSetIxneren(string.Format("1.8.120.16.1.7.{0}", Index), bOutput);
                    bOutput = BitConverter.GetBytes(iInput[6]).Reverse().ToArray();
                    Con.SnmpSetIxneren(string.Format("1.8.120.16.1.6.{0}", Index), bOutput);
                    bOutput = BitConverter.GetBytes(iInput[7]).Reverse().ToArray();
                    Con.SnmpSetIxneren(string.Format("1.8.120.16.1.5.{0}", Index), bOutput);
                    break;
                case 4:
                    // Uses the same two-byte encoding as offset 2, with bounds 1 and 10.
                    byte[] l = BitConverter.GetBytes((Int16)RangeParser.Range2IntMask((string)o, 1, 10)).Reverse().ToArray();
                    Con.SnmpSetIxneren(string.Format("1.8.120.21.1.5.{0}", Index), l);
                    break;
                case 5:
                    // The mask is narrowed to a single byte, which in the default unchecked
                    // context keeps only its low 8 bits, and is sent as a one-element array.
                    byte bTemp = (byte)RangeParser.Range2IntMask((string)o, 247, 254);
                    byte[] m = new byte[1];
                        m[0] = bTemp;
                    Con.SnmpSetIxneren(string.Format("1.8.120.21.1.6.{0}", Index), m);
                    break;
                case 6:
                    int n = (int)o;
                    // Offset 6 is a plain integer in column 3 of 1.8.120.11.1 and needs no mask
                    // conversion.
                    Con.SnmpSetIxneren(string.Format("1.8.120.11.1.3.{0}", Index), n);
                    break;
            }
        }
    }
    



}
