/*
 * Maps device product names and device categories to pack URIs of PNG resources built into the
 * TopologyGraphic assembly, and loads such a URI as a bitmap that can be shrunk to fit a box.
 * GetMiniature takes a product string and picks from the Images/Png/Miniatures folder, while
 * GetIcon takes a ProductType and picks from Images/Png itself. ImageExtension chooses between
 * these two lookups for a device, and ResizeImage can then decode whichever URI was returned. The
 * class keeps no state, each call builds a new Uri from its argument alone, and the methods can be
 * called in any order.
 */
using ShareIxneren.Devices;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace TopologyGraphic.Images
{
    /// <summary>
    /// Public, so code outside this assembly can ask for the same pictures without going through
    /// the device override rules in ImageExtension.
    /// </summary>
    public static class ImageManager
    {
        /// <summary>
        /// Vraci pozadavkem pozadovany obrazek
        /// </summary>
        public static Uri GetMiniature(string product)
        {
            // Names not listed here, and a null name, fall through to the unknown picture; several
            // model variants share one picture.
            switch (product)
            {
                // A C# string switch compares exactly and case-sensitively, so a name that differs
                // only in letter case or has a trailing space goes to the default branch. A pack
                // URI of this form names a resource compiled into TopologyGraphic, so a renamed or
                // removed PNG is only noticed when the URI is loaded, for example by ResizeImage.
                case "Device2GRSE6":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/Device2GRSE6.png");
                // Both variants share Device2G1C08FC.png, a file whose name is not one of the case
                // labels.
                case "Device2G1C08FCPlus":
                case "Device2G1C08FCuS":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/Device2G1C08FC.png");
                case "Device2G230E":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/Device2G230E.png");
                // The 200M and 2G speed variants of the 214E, with or without Plus, all get the
                // single 2G214E picture.
                case "Device200M214E":
                case "Device200M214EPlus":
                case "Device2G214E":
                case "Device2G214EPlus":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/Device2G214E.png");
                case "Device200M005FC":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/Device200M005FC.png");
                case "Device2G217E":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/Device2G217E.png");
                // Four suffix variants share Device2G2C08F.png, so telling them apart on the map
                // takes more than the picture.
                case "Device2G2C08FPlus":
                case "Device2G2C08FHP":
                case "Device2G2C08FuS":
                case "Device2G2C08F1uS":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/Device2G2C08F.png");
                case "Device2G2C8S00F":
                case "Device2G2C8S00F1":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/Device2G2C8S00F.png");
                // Ten names, 2G and 20G alike, end at the same 2G2S02F picture.
                case "Device2G2S02F":
                case "Device2G2S02FP":
                case "Device2G2S02F1P":
                case "Device2G2S02FPlus":
                case "Device2G2S02F1Plus":
                case "Device2G2S02FHP":
                case "Device2G2S02FuS":
                case "Device2G2S02F1uS":
                case "Device2G2S02F2uS":
                // This 20G model reuses the 2G picture of the S02F family rather than having one
                // of its own.
                case "Device20G2X02FuS":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/Device2G2S02F.png");
                case "Device2G2S03F":
                case "Device2G2S03FP":
                case "Device2G2S03FPlus":
                case "Device2G2S03FuS":
                case "Device2G2S03F1uS":
                case "Device2G2S03F2uS":
                // As in the S02F group, both 20G labels here resolve to the 2G2S03F file.
                case "Device20G2X03FuS":
                case "Device20G2X30FuS":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/Device2G2S03F.png");
                case "Device2G2S03FC":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/Device2G2S03FC.png");
                case "Device2G2S14F":
                case "Device2G2S14FPlus":
                case "Device2G2S14FHP":
                case "Device2G2S14FuS":
                case "Device2G2S14F1uS":
                // The trailing 60 is part of the label, so only this exact string matches.
                case "Device2G2S14F1uS60":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/Device2G2S14F.png");
                case "Device2G2S30F":
                case "Device2G2S30F1":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/Device2G2S30F.png");
                case "Device2G2710F":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/Device2G2710F.png");
                case "Device2G10SF":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/Device2G10SF.png");
                // An E-ending name shares the picture of the F-ending model.
                case "Device2G6S116E":
                case "Device2G6S116F":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/Device2G6S116F.png");
                case "Device20G2X8C0F":
                case "Device20G2X8C0FDC":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/Device20G2X8C0F.png");
                case "Device20G2X80F":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/Device20G2X80F.png");
                // The 750 and 320 endings are separate labels but one picture.
                case "Device20G2X124FuS750":
                case "Device20G2X124FuS320":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/Device20G2X124F.png");
                case "Device20G2X116FuS750":
                case "Device20G2X116FuS320":
                case "Device20G2X116FCuS320":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/Device20G2X116F.png");
                // From here the G variants use file names with hyphens and dots, for example
                // "Device2G2S14GuS" gives 2G-2S.1.4.G.png, so the file name cannot be built from
                // the product string by a fixed rule and each label needs its own case.
                case "Device20G2X8C0G":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/20G-2X.8C.0.G.png");
                case "Device20G2X80G":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/20G-2X.8.0.G.png");
                case "Device2G2S14GuS":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/2G-2S.1.4.G.png");
                case "Device2G2S14G1uS":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/2G-2S.1.4.G1.png");
                case "Device2G2S03GuS":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/2G-2S.0.3.G.png");
                case "Device2G2S03GC":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/2G-2S.0.3.GC.png");
                case "Device2G2S02GuS":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/2G-2S.0.2.G.png");
                case "Device2G2C08GuS":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/2G-2C.0.8.G.png");
                case "Device2G2C08G1uS":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/2G-2C.0.8.G1.png");
                case "Device2G1C08GCuS":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/2G-1C.0.8.GC.png");
                case "Device2G1C08GC1uS":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/2G-1C.0.8.GC1.png");
                case "Device2G2C8S00G":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/2G-2C.8S.0.0.G.png");
                case "Device2G2C8S00G1":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/2G-2C.8S.0.0.G1.png");
                // Nine Delta1 variants share one picture.
                case "DeviceObretoDelta1":
                case "DeviceObretoDelta1Geutebruck":
                case "DeviceObretoDelta1Eza":
                case "DeviceObretoDelta1Redwall":
                case "DeviceObretoDelta1ElFar":
                case "DeviceObretoDelta1R62":
                case "DeviceObretoDelta1Mamba":
                case "DeviceObretoDelta1MambaGeutebruck":
                case "DeviceObretoDelta1PeridectPlus":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/DeviceObretoDelta1.png");
                // The GSM variant shows the same picture as the plain Delta2.
                case "DeviceObretoDelta2":
                case "DeviceObretoDelta2GSM":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/DeviceObretoDelta2.png");
                case "DeviceObretoDelta3":
                case "DeviceObretoDelta3Peridect":
                case "DeviceObretoDelta3VAlert":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/DeviceObretoDelta3.png");
                // Unlike the Delta groups, each Gama model has a picture of its own.
                case "DeviceObretoGamaG1":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/DeviceObretoGamaG1.png");
                case "DeviceObretoGamaG2":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/DeviceObretoGamaG2.png");
                case "DeviceObretoGamaG2E":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/DeviceObretoGamaG2E.png");
                case "DeviceObretoGamaG3":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/DeviceObretoGamaG3.png");
                // miniLAN232-, miniLAN485-
                case "DeviceLan232Mini":
                // Both serial-port variants share miniLANxxx.png.
                case "DeviceLan485Mini":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/miniLANxxx.png");
                // Here the housing, not input versus output, decides the picture: both BOX labels
                // give ZALTANOR-BL8I_plech.png and both DIN labels give ZALTANOR-BL8O.png.
                case "ZALTANOR-BL8I-BOX":
                case "ZALTANOR-BL8O-BOX":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/ZALTANOR-BL8I_plech.png");
                case "ZALTANOR-BL8I-DIN":
                case "ZALTANOR-BL8O-DIN":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/ZALTANOR-BL8O.png");
                case "ZALTANOR-T1":
                case "ZALTANOR-T2":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/ZALTANOR-T1.png");
                // TH1 and TH2 both give TH2.png, a file without the ZALTANOR prefix.
                case "ZALTANOR-TH1":
                case "ZALTANOR-TH2":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/TH2.png");
                case "ZALTANOR-D6":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/ZALTANOR-D6.png");
                case "ZALTANOR-D16":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/ZALTANOR-D16.png");
                case "ZALTANOR-H2O":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/ZALTANOR-H2O.png");
                // This label contains a space, so the caller must pass exactly "Modbus slave" to
                // get MODBUS-TH.png.
                case "Modbus slave":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/MODBUS-TH.png");

                // Generic device categories share the file names of their category icons but come
                // from the Miniatures folder.
                case "CameraStatic":
                    // For example "CameraStatic" here gives Miniatures/kam.png, while
                    // GetIcon(ProductType.CameraStatic) gives Png/kam.png, which is a different
                    // resource with the same file name.
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/kam.png");
                case "CameraDome":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/dome.png");
                // The label "PC" maps to client.png, the same file name GetIcon uses for
                // ProductType.PC.
                case "PC":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/client.png");
                case "Server":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/server.png");
                case "Recorder":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/recorder.png");
                case "Router":
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/router.png");
                // The literal "Unknown" is what the override rules pass when a user entry gives
                // neither a type nor a usable path.
                case "Unknown":
                // Because it shares the default branch, "Unknown" and every unmatched name give an
                // equal DeviceUnknown.png URI.
                default:
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/DeviceUnknown.png");
            }
        }

        /// <summary>
        /// Vraci pozadavkem pozadovany obrazek
        /// </summary>
        public static Uri GetIcon(ProductType productType)
        {
            // Category icon; any value without its own case, including values added to ProductType
            // later, gets the unknown icon.
            switch (productType)
            {
                // GetMiniature has no "Switch" or "Monitor" label, so among these categories only
                // this method has dedicated pictures for those two.
                case ProductType.Switch:
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/switch.png");
                case ProductType.CameraStatic:
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/kam.png");
                case ProductType.CameraDome:
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/dome.png");
                case ProductType.PC:
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/client.png");
                case ProductType.Server:
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/server.png");
                case ProductType.Recorder:
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/recorder.png");
                case ProductType.Router:
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/router.png");
                // Monitor devices are shown with the OBRETO picture.
                case ProductType.Monitor:
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/OBRETO.png");
                // ImageExtension treats an OverrideType of Unknown as no override and does not
                // call here with it, but the Ixneren branch there can pass an Unknown ProductType,
                // which lands here as unknown.png.
                case ProductType.Unknown:
                default:
                    return new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/unknown.png");
            }
        }

        /// <summary>
        /// Shrinks an image to fit inside maxWidth by maxHeight while keeping its aspect ratio; it
        /// never enlarges.
        /// </summary>
        public static ImageSource ResizeImage(Uri uri, int maxWidth = -1, int maxHeight = -1)
        {
            // Both limits must be given; with either left at -1 the image is returned at its own
            // size.
            if (maxHeight != -1 && maxWidth != -1)
            {
                // This bitmap is used only to read the pixel size; whichever branch returns builds
                // a further BitmapImage from the same URI, so the image is decoded at least twice
                // on this path.
                var bm = new BitmapImage(uri);
                // Each ratio is limit divided by pixel size, so a value below 1 means that side is
                // too large. Only -1 is treated as no limit, so 0 or another negative value goes
                // into this arithmetic as given.
                var bmWidthKoef = (double)maxWidth / (double)bm.PixelWidth;
                // Example: an 80x300 image with limits 100x100 gives a width ratio of 1.25 and a
                // height ratio of about 0.33, so the factor is about 0.33 and the result is about
                // 27x100.
                var bmHeightKoef = (double)maxHeight / (double)bm.PixelHeight;
                // NaN marks that no scaling is needed; it must be tested with double.IsNaN,
                // because NaN never compares equal to itself.
                double scaleKoeff = double.NaN;
                // Scaling happens only when at least one side is too large; if both ratios are 1
                // or more, scaleKoeff stays NaN and the original is returned.
                if (bmWidthKoef < 1 || bmHeightKoef < 1)
                {
                    // The smaller ratio makes both sides fit, e.g. a 200x100 image with limits
                    // 100x100 gives ratios 0.5 and 1, so it is scaled by 0.5 to 100x50.
                    scaleKoeff = bmWidthKoef < bmHeightKoef ? bmWidthKoef : bmHeightKoef;
                }
                // The same factor is applied on both axes, so the proportions are kept.
                return !double.IsNaN(scaleKoeff) ? new TransformedBitmap(new BitmapImage(uri), new System.Windows.Media.ScaleTransform(scaleKoeff, scaleKoeff)) : new BitmapImage(uri);
            }
            else return new BitmapImage(uri);
        }
    }
}
