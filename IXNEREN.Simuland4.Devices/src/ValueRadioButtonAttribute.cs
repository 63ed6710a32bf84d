using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Attribut für die Notation einer Wert-Eigenschaft als Eigenschaft, die durch einen Button gelesen / geschrieben wird.
    /// Ein Button wird immer im Hinblick auf die Attribute einer Eigenschaft bearbeitet.
    /// Demnach muss die Button-Eigenschaft im Designer in der Eigenschaftsbehandlungsroutine(PropertyChanged) auf alle Attribute geprüft werden.
    /// </summary>
    public class ValueRadioButtonAttribute : Attribute
    {
        /// <summary>
        /// Default-Konstruktor.
        /// </summary>
        public ValueRadioButtonAttribute()
        {            
        }
    }      
}
