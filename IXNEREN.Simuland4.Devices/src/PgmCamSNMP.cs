using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Base class for data exchange to read and write camera parameters using SNMP
    /// This protocol handles only one camera setting each time read or written
    /// </summary>
    public class PgmCamSNMP : PgmProtocol
    {
        /// <summary>
        /// Index/offset to start of the protocol payload
        /// </summary>
        protected int DataOffset;

        /// <summary>
        /// OID to #9000 table with the camera parameters
        /// </summary>
        protected string DataTableOid;

        /// <summary>
        /// OID to column in #9000 table with the camera parameters
        /// </summary>
        protected int DataColumnOid; 

        /// <summary>
        /// Index to camera
        /// </summary>
        protected int Index;
        /// <summary>
        /// Camera type
        /// </summary>
        protected Type DataType;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="i">index to camera</param>
        /// <param name="d">Index/offset to start of the protocol payload</param>
        public PgmCamSNMP(int i, int d) : this(i, d, null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="i">index to camera</param>
        /// <param name="d">Index/offset to start of the protocol payload</param>
        /// <param name="t">Camera type. Requires extra treatment when Reading for certain types</param>
        public PgmCamSNMP(int i, int d, Type t)
        {
            // Offsets over 300, 200 and 100 select tables 8, 6 and 4; the remainder is the column.
            // For example 302 gives table 8, column 2, and 102 gives table 4, column 2.
            Index = i;
            DataOffset = d;
            if(DataOffset > 300)
            {
                DataColumnOid = d - 300;
                DataTableOid = "8";
            }
            else if (DataOffset > 200)
            {
                DataColumnOid = d - 200;
                DataTableOid = "6";
            }
            else if (DataOffset > 100)
            {
                DataColumnOid = d - 100;
                DataTableOid = "4";
            }
            else
            {
                DataColumnOid = d;
                DataTableOid = "2";
            }
            DataType = t;
        }

        /// <summary>
        /// Method to receive camera configuration
        /// </summary>
        /// <returns>Camera configuration acquired</returns>
        protected override object ReadObject()
        {
            int m = 0;
            string str = "";
            IpAddr ip = new IpAddr();
            switch (DataOffset)
            {
                case 2: // Camera IP address
                    // The OID is 1.8.7.table.1.column.camera; the second argument supplies the
                    // value type expected back.
                    ip = (IpAddr)Con.SnmpGetIxneren(string.Format("1.8.7.{0}.1.{1}.{2}", DataTableOid, DataColumnOid, Index), ip);
                    return ip;
                case 3: // Connection IP address
                case 4: // Port
                case 102: // Camera username
                case 202: // Camera password
                case 302: // Camera path
                    str = (string)Con.SnmpGetIxneren(string.Format("1.8.7.{0}.1.{1}.{2}", DataTableOid, DataColumnOid, Index), str);
                    return str;
                case 5: // Camera type
                // 203 is table 6, column 3, and is decoded with the same type switch as the camera
                // type.
                case 203:
                    m = (int)Con.SnmpGetIxneren(string.Format("1.8.7.{0}.1.{1}.{2}", DataTableOid, DataColumnOid, Index), m); //Camera Type
                    // DataType must be set by the three-argument constructor here; with the
                    // two-argument constructor it is null and Equals throws.
                    if (DataType.Equals(typeof(CamModel)))
                    {
                        return (CamModel)m;
                    }
                    else if (DataType.Equals(typeof(CamModelV2)))
                    {
                        return (CamModelV2)m;
                    }
                    else if (DataType.Equals(typeof(CamModelV3)))
                    {
                        return (CamModelV3)m;
                    }
                    else if (DataType.Equals(typeof(CamCmdMode)))
                    {
                        return (CamCmdMode)m;
                    }
                    // An int is returned only as one of the listed enum types, never raw.
                    return null;
                case 6: // Camera record/alarm light
                    m = (int)Con.SnmpGetIxneren(string.Format("1.8.7.{0}.1.{1}.{2}", DataTableOid, DataColumnOid, Index), m);
                    return m;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Method to send camera configuration
        /// </summary>
        /// <param name="o">Camera configuration to send</param>
        protected override void WriteObject(object o)
        {
            int m = 0;
            string str = "";
            IpAddr ip = new IpAddr();
            switch (DataOffset)
            {
                case 2: // Camera IP address
                    ip = (IpAddr)o;
                    Con.SnmpSetIxneren(string.Format("1.8.7.{0}.1.{1}.{2}", DataTableOid, DataColumnOid, Index), ip);
                    return;
                case 3: // Connection IP address
                case 4: // Port
                case 102: // Camera username
                case 202: // Camera password
                case 302: // Camera path
                    str = (string)o;
                    Con.SnmpSetIxneren(string.Format("1.8.7.{0}.1.{1}.{2}", DataTableOid, DataColumnOid, Index), str);
                    return;
                case 5: // Camera type
                case 6: // Camera record/alarm light
                case 203:
                    // o must be a boxed int, so enum values have to be converted to int before
                    // they are written.
                    m = (int)o;
                    Con.SnmpSetIxneren(string.Format("1.8.7.{0}.1.{1}.{2}", DataTableOid, DataColumnOid, Index), m);
                    return;
            }
        }
    }
}
