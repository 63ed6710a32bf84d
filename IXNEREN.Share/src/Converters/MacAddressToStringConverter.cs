/*
 * Renders a MAC address for display and supports only string targets.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace IXNEREN.Share.Converters {
    public class MacAddressToStringConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            if (targetType.Equals(typeof(String))) {
                // A 6-byte array of all zeros gives "-". Any other 6 bytes become colon-separated
                // uppercase hex, such as "00:1A:2B:3C:4D:5E". Arrays of any other length give "!".
                if (value is byte[]) {
                    if ((value as byte[]).Length.Equals(6)) {
                        if ((value as byte[]).SequenceEqual(new byte[6])) {
                            return "-";
                        }
                        return BitConverter.ToString(value as byte[]).Replace("-", ":");
                    }
                    return "!";
                }
                else if (value is System.Net.NetworkInformation.PhysicalAddress) {
                    // PhysicalAddress.ToString gives the hex digits with no separators, unlike the
                    // byte-array branch.
                    return (value as System.Net.NetworkInformation.PhysicalAddress).ToString();
                }
            }
            return null;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }

    }
}
