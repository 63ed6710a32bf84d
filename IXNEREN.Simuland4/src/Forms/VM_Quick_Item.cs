/*
 * View model for one device row in a quick configuration list. It shows a status icon and tracks
 * edits to the IP, mask, gateway and DNS strings against a baseline, each with its own changed
 * flag. It also carries the device model, two configurations and collections of port settings.
 */
using IXNEREN.Devices;
using IXNEREN.Projects;
using IXNEREN.Share;
using System;
using System.Collections.ObjectModel;
using IXNEREN.Controls;

namespace IXNEREN.Simuland4.Forms
{
    public class VM_Quick_Item : VM_BaseControl
    {
        public VM_Quick_Item()
        {
            // Assigning through the property runs the setter, so Img and the change notifications
            // start consistent.
            State = E_QuickDevStatus.None;
        }
        private E_QuickDevStatus _State = E_QuickDevStatus.None;

        public E_QuickDevStatus State
        {
            get { return _State; }
            set { _State = value; DoPropertyChanged("State");
                // Processing, Error and Done each get an application pack-URI icon; None or any
                // other value clears the image.
                switch (State)
                {
                    case E_QuickDevStatus.Processing:
                        Img = new Uri("pack://application:,,,/Images/Ico/16/wait_ico.gif");
                        break;
                    case E_QuickDevStatus.Error:
                        Img = new Uri("pack://application:,,,/Images/Ico/16/error_ico.png");
                        break;
                    case E_QuickDevStatus.Done:
                        Img = new Uri("pack://application:,,,/Images/Ico/16/ok_ico.png");
                        break;
                    default:
                        Img = null;
                        break;

                }
            }
        }
        private Uri _Img;

        public Uri Img
        {
            get { return _Img; }
            set { _Img = value; DoPropertyChanged("Img"); }
        }




        private string _NewIp;

        public string NewIp
        {
            get { return _NewIp; }
            set { _NewIp = value; DoPropertyChanged("NewIp");
                if (_DefIp == null) _DefIp = value;
                IsChangedIp = !string.Equals(_DefIp, _NewIp);
            }
        }

        private string _DefIp;

        private bool _IsChangedIp;

        /// <summary>
        /// Writing false accepts the current NewIp as the new baseline, so later edits are compared
        /// against it.
        /// </summary>
        public bool IsChangedIp
        {
            get { return _IsChangedIp; }
            set { _IsChangedIp = value; DoPropertyChanged("IsChangedIp");
                if (value == false) _DefIp = _NewIp;
            }
        }

        private string _NewMask;

        /// <summary>
        /// Uses the same baseline scheme as NewIp, with IsChangedMask.
        /// </summary>
        public string NewMask
        {
            get { return _NewMask; }
            set { _NewMask = value; DoPropertyChanged("NewMask");
                if (_DefMask == null) _DefMask = value;
                IsChangedMask = !string.Equals(_DefMask, _NewMask);
            }
        }

        private string _DefMask;

        private bool _IsChangedMask;

        public bool IsChangedMask
        {
            get { return _IsChangedMask; }
            set { _IsChangedMask = value; DoPropertyChanged("IsChangedMask");
                if (value == false) _DefMask = _NewMask;
            }
        }



        private string _NewGw;

        /// <summary>
        /// Uses the same baseline scheme as NewIp, with IsChangedGw.
        /// </summary>
        public string NewGw
        {
            get { return _NewGw; }
            set { _NewGw = value; DoPropertyChanged("NewGw");
                if (_DefGw == null) _DefGw = value;
                IsChangedGw = !string.Equals(_DefGw, _NewGw);
            }
        }

        private string _DefGw;

        private bool _IsChangedGw;

        public bool IsChangedGw
        {
            get { return _IsChangedGw; }
            set { _IsChangedGw = value; DoPropertyChanged("IsChangedGw");
                if (value == false) _DefGw = _NewGw;
            }
        }

        private string _NewDns;

        /// <summary>
        /// Uses the same baseline scheme as NewIp, with IsChangedDns.
        /// </summary>
        public string NewDns
        {
            get { return _NewDns; }
            set { _NewDns = value; DoPropertyChanged("NewDns");
                if (_DefDns == null) _DefDns = value;
                IsChangedDns = !string.Equals(_DefDns, _NewDns);
            }
        }

        private string _DefDns;

        private bool _IsDnsAvailable;

        /// <summary>
        /// Independent of DNS change tracking; nothing here sets it.
        /// </summary>
        public bool IsDnsAvailable
        {
            get { return _IsDnsAvailable; }
            set { _IsDnsAvailable = value; DoPropertyChanged("IsDnsAvailable"); }
        }


        private bool _IsChangedDns;

        public bool IsChangedDns
        {
            get { return _IsChangedDns; }
            set { _IsChangedDns = value; DoPropertyChanged("IsChangedDns");
                if (value == false) _DefDns = _NewDns;
            }
        }

        private X_DeviceIxneren _Model;

        public X_DeviceIxneren Model
        {
            get { return _Model; }
            set { _Model = value; DoPropertyChanged("Model"); }
        }


        /// <summary>
        /// The port collections are created once and exposed read-only, so bindings keep the same
        /// instances and only their contents change.
        /// </summary>
        private ObservableCollection<Cfg_PortPoeQuick> _PortsPoe = new ObservableCollection<Cfg_PortPoeQuick>();

        public ObservableCollection<Cfg_PortPoeQuick> PortsPoe
        {
            get { return _PortsPoe; }
        }
        private ObservableCollection<Cfg_PortAtuQuick> _PortsAtu = new ObservableCollection<Cfg_PortAtuQuick>();

        public ObservableCollection<Cfg_PortAtuQuick> PortsAtu
        {
            get { return _PortsAtu; }
        }

        private ObservableCollection<Cfg_PortBoolQuick> _PortsLearning = new ObservableCollection<Cfg_PortBoolQuick>();

        public ObservableCollection<Cfg_PortBoolQuick> PortsLearning
        {
            get { return _PortsLearning; }
        }

        private Cfg_MacbWatchdogQuick _MacbWatchdog = new Cfg_MacbWatchdogQuick();

        public Cfg_MacbWatchdogQuick MacbWatchdog
        {
            get { return _MacbWatchdog; }
        }
        private Dev_ConfigIxneren _Config;

        public Dev_ConfigIxneren Config
        {
            get { return _Config; }
            set { _Config = value; DoPropertyChanged("Config"); }
        }

        /// <summary>
        /// A plain property alongside Config; nothing here compares the two.
        /// </summary>
        private Dev_ConfigIxneren _ConfigDef;

        public Dev_ConfigIxneren ConfigDef
        {
            get { return _ConfigDef; }
            set { _ConfigDef = value; DoPropertyChanged("ConfigDef"); }
        }

        private Cfg_DeviceIxneren _Dev;

        public Cfg_DeviceIxneren Dev
        {
            get { return _Dev; }
            set { _Dev = value; DoPropertyChanged("Dev"); }
        }



    }
}
