using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Attribut für eine feste Anzahl von bearbeitbaren Stellen.
    /// </summary>
    public class ValueMinValueAttribute : Attribute   
    {
        /// <summary>
        /// Attribut um die Anzahl der bearbeitbaren Stellen zu definieren.
        /// </summary>
        /// <param name="m">Nezahl der bearbeitbaren Stellen.</param>
        public ValueMinValueAttribute(int m)
        {
            // Stored unchecked against any maximum value.
            MinValue = m;            
        }

        /// <summary>
        /// Zahl der bearbeitbaren Stellen.
        /// </summary>
        public int MinValue { get; set; }
    }
}
