using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Visible gives true, Hidden and Collapsed false; a true bool parameter inverts this, which
    /// turns a Visibility into an "is hidden" flag.
    /// </summary>
    public class VisibilityToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool visible = value is Visibility v && v == Visibility.Visible;
            return (parameter is bool invert && invert) ? !visible : visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
