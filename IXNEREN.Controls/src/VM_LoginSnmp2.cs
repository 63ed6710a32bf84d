/*
 * Wraps a Cfg_AuthSnmp2 for binding; the constructor assigns a new instance so Snmp2 is not null
 * initially.
 */
using IXNEREN.Simuland4.Devices;
using IXNEREN.Share;

namespace IXNEREN.Controls
{
    public class VM_LoginSnmp2 : C_NotifyPropertyChanged
    {
        public VM_LoginSnmp2()
        {
            Snmp2 = new Cfg_AuthSnmp2();
        }

        private Cfg_AuthSnmp2 _Snmp2;
        public Cfg_AuthSnmp2 Snmp2 { get { return _Snmp2; } set { _Snmp2 = value; DoPropertyChanged("Snmp2"); } }
    }
}
