/*
 * Attribute carrying a single translation key for an interface. It may appear once per interface
 * and is not inherited.
 */
using System;

namespace IXNEREN.Share
{
    [AttributeUsage(AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
    public sealed class DefaultTranslateKeyAttribute : Attribute
    {
        private readonly string translationKey;

        public DefaultTranslateKeyAttribute(string translationKey)
        {
            this.translationKey = translationKey;
        }

        public string TranslationKey => this.translationKey;
    }
}
