using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Attribut für Werteigenschaft um delegierten Einlesewert bei geöffneter Online-Verbindung zu unterbinden.
    /// </summary>
    public class ValueOfflineAttribute : Attribute
    {
        /// <summary>
        /// Konstruktor um den Wert an die Eigenschaft anzubinden.
        /// </summary>
        /// <param name="o">Wert der konstruktorseitig an die Eigenschaft übergeben wurde, als default ist dieser NULL.</param>
        public ValueOfflineAttribute(object o)
        {
            // A null value means no offline value is passed on; the parameterless constructor
            // relies on this.
            OfflineValue = o;
        }
       
        /// <summary>
        /// Default-Konstruktor um die Wertübergabe an die Eigenschaft zu verhindern.
        /// </summary>
        public ValueOfflineAttribute() : this(null)
        {
        }

        /// <summary>
        /// Wert der an die Eigenschaft übergeben wird.
        /// </summary>
        public object OfflineValue { get; set; } 
    }
}
