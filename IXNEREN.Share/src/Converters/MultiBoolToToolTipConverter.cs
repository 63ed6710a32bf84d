/*
 * Picks a connection tooltip from several bound booleans, using the same decision order as
 * MultiBoolToImageConverter. The three texts are set as properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace IXNEREN.Share.Converters {
    public class MultiBoolToToolTipConverter : IMultiValueConverter {
        public string DeviceNotConnectedToolTip { get; set; }
        public string DeviceConnectedToolTip { get; set; }
        public string DeviceIncompatibleToolTip { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            if (values == null) {
                return null;
            }
            // At least one element is required. A false first value gives the not-connected text
            // before the remaining items are checked.
            if ((values[0] as bool?) == false) {
                return DeviceNotConnectedToolTip;
            }
            foreach (var item in values) {
                // Any null or non-bool item gives a null tooltip.
                if (!((item is bool) || (item is bool?))) {
                    return null;
                }
                if (item is bool?) {
                    if ((item as bool?).HasValue == false) {
                        return null;
                    }
                }
            }
            // Every value true gives the connected text. A true first value with some later false
            // value, such as [true, false], gives the incompatible text.
            if (values.All(x => (x as bool?).GetValueOrDefault() == true)) {
                return DeviceConnectedToolTip;
            }
            if (values.All(x => (x as bool?) == false)) {
                return DeviceNotConnectedToolTip;
            }
            return DeviceIncompatibleToolTip;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) {
            throw new System.NotImplementedException();
        }
    }
}
