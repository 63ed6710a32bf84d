/*
 * Marks a property as a runtime placeholder: RegexPattern finds its occurrences in a text,
 * SubstitudeString is the token shown in help, and TranslateString names the help resource.
 */
using System;

namespace IXNEREN.Simuland4.Tools
{
    [AttributeUsage(AttributeTargets.Property,
        Inherited = false, AllowMultiple = true)]
    sealed class GenericPlaceholderAttribute : Attribute
    {
        private readonly string substitudeString;

        public GenericPlaceholderAttribute(string substitudeString)
        {
            this.substitudeString = substitudeString;
        }

        public string SubstitudeString { get { return substitudeString; } }
        public string TranslateString { get; set; }
        public string RegexPattern { get; set; }
    }
}
