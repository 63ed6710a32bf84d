/*
 * Wraps a Cfg_AuthSnmp3 for binding, created in the constructor. The derived v2 class adds the
 * displayed values of the Snmp3AuthProtocols and Snmp3PrivProtocols enums as arrays for selection
 * controls.
 */
using IXNEREN.Simuland4.Devices;
using IXNEREN.Share;
using System;

namespace IXNEREN.Controls
{
    public class VM_LoginSnmp3_v1 : VM_BaseControl
    {
        public VM_LoginSnmp3_v1()
        {
            Snmp3 = new Cfg_AuthSnmp3();
        }

        private Cfg_AuthSnmp3 _Snmp3;
        public Cfg_AuthSnmp3 Snmp3 { get { return _Snmp3; } set { _Snmp3 = value; DoPropertyChanged("Snmp3"); } }
    }

    public class VM_LoginSnmp3_v2 : VM_LoginSnmp3_v1
    {
        public VM_LoginSnmp3_v2()
        {
        }

        /// <summary>
        /// Each get calls GetDisplayedValues again and builds the array afresh.
        /// </summary>
        public Array Snmp3AuthProtocols { get { return IXNEREN.Share.EnumExtensions.GetDisplayedValues<IXNEREN.Share.Snmp3AuthProtocols>(); } }
        public Array Snmp3PrivProtocols { get { return IXNEREN.Share.EnumExtensions.GetDisplayedValues<IXNEREN.Share.Snmp3PrivProtocols>(); } }
    }
}
