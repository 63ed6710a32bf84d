using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Attribut für eine feste Anzahl von bearbeitbaren Stellen.
    /// </summary>
    public class ValueMaxValueAttribute : Attribute
    {
        /// <summary>
        /// Attribut um die Anzahl der bearbeitbaren Stellen zu definieren.
        /// </summary>
        /// <param name="m">Nezahl der bearbeitbaren Stellen.</param>
        public ValueMaxValueAttribute(int m)
        {
            // Stored unchecked; nothing here ensures it is not below a matching
            // ValueMinValueAttribute.
            MaxValue = m;
        }

        /// <summary>
        /// Zahl der bearbeitbaren Stellen.
        /// </summary>
        public int MaxValue { get; set; }
    }
}
