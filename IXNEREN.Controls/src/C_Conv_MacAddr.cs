using System;
using System.Globalization;
using System.Windows.Data;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Shows a MacAddr as text and reads text back; text that is no MAC address leaves the value
    /// as it was.
    /// </summary>
    public class C_Conv_MacAddr : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? "" : value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string txt = value?.ToString();
            return txt != null && MacAddr.IsValidString(txt) ? MacAddr.Parse(txt) : Binding.DoNothing;
        }
    }
}
