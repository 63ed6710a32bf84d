using System;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Attribut zur Kennzeichnung einer Klasse oder Eigenschaft als eine unicast Ip Adress.
    /// Auf Eigenschaft muss für gesetzte Unicast IP zusätzlich ein Satz von readonly Strings folgen
    /// Darin enthalten sein sollte Subnetzmask und DHCP Server 
    /// 
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public sealed class UnicastIpAttribute : Attribute
    {
        /// <summary>
        /// Marker only; it carries no data, so presence alone is what readers check.
        /// </summary>
        public UnicastIpAttribute()
        {
        }
    }    
}
