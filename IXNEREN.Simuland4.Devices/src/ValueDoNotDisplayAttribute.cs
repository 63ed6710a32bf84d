using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Attribut für Wertedialog zum Unterdrücken der Wertanzeige.
    /// </summary>
    public class ValueDoNotDisplayAttribute : Attribute
    {
        /// <summary>
        /// Konstruktor des Attributes.
        /// </summary>
        public ValueDoNotDisplayAttribute()
        {            
        }
    }
}
