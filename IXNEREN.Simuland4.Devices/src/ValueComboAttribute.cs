using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Attribut für die Notation einer Wert-Eigenschaft als Eigenschaft, die durch ein Combobox gelesen / geschrieben wird.
    /// </summary>
    public class ValueComboAttribute : Attribute
    {
        /// <summary>
        /// Initialisierung des Komboboxparsers is ein ComboParserType.
        /// </summary>
        /// <param name="t">ComboParserType.</param>
        public ValueComboAttribute(ComboParserType t)
        {
            // The parser type is stored as given and picks how the combo box text is parsed.
            ParserType = t;
        }

        /// <summary>
        /// ComboParserType.
        /// </summary>
        public ComboParserType ParserType { get; set; }    
    }
}
