/*
 * Shows an IPAddress as text and parses edited text back into an IPAddress. It is also a markup
 * extension, so XAML can create it inline in a binding instead of declaring a resource.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace IXNEREN.Share.Converters {
    [ValueConversion(typeof(IPAddress), typeof(string))]
    public class IPAddressToStringConverter : MarkupExtension, IValueConverter {
        public IPAddressToStringConverter() : base() {
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            if (targetType.Equals(typeof(string))) {
                // A null value or a non-IPAddress value yields an empty string.
                return value is IPAddress ? value.ToString() : String.Empty;
            }
            // Any target type other than string throws, and the message names the source file and
            // line taken from this method's stack frame.
            throw new NotImplementedException("File: " + new StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber());
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            IPAddress result;

            // A non-string value or text that does not parse yields UnsetValue, so the bound
            // source keeps its previous address.
            if (IPAddress.TryParse(value as String, out result)) {
                return result;
            }
            return DependencyProperty.UnsetValue;
        }

        public override object ProvideValue(IServiceProvider serviceProvider) {
            // Returns the instance itself, so each XAML use gets this converter object.
            return this;
        }
    }
}
