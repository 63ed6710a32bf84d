/*
 * WPF value converter that turns a bool into a width of 0 or 80; a bool converter parameter of
 * true inverts the mapping.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace IXNEREN.Simuland4.Devices.Convertors
{
    public class BoolToWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!targetType.IsAssignableFrom(typeof(double)))
                throw new Exception("targetType");
            if (!(value is bool)) throw new ArgumentException("value");
            bool reverse = parameter is bool && (bool)parameter;
            // Example: true with no parameter gives 0 and false gives 80; with parameter true
            // these swap.
            return (double)((bool)value != reverse ? 0 : 80);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
