/*
 * Turns SNMP values from the SnmpSharpNet types into plain .NET values and back, with one
 * IValueConverter per target type. Reading always goes through Convert and writing through
 * ConvertBack. The integer-based converters share AsnToIntConverter.ToInt, so an Integer32 and a
 * value whose text is a number are read the same way. ConvertBack casts its input directly, so a
 * value of another type throws InvalidCastException.
 */
using System;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Windows.Data;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.SnmpSharpNet;

namespace IXNEREN.Devices.Convertors
{
    /// <summary>
    /// Converters between the SNMP value of an RWItem (AsnType) and its value type. Convert reads
    /// the value received from the device; ConvertBack builds the value to write.
    /// </summary>
    public class AsnToBoolConverter : IValueConverter
    {
        /// <summary>SNMP TruthValue: 1 is true, any other number false.</summary>
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only exactly 1 maps to true, so 0 and 2 both read as false.
            return AsnToIntConverter.ToInt(value) == 1;
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // false is written as 2, not 0, following the TruthValue encoding.
            return new Integer32((bool)value ? 1 : 2);
        }
    }

    public class AsnToIntConverter : IValueConverter
    {
        /// <summary>
        /// An Integer32 gives its Value directly. Anything else is parsed from its text with the
        /// invariant culture, so non-numeric text throws FormatException and a null value throws
        /// NullReferenceException.
        /// </summary>
        internal static int ToInt(object value)
        {
            if (value is Integer32 i)
                return i.Value;
            return int.Parse(value.ToString(), CultureInfo.InvariantCulture);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ToInt(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new Integer32((int)value);
        }
    }

    /// <summary>Unsigned values: Counter32, Gauge32, TimeTicks and Unsigned32.</summary>
    public class AsnToUIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is UInteger32 u)
                return u.Value;
            // A signed value is reinterpreted bit for bit, so Integer32 -1 reads as 4294967295.
            if (value is Integer32 i)
                return unchecked((uint)i.Value);
            return uint.Parse(value.ToString(), CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new UInteger32 { Value = (uint)value };
        }
    }

    /// <summary>
    /// An integer with a fixed number of decimals: with 1 decimal, 235 is 23.5.
    /// </summary>
    public class AsnToDecimalConverter : IValueConverter
    {
        /// <summary>
        /// This power of ten is applied in both directions; decimals of 0 or less leave it at 1.
        /// </summary>
        private readonly decimal _factor = 1;

        public AsnToDecimalConverter() : this(0) { }

        public AsnToDecimalConverter(int decimals)
        {
            // For example, decimals 2 multiplies twice, giving a factor of 100.
            for (int i = 0; i < decimals; i++)
                _factor *= 10;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The int is promoted to decimal before dividing, so no precision is lost: 235 with
            // factor 10 gives 23.5.
            return AsnToIntConverter.ToInt(value) / _factor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed decimal. Math.Round on decimal rounds halves to even:
            // 23.46 times 10 is 234.6, giving 235, while 23.45 gives 234.5, then 234. A product
            // beyond the int range throws OverflowException.
            return new Integer32((int)Math.Round((decimal)value * _factor));
        }
    }

    public class AsnToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new OctetString((string)value);
        }
    }

    public class AsnToByteArrayConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((OctetString)value).GetData();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new OctetString((byte[])value);
        }
    }

    public class AsnToPhysicalAddressConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new PhysicalAddress(((OctetString)value).GetData());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new OctetString(((PhysicalAddress)value).GetAddressBytes());
        }
    }

    public class AsnToMacAddrConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new MacAddr(((OctetString)value).GetData());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new OctetString(((MacAddr)value).MacBytes);
        }
    }

    public class AsnToIpAddrConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The address is parsed from the AsnType's text, which for the IpAddress class here is
            // the dotted form produced by IPAddress.ToString.
            return IpAddr.Parse(value.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new IpAddress(((IpAddr)value).ToString());
        }
    }

    /// <summary>An enumeration sent as its integer value.</summary>
    public class AsnToEnumConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Enum.ToObject does not check that the number is a defined member, so an unknown
            // value such as 99 still becomes an enum value. targetType must be an enum type.
            return Enum.ToObject(targetType, AsnToIntConverter.ToInt(value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert.ToInt32 accepts any boxed enum or integral value; a value beyond the int
            // range throws OverflowException.
            return new Integer32(System.Convert.ToInt32(value));
        }
    }
}
