/*
 * Converts a bool to a WPF Visibility, so a boolean view-model property can show or hide an
 * element. A boolean true parameter inverts the mapping, and ConvertBack is not supported.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace IXNEREN.Share.Converters {
    public class BoolToVisibilityConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // The target must accept a Visibility, such as Visibility itself or object; a non-bool
            // value throws.
            if (!targetType.IsAssignableFrom(typeof(Visibility)))
                throw new Exception("targetType");
            if (!(value is bool))
                throw new ArgumentException("value");

            if ((bool)value) {
                // With parameter true the result is inverted: true gives Collapsed and false gives
                // Visible.
                if ((parameter is bool) && ((bool)parameter))
                    return System.Windows.Visibility.Collapsed;

                return System.Windows.Visibility.Visible;
            }
            else {
                if ((parameter is bool) && ((bool)parameter))
                    return System.Windows.Visibility.Visible;

                return System.Windows.Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
}
