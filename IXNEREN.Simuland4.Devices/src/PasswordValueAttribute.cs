using System;
using System.Text.RegularExpressions;
using System.Windows;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// The text property is a password: edited in a password box with these limits and hashed with
    /// HashType (None: stored as typed).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class PasswordValueAttribute : Attribute
    {
        public PasswordValueAttribute()
        {
        }

        /// <param name="regexAllowedChars">Pattern of the allowed characters; null allows any.</param>
        public PasswordValueAttribute(string regexAllowedChars, RegexOptions options)
        {
            if (regexAllowedChars != null)
                RegexAllowedChars = new Regex(regexAllowedChars, options);
        }

        public Regex RegexAllowedChars { get; private set; }

        public int MinLength { get; set; }

        public int MaxLength { get; set; }

        public CryptGenerator_PasswordHashType HashType { get; set; } = CryptGenerator_PasswordHashType.None;

        public bool IsPasswordVisibleByDefault { get; set; }

        public TextWrapping PasswordWrapping { get; set; } = TextWrapping.NoWrap;
    }
}
