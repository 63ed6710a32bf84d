using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// The text property holds digits only, plus the characters in AllowedChars.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class NumericValue : Attribute
    {
        public NumericValue(string allowedChars = "")
        {
            AllowedChars = allowedChars;
        }

        public string AllowedChars { get; private set; }
    }
}
