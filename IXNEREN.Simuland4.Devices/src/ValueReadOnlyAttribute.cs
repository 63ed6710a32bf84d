using System;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Attribut zur Verwendung von readonly Werteigenschaften innerhalb der eigentlichen XMl-gespeicherten Eigenschaften.
    /// Dieses Attribut kennzeichnet eine readonly Eigenschaft die mit "_" beginnt und als private deklariert ist.
    /// Die Eigenschaft ist geschützt und steht dem IHM-Designer nicht zur Verfügung. Alle readonly-Eigenschaften werden nicht gespeichert,
    /// sondern nur für die online device Konfiguration genutzt. Bitte setzen Sie hier das Device Attribut [ValueOffline] ein, damit der offline Wert 
    /// der readonly Eigenschaft zugewiesen wird. Zusätzlich kann die IncludeInWriteSave Kennzeichnung gesetzt werden, um während des Consturirens des device
    /// in den online konfiguration, die readonly Eigenschaften in die Device online Konfigurationssrukturen einzufügen.
    /// Namenskonvention, wenn die readonly IHM-Eigenschaft als "var a;" deklariert ist, so erfolgt die Ausstattung im online Device als "_a = a;"
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class ValueReadOnlyAttribute : Attribute
    {
        /// <summary>
        /// Kennzeichnung der Eigenschaft mit einem führendem _ vor dem Eigenschaftsnamen als private Eigenschaft.
        /// </summary>
        public string ValueName { get; private set; }

        /// <summary>
        /// Eigenschaft für den IHM-Designer nicht zur Veringung, also nicht schreibbar, der online Konfigurationsverkettung wird die Eigenschaft auch nicht hinzugefügt.
        /// </summary>
        public bool IncludeInWriteSave { get; private set; }

        /// <summary>
        /// Attribut-Konstruktor.
        /// </summary>
        /// <param name="valueName">Der eigentliche Eigenschaftsname.</param>
        /// <param name="includeInWriteSave">Hat dieser Wert TRUE, so wird die readonly-Eigenschaft in die schreibliche device online Konfigurationsverkettung aufgenommen.</param>
        public ValueReadOnlyAttribute(string valueName, bool includeInWriteSave = false)
        {
            // Null, empty or whitespace names are kept as they are, so the parameterless
            // constructor yields an empty ValueName with no leading underscore.
            if (string.IsNullOrWhiteSpace(valueName))
            {
                this.ValueName = valueName;
            }
            else
            {
                // A real name gets the "_" prefix, so "a" becomes "_a", matching the naming rule
                // for the online device property.
                this.ValueName = "_" + valueName;
            }

            IncludeInWriteSave = includeInWriteSave;            
        }

        /// <summary>
        /// Attribut-Kostruktor.
        /// </summary>
        public ValueReadOnlyAttribute() : this(string.Empty, false)
        {
        }        
    }
}
