using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Attribut für den Standardwert einer Werteinkrementierung.
    /// </summary>
    public class ValueIncValueAttribute : Attribute
    {
        /// <summary>
        /// Initialisierungskonstruktor.
        /// </summary>
        /// <param name="m">Wert der Inkrementierung.</param>
        public ValueIncValueAttribute(int m)
        {
            // Default increment; ValueStepAttribute derives from this type, so readers looking for
            // this attribute also find step attributes.
            IncValue = m;
        }

        /// <summary>
        /// Wert der Inkrementierung.
        /// </summary>
        public int IncValue { get; set; }    
    }
}
