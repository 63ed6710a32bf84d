/*
 * Maps a firmware version status to one of several images that are set as properties, typically
 * from XAML, for a status icon. Unknown values and non-status input give null, and ConvertBack is
 * not supported.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace IXNEREN.Share.Converters {
    public class EnumToImageConverter : IValueConverter {
        public DrawingImage LatestInstalledImage { get; set; }
        public DrawingImage UpdateAvailableImage { get; set; }
        public DrawingImage CriticalAvailableImage { get; set; }
        public DrawingImage FwVersionWarningImage { get; set; }
        public DrawingImage FwRcVersionWarningImage { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // CriticalVersionAvailable and RecoveryVersion share CriticalAvailableImage.
            // UnsupportedVersion uses FwVersionWarningImage and RcVersion uses
            // FwRcVersionWarningImage. None, any other member and input of any other type fall
            // through to null, so no image is shown. UpdateAvailableImage is not picked by any
            // case.
            if (value is FwVersionStatus) {
                switch ((FwVersionStatus)value) {
                    case FwVersionStatus.None:
                        return null;
                    case FwVersionStatus.LatestVersion:
                        return LatestInstalledImage;
                    case FwVersionStatus.CriticalVersionAvailable:
                        return CriticalAvailableImage;
                    case FwVersionStatus.UnsupportedVersion:
                        return FwVersionWarningImage;
                    case FwVersionStatus.RecoveryVersion:
                        return CriticalAvailableImage;
                    case FwVersionStatus.RcVersion:
                        return FwRcVersionWarningImage;
                    default:
                        break;
                }
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new System.NotImplementedException();
        }
    }
}
