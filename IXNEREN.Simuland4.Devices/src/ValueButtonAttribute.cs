using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Attribut für die Notation einer Wert-Eigenschaft als Eigenschaft, die durch einen Button gelesen / geschrieben wird.
    /// Ein Button wird immer im Hinblick auf die Attribute einer Eigenschaft bearbeitet.
    /// Demnach muss die Button-Eigenschaft im Designer in der Eigenschaftsbehandlungsroutine(PropertyChanged) auf alle Attribute geprüft werden.
    /// </summary>
    public class ValueButtonAttribute : Attribute
    {
        /// <summary>
        /// Initialisierung des Buttons is ein ValueButtonEnum.
        /// </summary>
        /// <param name="e">ValueButtonEnum.</param>
        public ValueButtonAttribute(ValueButtonEnum e)
        {
            // The button kind is stored as given; the meaning of each enum value lies with the
            // reader of this attribute.
            ButtonEnum = e;
        }

        /// <summary>
        /// ValueButtonEnum.
        /// </summary>
        public ValueButtonEnum ButtonEnum { get; set; }         
    }
}
