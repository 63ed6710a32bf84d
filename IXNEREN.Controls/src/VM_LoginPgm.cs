/*
 * Wraps a Cfg_AuthPgm for binding; the constructor assigns a new one so Pgm is not null initially.
 */
using IXNEREN.Simuland4.Devices;
using IXNEREN.Share;

namespace IXNEREN.Controls
{
    public class VM_LoginPgm : C_NotifyPropertyChanged
    {
        public VM_LoginPgm()
        {
            Pgm = new Cfg_AuthPgm();
        }

        private Cfg_AuthPgm _Pgm;
        public Cfg_AuthPgm Pgm { get { return _Pgm; } set { _Pgm = value; DoPropertyChanged("Pgm"); } }
    }
}
