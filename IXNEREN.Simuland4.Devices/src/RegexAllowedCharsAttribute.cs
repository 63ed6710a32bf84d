using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Pattern of one allowed character of a text property; the editors accept a text only when
    /// every character matches it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class RegexAllowedCharsAttribute : Attribute
    {
        public RegexAllowedCharsAttribute(string regexAllowedChars)
        {
            RegexAllowedChars = regexAllowedChars;
        }

        public string RegexAllowedChars { get; private set; }
    }
}
