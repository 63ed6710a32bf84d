using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Diese Attribut kennzeichnet ein device xml-File, welches mit APP.XML gespeichert werden soll.
    /// </summary>
    public class XmlSaveLinkAttribute : Attribute
    {
        /// <summary>
        /// Marker attribute without data.
        /// </summary>
        public XmlSaveLinkAttribute()
        {            
        }
    }
}
