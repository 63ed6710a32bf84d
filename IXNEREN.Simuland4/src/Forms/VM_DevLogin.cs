/*
 * Shows the login view model that matches a device's protocol. Setting Protocol points VmSelected
 * at one of three instances built once in the constructor, so values typed into a view model stay
 * when the protocol is switched away and back. Unlike the protocol pick in the authentication
 * form, SNMPv3 here uses the v2 view model with no check of the device's version or project.
 */
namespace IXNEREN.Simuland4.Forms
{
    using IXNEREN.Controls;
    using IXNEREN.Projects;
    using IXNEREN.Share;

    public class VM_DevLogin : VM_BaseForm
    {
        private E_Protocol _Protocol;

        private object _VmSelected;

        private VM_LoginPgm _VmPgm;

        private VM_LoginSnmp2 _VmSnmp2;

        private VM_LoginSnmp3_v2 _VmSnmp3;

        private bool _IsRetryEnabled;

        private bool _IsOkEnabled;

        private string _Test;

        private Cfg_DeviceIxneren _Device;



        /// <summary>
        /// Public constructor
        /// </summary>
        public VM_DevLogin()
            : base()
        {
            // OK starts enabled and retry starts disabled, because IsRetryEnabled is left at its
            // default of false.
            IsOkEnabled = true;
            // Each view model is created once here; Protocol only points VmSelected at one of them
            // and never creates new ones.
            VmPgm = new VM_LoginPgm();
            VmSnmp2 = new VM_LoginSnmp2();
            VmSnmp3 = new VM_LoginSnmp3_v2();
        }



        public E_Protocol Protocol
        {
            get => _Protocol;
            set
            {
                _Protocol = value;
                DoPropertyChanged("Protocol");

                // Setting Protocol is what selects the login view model. NULL leaves the previous
                // selection in place.
                switch (Protocol)
                {
                    case E_Protocol.NULL:
                        break;

                    case E_Protocol.Pgm:
                        VmSelected = VmPgm;
                        break;

                    case E_Protocol.Snmp2:
                        VmSelected = VmSnmp2;
                        break;

                    case E_Protocol.Snmp3:
                        VmSelected = VmSnmp3;
                        break;
                }
            }
        }

        /// <summary>
        /// Currently selected authentication GUI
        ///  ie. it is of type VM_LoginPgm/_Snmp2/_Snmp3 instance
        /// </summary>
        public object VmSelected
        {
            // Typed as object so it can hold any of the three login view model types.
            get => _VmSelected;
            set
            {
                _VmSelected = value;
                DoPropertyChanged("VmSelected");
            }
        }

        public VM_LoginPgm VmPgm
        {
            get => _VmPgm;
            set
            {
                _VmPgm = value;
                DoPropertyChanged("VmPgm");
            }
        }

        public VM_LoginSnmp2 VmSnmp2
        {
            get => _VmSnmp2;
            set
            {
                _VmSnmp2 = value;
                DoPropertyChanged("VmSnmp2");
            }
        }

        public VM_LoginSnmp3_v2 VmSnmp3
        {
            get => _VmSnmp3;
            set
            {
                _VmSnmp3 = value;
                DoPropertyChanged("VmSnmp3");
            }
        }



        /// <summary>
        /// Is retry allowed ? User can retry SNMP3 login with different protocol.
        /// </summary>
        public bool IsRetryEnabled
        {
            get => _IsRetryEnabled;
            set
            {
                _IsRetryEnabled = value;
                DoPropertyChanged("IsRetryEnabled");
            }
        }



        public bool IsOkEnabled
        {
            get => _IsOkEnabled;
            set
            {
                _IsOkEnabled = value;
                DoPropertyChanged("IsOkEnabled");
            }
        }



        public string Test
        {
            get => _Test;
            set
            {
                _Test = value;
                DoPropertyChanged("Test");
            }
        }

        /// <summary>
        /// The Protocol switch here does not read this, so the chosen SNMPv3 view model does not
        /// depend on it.
        /// </summary>
        public Cfg_DeviceIxneren Device
        {
            get => _Device;
            set
            {
                _Device = value;
                DoPropertyChanged("Device");
            }
        }
    }
}
