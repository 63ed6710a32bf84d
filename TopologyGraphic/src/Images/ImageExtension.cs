/*
 * Resolves the image URI shown for a device, letting a user entry in the model's UserImages map
 * take precedence over the product miniature. Both public methods pass the device's
 * ProductBaseString and ImageManager.GetMiniature to one generic resolver. GetImageUri first sends
 * Ixneren devices with no user entry to their product-type icon.
 */
using ShareIxneren;
using ShareIxneren.Devices;
using ShareIxneren.Interfaces;
using System;
using System.Windows;

namespace TopologyGraphic.Images
{
    internal static class ImageExtension
    {
        /// <summary>
        /// Vraci pozadavkem pozadovany obrazek
        /// </summary>
        internal static Uri GetImageUri(this IDeviceIP device)
        {
            // Ixneren devices with no user entry show their category icon rather than a product
            // miniature.
            if (device is IDeviceIxneren && !Global.Model.Instance.UserImages.ContainsKey((IDevice)device))
                return ImageManager.GetIcon(((IDevice)(device as IDeviceIxneren)).ProductType);

            // Reached by non-Ixneren devices and by Ixneren devices that have a user entry.
            var param = ((IDevice)device).ProductBaseString;
            Func<string, Uri> getImageFunction = ImageManager.GetMiniature;
            return GetMiniatureImageUri((IDevice)device, param, getImageFunction);
        }
        /// <summary>
        /// Same resolution for any IDevice, without the Ixneren icon shortcut.
        /// </summary>
        internal static Uri GetMiniatureImageUri(this IDevice device)
        {
            var param = device.ProductBaseString;
            Func<string, Uri> getImageFunction = ImageManager.GetMiniature;
            return GetMiniatureImageUri(device, param, getImageFunction);
        }
        /// <summary>
        /// The fallback is chosen by the runtime type of param: a ProductType falls back to
        /// ProductType.Unknown, a string to the text Unknown, and any other type throws
        /// NotImplementedException naming a file and line taken from a stack trace; both callers
        /// here pass a string.
        /// </summary>
        private static Uri GetMiniatureImageUri<IN>(IDevice device, IN param, Func<IN, Uri> getImageFunction)
        {
            // Inside a non-null user entry, the override type's icon wins first, then a
            // well-formed custom path, then the miniature for Unknown.
            if (Global.Model.Instance.UserImages.ContainsKey(device))
            {
                var userImage = Global.Model.Instance.UserImages[device];
                // A missing or null entry returns the device's own miniature, but an entry with
                // OverrideType Unknown and a null ImagePath fails the well-formed check and
                // returns GetMiniature("Unknown") instead.
                if (userImage != null)
                {
                    // Jen preplaci pouzivany obrazek
                    if (userImage.OverrideType != ProductType.Unknown)
                        return ImageManager.GetIcon(userImage.OverrideType);

                    // Uživatel si zvolil vlastní obrazek
                    if (Uri.IsWellFormedUriString(userImage.ImagePath, UriKind.RelativeOrAbsolute))
                        return new Uri(userImage.ImagePath, UriKind.RelativeOrAbsolute);

                    // SubProduct
                    if (param is ProductType)
                        return getImageFunction((dynamic)ProductType.Unknown);
                    else if (param is string)
                        return getImageFunction((dynamic)"Unknown");
                    else
                        throw new NotImplementedException($"File: {new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileName()}\r\nLine: {new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileLineNumber()}");
                }
                else
                    return getImageFunction(param);
            }
            else
                return getImageFunction(param);
        }
    }
}
