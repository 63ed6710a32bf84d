/*
 * Keys an SNMP value entry by its plain Name alone and keeps its string Val through ReadProperty
 * and WriteProperty.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class SnmpUniConfig : BaseConfig
    {
        [ValueDoNotDisplay]
        public string Name { get; set; }
		
        [ValueDoNotDisplay]
        public override string Key
        {
            // A null Name formats as an empty key, and entries with equal Names share a key.
            get{ return String.Format("{0}", Name);}
        }

        public string Val
        {
            get { return (string)ReadProperty(() => Val); }
            set { WriteProperty(() => Val, value); }
        }
    }
}
