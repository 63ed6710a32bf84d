/*
 * Shows a nullable int as a two-digit number and shows null as the placeholder "- : -".
 */
using System;
using System.Windows.Data;

namespace IXNEREN.Share.Converters {
    public class NullableIntToStringConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            if (value == null) {
                return "- : -";
            }
            // The value must be a boxed int. D2 pads to two digits: 5 becomes "05", -3 becomes
            // "-03", and 123 stays "123".
            return ((int)value).ToString("D2");
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // Blank text, the placeholder and text that does not parse all map back to null. "07"
            // maps back to 7.
            if (String.IsNullOrWhiteSpace(value as string)) {
                return null;
            }
            if ((value as String).Equals("- : -")) {
                return null;
            }
            int number;
            if (Int32.TryParse(value as String, out number)) {
                return number;
            }
            return null;
        }

    }
}
