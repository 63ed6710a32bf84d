using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Attribut für die Notation einer Wert-Eigenschaft als Anzahl der als Dezimalzahl anzuzeigenden Stellen.
    /// </summary>
    public class ValueDecimalPointAttribute : Attribute
    {
        /// <summary>
        /// Initialisierung der anzuzeigenden Dezimalstellen.
        /// </summary>
        /// <param name="p">Anzuzeigende Dezimalstellen.</param>
        public ValueDecimalPointAttribute(int p)
        {
            // Number of decimal places to show; negative values are not rejected here.
            DecimalPlaces = p;
        }

        /// <summary>
        /// Anzeigende Dezimalstellen.
        /// </summary>
        public int DecimalPlaces { get; set; }    
    }
}
