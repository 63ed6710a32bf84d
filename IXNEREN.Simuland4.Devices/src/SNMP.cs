/*
 * More PgmProtocol subclasses, each mapping one setting onto an SNMP get or set through Con.
 * SnmpGet and SnmpSet with full OIDs serve the LACP settings, and SnmpGetIxneren and
 * SnmpSetIxneren with short OIDs serve MAC filtering and the Mios settings. Each class converts
 * between the device's integers or octet strings and typed values such as bool, enums and MacAddr,
 * and BitToLacpActivityModeEnumValueConverter carries the bool-to-mode step for
 * PgmLacpPortActivity. Several writes first read the current value and change only one bit, so the
 * other bits keep their values. PgmMiosScan stands apart: it takes a Connection directly and
 * offers plain getters for a device count and per-index device fields.
 */
using System;
using System.Globalization;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Maps a bit to the LACP activity mode: set means Active, clear means Passive.
    /// </summary>
    public static class BitToLacpActivityModeEnumValueConverter
    {
        /// <summary>
        /// parameter and culture are ignored; the signature only mirrors a value-converter shape.
        /// </summary>
        public static object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture
        )
        {
            // Only bool to LacpActivityMode is supported; any other type pair throws rather than
            // guessing.
            if (targetType != typeof(LacpActivityMode))
                throw new InvalidOperationException(
                    "The target type must be LacpActivityMode."
                );

            if (!(value is bool))
                throw new InvalidOperationException("The value type must be bool.");            

            return ((bool)value) == true ? LacpActivityMode.Active : LacpActivityMode.Passive;
        }

        /// <summary>
        /// The inverse of Convert: Active gives true, and Passive or any other mode value gives
        /// false.
        /// </summary>
        public static object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture
        )
        {
            if (targetType != typeof(bool))
                throw new InvalidOperationException("The target type must be bool.");

            if (!(value is LacpActivityMode))
                throw new InvalidOperationException("The value type must be LacpActivityMode.");

            return ((LacpActivityMode)value == LacpActivityMode.Active);
        }
    }

    /// <summary>
    /// The LAG value of one port, where Id is appended to the fixed OID as its last sub-identifier;
    /// for example, id 3 queries the OID followed by ".3".
    /// </summary>
    public class PgmLacpLag : PgmProtocol
    {
        protected int Id;
        protected string Oid;

        public PgmLacpLag(int id)
        {
            Oid = ".1.3.6.1.4.1.38616.1.8.15.1.2.1.1.2";
            Id = id;
        }

        protected override object ReadObject()
        {
            int response = 0;

            // The second argument is the default value and fixes the result type, so the reply is
            // unboxed as int.
            response = (int)Con.SnmpGet(string.Format("{0}.{1}", Oid, Id), response);

            // The raw integer is cast to LacpLag without a range check, so unknown values come
            // back as undefined enum values.
            return (LacpLag)response;
        }

        protected override void WriteObject(object o)
        {
            // o is unboxed as int, so the caller passes a value unboxable to int, not one of
            // another type.
            int tmp = (int)o;

            Con.SnmpSet(string.Format("{0}.{1}", Oid, Id), tmp);
        }
    }

    /// <summary>
    /// Presents one LACP state bit as a LacpActivityMode instead of a bool, and delegates the SNMP
    /// work to PgmLacpStateBit.
    /// </summary>
    public class PgmLacpPortActivity : PgmLacpStateBit
    {
        public PgmLacpPortActivity(string oid, int id, int bitPosition) : base(oid, id, bitPosition)
        {

        }

        protected override object ReadObject()
        {
            // The base class reads the bit as bool, and the converter turns it into the mode enum.
            return BitToLacpActivityModeEnumValueConverter.Convert(
                base.ReadObject(), 
                typeof(LacpActivityMode),
                null,
                null
            );
        }

        protected override void WriteObject(object o)
        {
            // ConvertBack throws before any SNMP traffic if o is not a LacpActivityMode.
            var newValue = BitToLacpActivityModeEnumValueConverter.ConvertBack(
                o,
                typeof(bool),
                null,
                null
            );

            base.WriteObject(newValue);
        }
    }

    /// <summary>
    /// Read-only view of whether one port is selected into its LAG, with Id appended to the fixed
    /// OID.
    /// </summary>
    public class PgmLacpPortInLagStatus : PgmProtocol
    {
        protected int Id;
        protected string Oid;

        public PgmLacpPortInLagStatus(int id)
        {
            Oid = ".1.2.840.10006.300.43.1.2.1.1.12";
            Id = id;
        }

        protected override object ReadObject()
        {
            int response = 0;

            response = (int)Con.SnmpGet(string.Format("{0}.{1}", Oid, Id), response);

            // Any nonzero value means Selected.
            return response != 0 ?
                LacpPortInLagStatus.Selected :
                LacpPortInLagStatus.Unselected;
        }
    }

    /// <summary>
    /// One bit of an octet-string state value, with the OID prefix, index and bit position supplied
    /// by the caller.
    /// </summary>
    public class PgmLacpStateBit : PgmProtocol
    {
        protected int Id;
        protected string Oid;
        protected int BitPosition;

        public PgmLacpStateBit(string oid, int id, int bitPosition)
        {
            Oid = oid; 
            Id = id;
            // Valid positions are 0 to 7; a position outside that range does not map to a bit of
            // the first byte.
            BitPosition = bitPosition;
        }

        protected override object ReadObject()
        {
            // The value is an octet string; only its first byte holds the bits.
            byte[] status = new byte[1];

            status = (byte[])Con.SnmpGet(string.Format("{0}.{1}", Oid, Id), status);

            // An empty or missing reply reads as false instead of throwing.
            if (status == null || status.Length == 0)
            {
                return false;
            }

            // Bit positions count from the most significant bit: position 0 tests mask 0x80,
            // position 7 tests 0x01.
            int bitPosition = 7 - BitPosition;

            // For example, BitPosition 2 shifts by 5 and tests mask 0x20.
            return (status[0] & (1 << bitPosition)) != 0;
        }

        /// <summary>
        /// Read-modify-write of the state byte so that the other bits are sent back as read. A
        /// missing value starts from zero.
        /// </summary>
        protected override void WriteObject(object o)
        {
            bool enabled = (bool)o;

            byte[] currentValue = new byte[1];

            // The current value is fetched first so the write below can preserve every bit but
            // one.
            currentValue = (byte[])Con.SnmpGet(string.Format("{0}.{1}", Oid, Id), currentValue);

            if (currentValue == null || currentValue.Length == 0)
            {
                currentValue = new byte[1];
            }

            int bitPosition = 7 - BitPosition;

            if (enabled)
            {
                currentValue[0] |= (byte)(1 << bitPosition);
            }
            else
            {
                // ~ works on int, and the byte cast keeps the low 8 bits; for example, BitPosition
                // 0 clears with mask 0x7F.
                currentValue[0] &= (byte)~(1 << bitPosition);
            }             

            // The whole array is sent back, so any bytes after the first go out as they were read.
            Con.SnmpSet(string.Format("{0}.{1}", Oid, Id), currentValue);
        }
    }

    /// <summary>
    /// One cell of a MAC filtering table at OID "1.5.101.1.{Id}.{Idx}", where Id picks the column
    /// and Idx the row.
    /// </summary>
    public class MacFilteringSnmp : PgmProtocol
    {
        protected int Id;
        protected int Idx;

        public MacFilteringSnmp(int id, int idx)
        {
            Id = id;
            Idx = idx;
        }

        /// <summary>
        /// Id picks the column: 2 mode enum, 3 integer, 4 six-byte MAC. Idx picks the row.
        /// </summary>
        protected override object ReadObject()
        {
            int response = 0;
            byte[] byteResponse = new byte[6];
            switch (Id)
            {
                // Column 4 holds a MAC and is fetched as a byte array; every other column is
                // fetched as an int.
                case 4:
                    byteResponse = (byte[])Con.SnmpGetIxneren(string.Format("1.5.101.1.{0}.{1}", Id, Idx), byteResponse);
                    break;
                default:
                    response = (int)Con.SnmpGetIxneren(string.Format("1.5.101.1.{0}.{1}", Id, Idx), response);
                    break;
            }

            switch (Id)
            {
                case 2:
                    // The integer is turned into the enum through its string form; a number the
                    // enum does not define still parses, as an undefined value.
                    return (MacFilteringMode)Enum.Parse(typeof(MacFilteringMode), response.ToString(), true);

                case 3:
                    return response;

                case 4:
                    return new MacAddr(byteResponse);

                // An unsupported column still triggers an int SNMP get before returning null.
                default:
                    return null;
            }
        }

        protected override void WriteObject(object o)
        {
            int tmp;
            byte[] byteTmp = new byte[6];
            // Enum and MacAddr values are checked by exact type; anything else is taken to be a
            // boxed int.
            if (o.GetType().Equals(typeof(MacFilteringMode)))
            {
                // Convert.ToInt32 yields the enum's underlying numeric value.
                tmp = Convert.ToInt32(o);
            }
            else if (o.GetType().Equals(typeof(MacAddr)))
            {
                // A MAC is sent as its raw bytes, and the method returns early so the int set
                // below is skipped.
                byteTmp = (o as MacAddr).MacBytes;

                Con.SnmpSetIxneren(string.Format("1.5.101.1.{0}.{1}", Id, Idx), byteTmp);

                return;
            }
            else
            {
                // A null o has already thrown at GetType; anything that is not a boxed int throws
                // InvalidCastException here.
                tmp = (int)o;
            }

            Con.SnmpSetIxneren(string.Format("1.5.101.1.{0}.{1}", Id, Idx), tmp);
        }
    }//MacFilteringSnmp

    /// <summary>
    /// Offset 1 is a bitmask in which DataBit picks one bit. Offsets 2 and 3 are switches where 1
    /// means on and 2 means off.
    /// </summary>
    public class PgmMios : PgmProtocol
    {
        /// <summary>
        /// DataOffset selects the setting (1, 2 or 3); DataBit is used only by offset 1 and
        /// defaults to 0.
        /// </summary>
        protected int DataOffset, DataBit;
        
        public PgmMios(int d)
        {
            DataOffset = d;
            DataBit = 0;
        }
        
        public PgmMios(int d, int b)
        {
            DataOffset = d;
            DataBit = b;
        }

        protected override object ReadObject()
        {
            switch (DataOffset)
            {
                case 1:
                    // The default 1 fixes the int result type; for example, DataBit 3 tests mask
                    // 0x08.
                    int answer = (int)Con.SnmpGetIxneren("10.1.0",1);
                    bool vr = ((answer & (1 << DataBit)) != 0);
                    return vr;

                case 2:
                    answer = (int)Con.SnmpGetIxneren("10.2.0", 1);
                    // 1 reads as on; 2 or any other value reads as off.
                    return (answer == 1);

                case 3:
                    answer = (int)Con.SnmpGetIxneren("10.3.0",1);
                    return (answer == 1);
            }

            // An offset other than 1, 2 or 3 sends nothing and returns null.
            return null;
        }

        protected override void WriteObject(object o)
        {
            int answer = 0;
            switch(DataOffset)
            {
                case 1:
                    // Read-modify-write of the mask, so only DataBit changes.
                    answer = (int)Con.SnmpGetIxneren("10.1.0",1);
                    int newAnswer;
                    if ((bool)o)
                        newAnswer = answer | (1 << DataBit);
                    else
                        newAnswer = answer & ~(1 << DataBit);

                    Con.SnmpSetIxneren("10.1.0", newAnswer);
                    break;

                case 2:
                    int newValue = ((bool)o == true) ? 1 : 2;
                    Con.SnmpSetIxneren("10.2.0", newValue);
                    break;

                case 3:
                    int newSValue = ((bool)o == true) ? 1 : 2;
                    Con.SnmpSetIxneren("10.3.0", newSValue);
                    break;
            }    
        }
    }//PgmMios

    /// <summary>
    /// One cell of a table at "10.121.1.{DataOffset}.{Idx}"; DataOffset 1 to 4 picks the column and
    /// Idx the row, and every cell is an int.
    /// </summary>
    public class PgmMiosAction : PgmProtocol
    {
        protected int DataOffset;
        protected int Idx;
        public PgmMiosAction(int d, int idx)
        {
            Idx = idx;
            DataOffset = d;
        }

        protected override object ReadObject()
        {
            switch (DataOffset)
            {
                case 1:
                    return (int)Con.SnmpGetIxneren(string.Format("10.121.1.1.{0}", Idx), 1);
                case 2:
                    return (int)Con.SnmpGetIxneren(string.Format("10.121.1.2.{0}", Idx), 1);
                case 3:
                    return (int)Con.SnmpGetIxneren(string.Format("10.121.1.3.{0}", Idx), 1);
                case 4:
                    return (int)Con.SnmpGetIxneren(string.Format("10.121.1.4.{0}", Idx), 1);
            }

            return null;
        }

        /// <summary>
        /// Offsets other than 1 to 4 are ignored and nothing is sent.
        /// </summary>
        protected override void WriteObject(object o)
        {
            int tmp;
            switch(DataOffset)
            {
                case 1:
                     tmp = (int)o;
                    Con.SnmpSetIxneren(string.Format("10.121.1.1.{0}", Idx), tmp);
                    break;
                case 2:
                    tmp = (int)o;
                    Con.SnmpSetIxneren(string.Format("10.121.1.2.{0}", Idx), tmp);
                    break;
                case 3:
                    tmp = (int)o;
                    Con.SnmpSetIxneren(string.Format("10.121.1.3.{0}", Idx), tmp);
                    break;
                case 4:
                    tmp = (int)o;
                    Con.SnmpSetIxneren(string.Format("10.121.1.4.{0}", Idx), tmp);
                    break;
            }
        }
    }//PgmMiosAction

    /// <summary>
    /// Same table pattern as PgmMiosAction under "10.111.1.{DataOffset}.{Idx}", with extra offsets
    /// that return blank row objects.
    /// </summary>
    public class PgmMiosEvent : PgmProtocol
    {
        protected int DataOffset;
        protected int Idx;
        public PgmMiosEvent(int d, int idx)
        {
            Idx = idx;
            DataOffset = d;
        }

        protected override object ReadObject()
        {
            switch (DataOffset)
            {
                case 1:
                    return (int)Con.SnmpGetIxneren(string.Format("10.111.1.1.{0}", Idx), 1);
                case 2:
                    return (int)Con.SnmpGetIxneren(string.Format("10.111.1.2.{0}", Idx), 1);
                case 3:
                    return (int)Con.SnmpGetIxneren(string.Format("10.111.1.3.{0}", Idx), 1);
                case 4:
                    return (int)Con.SnmpGetIxneren(string.Format("10.111.1.4.{0}", Idx), 1);
                default:
                    break;
            }

            // 255 and 254 return empty row objects and send nothing to the device.
            switch(DataOffset)
            {
                case 255:
                    return new MiosEventRow();
                case 254:
                    return new MiosActionRow();
            }

            return null;
        }

        protected override void WriteObject(object o)
        {
            int tmp;

            switch (DataOffset)
            {
                case 1:
                    tmp = (int)o;
                    Con.SnmpSetIxneren(string.Format("10.111.1.1.{0}", Idx), tmp);
                    break;
                case 2:
                    tmp = (int)o;
                    Con.SnmpSetIxneren(string.Format("10.111.1.2.{0}", Idx), tmp);
                    break;
                case 3:
                    tmp = (int)o;
                    Con.SnmpSetIxneren(string.Format("10.111.1.3.{0}", Idx), tmp);
                    break;
                case 4:
                    tmp = (int)o;
                    Con.SnmpSetIxneren(string.Format("10.111.1.4.{0}", Idx), tmp);
                    break;
                default:
                    // An unknown offset returns here, so the follow-up step below runs only after
                    // a column was written.
                    return;
            }
            //apply
            if ((int)Con.SnmpGetIxneren(string.Format("10.1.0"), 1) != 0)
            {//module enabled
                Con.SnmpSetIxneren("10.100.0", 1);
            }
        }
    }//PgmMiosEvent

    /// <summary>
    /// Plain getters over a Connection, independent of PgmProtocol, each making its own SNMP get
    /// per call.
    /// </summary>
    public class PgmMiosScan
    {
        protected Connection Con;

        public PgmMiosScan(Connection c)
        {
            Con = c;
        }

        public int ReadCount()
        {
            // The count reported by the device; the per-device getters below take an index into
            // that list.
            return (int)Con.SnmpGetIxneren("10.10.1.0", 1);
        }

        public int ReadIdDev(int idx)
        {
            return (int)Con.SnmpGetIxneren(string.Format("10.10.2.1.3.{0}", idx), 1);
        }

        public DeviceGenerator.ProductMios ReadProduct(int idx)
        {
            int iresp = (int)Con.SnmpGetIxneren(string.Format("10.10.2.1.4.{0}", idx), 1);
            try
            {
                // A type code the lookup rejects makes it throw, and the catch below absorbs that.
                return DeviceGenerator.ProductMiosExtensions.GetProductFromMiosDevicesSelectedType(iresp);
            }
            catch(Exception)
            {
                // A type code the lookup rejects falls back to the enum's default value.
                return default(DeviceGenerator.ProductMios);
            }
        }

        public string ReadConn()
        {
            // The empty-string default makes the reply come back as a string.
            return (string)Con.SnmpGetIxneren("1.1.2.0", "");
        }

        public string ReadDescription(int idx)
        {
            return (string)Con.SnmpGetIxneren(string.Format("10.10.2.1.11.{0}", idx), "");
        }

        public int ReadVersion(int idx)
        {
            return (int)Con.SnmpGetIxneren(string.Format("10.10.2.1.10.{0}", idx), 1);
        }

        public int ReadVer(string devid)
        {
            // devid is inserted as text into the OID, so it must already be in the form the device
            // expects.
            int response = (int)Con.SnmpGetIxneren(string.Format("10.30.{0}.2.0", devid), 1);//be careful with default value!!!!
            // The major version sits in bits 16 to 23; for example 0x00030500 gives 3.
            return (response >> 16) & 0xFF;
        }

        /// <summary>
        /// Uses the same OID as ReadVer but with a separate SNMP get, so two calls can see
        /// different values.
        /// </summary>
        public string ReadVerWithSub(string devid)
        {
            int response = (int)Con.SnmpGetIxneren(string.Format("10.30.{0}.2.0", devid), 1);//be careful with default value!!!!
            // Major and minor from bits 16 to 23 and bits 8 to 15; 0x00030500 gives "3.5".
            return string.Format("{0}.{1}", (response >> 16) & 0xFF, (response >> 8) & 0xFF);
        }
    }
}
