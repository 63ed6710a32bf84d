/*
 * Chooses a log-severity icon from four images that are set as properties, and ConvertBack is not
 * supported.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace IXNEREN.Share.Converters {
    public class SeverityToImageConverter : IValueConverter {
        public DrawingImage ImageError { get; set; }
        public DrawingImage ImageInfo { get; set; }
        public DrawingImage ImageOk { get; set; }
        public DrawingImage ImageWarning { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // The value is unboxed directly, so null or a value of an unrelated type throws here.
            // Emergency, Critical and Error use ImageError. Alert and Warning use ImageWarning.
            // Notice and Debug use ImageInfo. Informational uses ImageOk. Any other value gives
            // null.
            switch ((E_Log_Severity)value) {
                case E_Log_Severity.Alert:
                    return ImageWarning;
                case E_Log_Severity.Critical:
                    return ImageError;
                case E_Log_Severity.Debug:
                    return ImageInfo;
                case E_Log_Severity.Emergency:
                    return ImageError;
                case E_Log_Severity.Error:
                    return ImageError;
                case E_Log_Severity.Informational:
                    return ImageOk;
                case E_Log_Severity.Notice:
                    return ImageInfo;
                case E_Log_Severity.Warning:
                    return ImageWarning;
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new System.NotImplementedException();
        }
    }
}
