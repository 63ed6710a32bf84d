/*
 * Attribute, allowed once per class or property, that carries a translation key for a warning
 * text; the key is stored exactly as passed, null included.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
    public class TextWarningTranslateKeyAttribute : Attribute
    {
        public TextWarningTranslateKeyAttribute(string warningTranslateKey)
        {
            WarningTranslateKey = warningTranslateKey;
        }

        public string WarningTranslateKey { get; set; }
    }
}
