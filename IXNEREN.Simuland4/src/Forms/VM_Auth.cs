/*
 * Lets the user pick a login protocol for one Ixneren device and shows the matching login view
 * model. Assigning Device raises a Device change, which the class's own handler turns into a fresh
 * protocol list filtered by the device's SNMP support, and then it selects the first entry.
 * Setting ProtocolSelected switches VmSelected between the Pgm view model, the SNMPv2 view model
 * and one of two SNMPv3 view models. The SNMPv3 one is picked from the device's project and
 * IxnerenVersion, and both SNMPv3 instances live as long as the form does.
 */
namespace IXNEREN.Simuland4.Forms
{
    using IXNEREN.Controls;
    using IXNEREN.Projects;
    using IXNEREN.Share;
    using IXNEREN.Translates;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;

    public class VM_Auth : VM_BaseForm
    {
        /// <summary>
        /// Filled only by FillSupportedSnmpProtocols, so it stays empty until a Device is assigned.
        /// </summary>
        private ObservableCollection<KeyValuePair<E_Protocol, string>> _Protocols;

        private KeyValuePair<E_Protocol, string> _ProtocolSelected;

        private object _VmSelected;

        private VM_LoginPgm _VmPgm;

        private VM_LoginSnmp2 _VmSnmp2;

        /// <summary>
        /// The SNMPv3 view model in use, which the constructor and the Snmp3 case point at one of
        /// the two fields below. A VM_LoginSnmp3_v2 can be stored here, so that type derives from
        /// VM_LoginSnmp3_v1.
        /// </summary>
        private VM_LoginSnmp3_v1 _VmSnmp3;

        private VM_LoginSnmp3_v1 _VmSnmp3v1 = new VM_LoginSnmp3_v1();

        private VM_LoginSnmp3_v2 _VmSnmp3v2 = new VM_LoginSnmp3_v2();

        private bool _IsTestEnabled;

        private string _Test;

        private Cfg_DeviceIxneren _Device;



        /// <summary>
        /// Starts with the Pgm and SNMPv2 view models ready, the v1 SNMPv3 instance as the default
        /// and an empty protocol list. The handler is attached last, and it reacts only to Device,
        /// so none of these assignments reach it.
        /// </summary>
        public VM_Auth()
            : base()
        {
            IsTestEnabled = false;
            VmPgm = new VM_LoginPgm();
            VmSnmp2 = new VM_LoginSnmp2();
            VmSnmp3 = _VmSnmp3v1;

            Protocols = new ObservableCollection<KeyValuePair<E_Protocol, string>>();

            this.PropertyChanged += VM_Auth_PropertyChanged;
        }



        /// <summary>
        /// Only a non-null Device refills the list, so setting Device to null keeps the previous
        /// protocols and selection.
        /// </summary>
        private void VM_Auth_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Device")
            {
                if (Device != null)
                {
                    FillSupportedSnmpProtocols(Device as Cfg_DeviceIxneren);
                }
            }
        }

        /// <summary>
        /// Rebuilds Protocols in the order of E_Protocol's values and pairs each one with its
        /// translated name. Clearing first makes a second Device assignment replace the list rather
        /// than extend it.
        /// </summary>
        private void FillSupportedSnmpProtocols(Cfg_DeviceIxneren device_ixneren)
        {
           // NULL, Auto and Btl (no login of their own) are never listed. Both SNMP entries are dropped when the device reports
           // no SNMP support.
           var snmp_supported = ((Cfg_DeviceIp)device_ixneren).IsSnmpSupported;

            Protocols.Clear();
            foreach (E_Protocol proto in System.Enum.GetValues(typeof(E_Protocol)))
            {
                if (proto.Equals(E_Protocol.NULL))
                    continue;
                if (proto.Equals(E_Protocol.Auto) || proto.Equals(E_Protocol.Btl))
                    continue;

                if (proto.Equals(E_Protocol.Snmp2) && snmp_supported == false)
                    continue;
                if (proto.Equals(E_Protocol.Snmp3) && snmp_supported == false)
                    continue;

                Protocols.Add(new KeyValuePair<E_Protocol, string>(
                  proto,
                  Translate.GetEnumString(proto)));
            }

            // Selecting the first entry runs the ProtocolSelected switch, so VmSelected is always
            // set after a device is assigned. An empty list gives the default pair, whose key is
            // handled by no case unless it equals NULL.
            ProtocolSelected = Protocols.FirstOrDefault<KeyValuePair<E_Protocol, string>>();
        }

        private void ShowSnmpProtocols()
        {
           
        }



        public ObservableCollection<KeyValuePair<E_Protocol, string>> Protocols
        {
            get => _Protocols;
            set
            {
                _Protocols = value;
                DoPropertyChanged("Protocols");
            }
        }

        public KeyValuePair<E_Protocol, string> ProtocolSelected
        {
            get => _ProtocolSelected;
            set
            {
                _ProtocolSelected = value;
                DoPropertyChanged("ProtocolSelected");

                switch (ProtocolSelected.Key)
                {
                    // NULL, and any key without a case, leaves VmSelected on the previous view
                    // model.
                    case E_Protocol.NULL:
                        break;

                    case E_Protocol.Pgm:
                        VmSelected = VmPgm;
                        break;

                    case E_Protocol.Snmp2:
                        // SNMPv1 and SNMPv2 has the same parameters.
                        VmSelected = VmSnmp2;
                        break;

                    case E_Protocol.Snmp3:
                        int ixnerenVersion;
                        // The values copied into the form shown so far go over to the form chosen.
                        var snmp3Shown = VmSnmp3.Snmp3;

                        // Values of 150 and up are reduced by 100 first. So 165 becomes 65 and
                        // gets the v1 form, 172 becomes 72 and gets v2, and 120 stays 120 and gets
                        // v2. A BitSat-based device gets v2 whatever its version. This case reads
                        // Device, so it needs Device to be set, as it is when the selection comes
                        // from FillSupportedSnmpProtocols.
                        if(Device.IxnerenVersion >= 150)
                        {
                            ixnerenVersion = Device.IxnerenVersion - 100;
                        }
                        else
                        {
                            ixnerenVersion = Device.IxnerenVersion;
                        }

                        if(Device.BasedProject == DeviceGenerator.E_Projects.BitSat)
                        {
                            VmSnmp3 = _VmSnmp3v2;
                        }
                        else if(ixnerenVersion < 69)
                        {
                            VmSnmp3 = _VmSnmp3v1;
                        }
                        else
                        {
                            VmSnmp3 = _VmSnmp3v2;
                        }
                        VmSnmp3.Snmp3.CopyFrom(snmp3Shown);

                        // Assigned after the copy, so the view bound to VmSelected shows the
                        // instance that is already filled.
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

        public VM_LoginSnmp3_v1 VmSnmp3
        {
            get => _VmSnmp3;
            set
            {
                _VmSnmp3 = value;
                DoPropertyChanged("VmSnmp3");
            }
        }



        public bool IsTestEnabled
        {
            get => _IsTestEnabled;
            set
            {
                _IsTestEnabled = value;
                DoPropertyChanged("IsTestEnabled");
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
        /// Setting this raises the Device change that rebuilds Protocols and the selection. A Snmp3
        /// selection also reads this device's version and project.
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
