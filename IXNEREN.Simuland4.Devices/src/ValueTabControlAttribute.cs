using System;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Attribut für Wertedialog zum Anzeigen der ausgewählen Eigenschaft in einem eigenem Tab als Control 
    /// und nicht zusätzliches Popup.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class ValueTabControlAttribute : Attribute
    {
        /// <summary>
        /// Konstruktor des Attributes.
        /// </summary>
        public ValueTabControlAttribute()
        {            
        }
    }
}
