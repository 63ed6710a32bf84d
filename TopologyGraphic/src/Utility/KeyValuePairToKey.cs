/*
 * Converts, for WPF data binding, between bound string values and key/value pairs tagged as text
 * combo-box items. Strings and null map forward, and pairs map back to their key.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Collections.Generic;
using TopologyGraphic.Core.Device.Items;

namespace TopologyGraphic.Utility
{
    public class KeyValuePairToKey: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string)
            {
                return new KeyValuePair<string, ComboBoxItemType>((string)value, ComboBoxItemType.Text);
            }

			// Null becomes the fixed key "EMPTY" rather than a pair with a null key.
			if( value == null)
            {
                return new KeyValuePair<string, ComboBoxItemType>("EMPTY", ComboBoxItemType.Text);
            }

            // Any other input type throws.
            throw new NotImplementedException();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is KeyValuePair<string, ComboBoxItemType>)
            {
                var kvp = (KeyValuePair<string, ComboBoxItemType>)value;
                // The key is returned only when the binding target accepts a string, e.g. string
                // or object; other target types throw.
                if (targetType.IsAssignableFrom(kvp.Key.GetType()))
                {
                    return kvp.Key;
                }

                throw new NotImplementedException();
            }

            // Values that are not such pairs give null back to the source.
            return null;
        }
    }
}
