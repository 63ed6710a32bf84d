using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Attribut zur Validierung gegen ein Regex.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public sealed class ValidationRegexAttribute : Attribute
    {
        /// <summary>
        /// Pattern text stored as given; it is not compiled or checked here, so an invalid pattern
        /// only fails where it is used.
        /// </summary>
        private string _validationRegex;
        /// <summary>
        ///     Initializes a new instance of the ValidationRegexAttribute class.
        /// </summary>
        /// <param name="validationRegex">Regex für die Validierung der Eigenschaft</param>
        public ValidationRegexAttribute(string validationRegex)
    	{
            _validationRegex = validationRegex;	    
        }

        /// <summary>
        /// Read-only so the pattern cannot be changed after the attribute is built.
        /// </summary>
        public string ValidationRegex
        {
            get
            {
                return _validationRegex;
            }
        }
    }    
}
