/*
 * Finds a DefaultTranslateKeyAttribute on any object through TypeDescriptor and returns its
 * TranslationKey, or null when there is none.
 */
using IXNEREN.Share;
using System.ComponentModel;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    public static class TranslateExtensions
    {
        public static string GetTranslateKey(this object iface)
        {
            // Only the first matching attribute counts.
            DefaultTranslateKeyAttribute trkey = TypeDescriptor.GetAttributes(iface)
                                               .OfType<DefaultTranslateKeyAttribute>()
                                               .FirstOrDefault();
            if (trkey != null)
            {

                return trkey.TranslationKey;
            }
            return null;
        }
    }
}
