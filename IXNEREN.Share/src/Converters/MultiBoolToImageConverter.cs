/*
 * Combines several bound boolean states into one status image: OK, warning or error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;

namespace IXNEREN.Share.Converters {
    public class MultiBoolToImageConverter : IMultiValueConverter {
        public DrawingImage OkImage { get; set; }
        public DrawingImage WarningImage { get; set; }
        public DrawingImage ErrorImage { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            if (values == null) {
                return null;
            }
            // Values[0] is read before any other check, so at least one element is required. A
            // false first value returns ErrorImage immediately, even if later items are not
            // booleans.
            if ((values[0] as bool?) == false) {
                return ErrorImage;
            }
            foreach (var item in values) {
                // A null item or any item that is not a bool makes the result null, so an
                // incomplete state shows no image.
                if (!((item is bool) || (item is bool?))) {
                    return null;
                }
                if (item is bool?) {
                    if ((item as bool?).HasValue == false) {
                        return null;
                    }
                }
            }
            // All true gives OkImage. With the first value true and any later value false, as in
            // [true, false, true], WarningImage is returned.
            if (values.All(x => (x as bool?).GetValueOrDefault() == true)) {
                return OkImage;
            }
            if (values.All(x => (x as bool?) == false)) {
                return ErrorImage;
            }
            return WarningImage;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) {
            throw new System.NotImplementedException();
        }
    }
}
