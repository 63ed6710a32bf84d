using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Attribut Breite des Wertecontrols.
    /// </summary>
    public class ValueControlWidth : Attribute
    {
        /// <summary>
        /// Konstruktor des Werte-Breiten-Attributes
        /// </summary>
        /// <param name="w">Breite des Wertecontrols errechnet von 100px</param>
        public ValueControlWidth(int w)
        {
            // Width is a plain integer relative to 100px, for example 50 for half of that width;
            // no range check is made.
            Width = w;
        }

        /// <summary>
        /// Breite des Wertecontrols errechnet von 100px
        /// </summary>
        public int Width { get; set; }
    }
}
