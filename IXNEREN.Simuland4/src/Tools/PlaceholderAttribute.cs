/*
 * Marks a property whose value replaces the SubstitudeString token in a text, while
 * TranslateString names the resource that describes the token in help; one property may carry
 * several.
 */
using System;

namespace IXNEREN.Simuland4.Tools
{
    [AttributeUsage(AttributeTargets.Property,
        Inherited = false, AllowMultiple = true)]
    sealed class PlaceholderAttribute : Attribute
    {
        private readonly string substitudeString;

        public PlaceholderAttribute(string substitudeString)
        {
            this.substitudeString = substitudeString;
        }

        public string SubstitudeString { get { return substitudeString; } }
        public string TranslateString { get; set; }
    }
}
