/*
 * Formats a decimal with a bound number of decimal places for display, and parses edited text back
 * into a decimal. Values[0] is the decimal and values[1] is the precision.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace IXNEREN.Share.Converters {
    public class DecimalToStringConverter : IMultiValueConverter {
        /// <summary>
        /// Shared result returned whenever parsing fails, so that neither bound source is updated.
        /// </summary>
        private readonly object[] _unsetValueResult;

        public DecimalToStringConverter() {
            _unsetValueResult = new object[] { DependencyProperty.UnsetValue,
                                               DependencyProperty.UnsetValue };
        }

        public object Convert(object[] values, Type targetType, object parameter,
                              System.Globalization.CultureInfo culture) {
            // If either value has the wrong type, UnsetValue is returned so the binding falls back
            // instead of throwing.
            if (!(values[0] is decimal) || !(values[1] is int))
                return DependencyProperty.UnsetValue;

            var value = (decimal)values[0];
            var precision = (int)values[1];
            // A precision of zero or less is raised to 1. For example, 3.14159 with precision 2
            // gives "3.14", and with precision 0 it gives "3.1".
            return value.ToString(string.Format("F{0}", precision <= 0 ? 1 : precision));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
                                    System.Globalization.CultureInfo culture) {
            var strValue = value?.ToString();
            decimal parsedValue;

            // On success the precision slot gets 0 only when its target is int, and otherwise
            // UnsetValue, which leaves that source untouched.
            if (decimal.TryParse(strValue, out parsedValue))
                return new object[] { parsedValue,
                                      targetTypes[1] == typeof(int) ? 0 : DependencyProperty.UnsetValue };

            return _unsetValueResult;
        }

    }
}
