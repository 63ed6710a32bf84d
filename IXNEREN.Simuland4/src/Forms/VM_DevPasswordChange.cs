/*
 * Picks the view model shown when a device's password is changed. Setting Protocol selects the Pgm
 * view, the SNMPv2 view or one of two SNMPv3 change views, choosing the SNMPv3 one by the device's
 * project and IxnerenVersion. The class's own change handler replaces any selection with the
 * change-on-web view for Cfg_DeviceIxnerenObretoGama devices. The constructor builds all view
 * models, caps field lengths, fills both SNMPv3 user lists with a read-only and a read-write user,
 * and then preselects the read-write one. The max password length tooltip starts shown and is
 * hidden once the v2 SNMPv3 view is selected.
 */
namespace IXNEREN.Simuland4.Forms
{
    using IXNEREN.Controls;
    using IXNEREN.Simuland4.Devices;
    using IXNEREN.Projects;
    using IXNEREN.Share;
    using System.ComponentModel;
    using System.Linq;

    public class VM_DevPasswordChange : VM_BaseForm
    {
        private Cfg_AuthPgm _LoginPgm;

        private Cfg_AuthSnmp2 _LoginSnmp2;

        private Cfg_AuthSnmp3 _LoginSnmp3;

        private E_Protocol _Protocol;

        private object _VmSelected;

        private VM_LoginPgm _VmPgm;

        private VM_LoginSnmp2 _VmSnmp2;

        private VM_ChangePasswordSnmp3_v1 _VmSnmp3v1;
        private VM_ChangePasswordSnmp3_v2 _VmSnmp3v2;

        private VM_ChangeOnWeb _VmChangeOnWeb;

        private bool _IsRetryEnabled;

        private bool _IsOkEnabled;

        private string _Test;

        private Cfg_DeviceIxneren _Device;

        private bool _showMaxPasswordLengthTooltip;



        /// <summary>
        /// Public constructor
        /// </summary>
        public VM_DevPasswordChange()
        {
            // OK and retry both start disabled, unlike the login form, where OK starts enabled.
            IsRetryEnabled = false;
            IsOkEnabled = false;

            LoginPgm = new Cfg_AuthPgm();
            LoginSnmp2 = new Cfg_AuthSnmp2();
            LoginSnmp3 = new Cfg_AuthSnmp3();

            VmPgm = new VM_LoginPgm();
            VmSnmp2 = new VM_LoginSnmp2();
            // The community field and the v1 user, auth and priv fields are capped at 16
            // characters. The v2 view caps only the user name and does not allow it to be changed,
            // so its other limits stay as that type sets them.
            VmSnmp2.Snmp2.CommunityMaxLength = 16;

            VmSnmp3v1 = new VM_ChangePasswordSnmp3_v1();
            VmSnmp3v1.Snmp3.UserMaxLength = 16;
            VmSnmp3v1.Snmp3.AuthMaxLength = 16;
            VmSnmp3v1.Snmp3.PrivMaxLength = 16;

            VmSnmp3v2 = new VM_ChangePasswordSnmp3_v2();
            VmSnmp3v2.Snmp3.UserMaxLength = 16;
            VmSnmp3v2.Snmp3.UserNameChangeAllowed = false;

            VmChangeOnWeb = new VM_ChangeOnWeb();
            // Attached before ShowMaxPasswordLengthTooltip is set, so that assignment runs through
            // OnPropertyChanged, which ignores that property name.
            PropertyChanged += OnPropertyChanged;

            ShowMaxPasswordLengthTooltip = true;

            // Both user lists must be filled before SelectUsmUser runs, because it searches them
            // for a read-write user.
            PopulateUsmUsers_v1();
            PopulateUsmUsers_v2();
            SelectUsmUser();
        }

        /// <summary>
        /// Selects the first ReadWrite user in each list, which is the second entry added by the
        /// populate methods. FirstOrDefault leaves SelectedUser null if a list holds no such user.
        /// </summary>
        protected void SelectUsmUser()
        {
            VmSnmp3v1.SelectedUser = VmSnmp3v1.UserList.FirstOrDefault(x => x.AccessLevel == AccessLevelIxnerenDevice.ReadWrite);
            VmSnmp3v2.SelectedUser = ((VM_ChangePasswordSnmp3_v1)VmSnmp3v2).UserList.FirstOrDefault(x => x.AccessLevel == AccessLevelIxnerenDevice.ReadWrite);
        }
        /// <summary>
        /// The v1 users are offered only SHA1 authentication and AES128 privacy, and each of these
        /// is preselected.
        /// </summary>
        protected void PopulateUsmUsers_v1()
        {
            var user1 = new USM_user();
            user1.Username = "user";
            user1.AccessLevel = global::IXNEREN.Simuland4.Devices.AccessLevelIxnerenDevice.ReadOnly;
            user1.SupportedAuthProto = new[] { Snmp3AuthProtocols.SHA1 };
            user1.SelectedAuthProto = Snmp3AuthProtocols.SHA1;
            user1.SupportedPrivProto = new[] { Snmp3PrivProtocols.AES128 };
            user1.SelectedPrivProto = Snmp3PrivProtocols.AES128;

            var user2 = new USM_user();
            user2.Username = "master";
            user2.AccessLevel = global::IXNEREN.Simuland4.Devices.AccessLevelIxnerenDevice.ReadWrite;
            user2.SupportedAuthProto = new[] { Snmp3AuthProtocols.SHA1 };
            user2.SelectedAuthProto = Snmp3AuthProtocols.SHA1;
            user2.SupportedPrivProto = new[] { Snmp3PrivProtocols.AES128 };
            user2.SelectedPrivProto = Snmp3PrivProtocols.AES128;

            VmSnmp3v1.UserList.Add(user1);
            VmSnmp3v1.UserList.Add(user2);
        }

        /// <summary>
        /// The same two users as in v1, but offered every value EnumExtensions.GetDisplayedValues
        /// returns for each protocol enum, with SHA1 and AES128 still preselected.
        /// </summary>
        protected void PopulateUsmUsers_v2()
        {
            var user1 = new USM_user();
            user1.Username = "user";
            user1.AccessLevel = global::IXNEREN.Simuland4.Devices.AccessLevelIxnerenDevice.ReadOnly;
            user1.SupportedAuthProto = EnumExtensions.GetDisplayedValues<Snmp3AuthProtocols>();
            user1.SelectedAuthProto = Snmp3AuthProtocols.SHA1;
            user1.SupportedPrivProto = EnumExtensions.GetDisplayedValues<Snmp3PrivProtocols>();
            user1.SelectedPrivProto = Snmp3PrivProtocols.AES128;

            var user2 = new USM_user();
            user2.Username = "master";
            user2.AccessLevel = global::IXNEREN.Simuland4.Devices.AccessLevelIxnerenDevice.ReadWrite;
            user2.SupportedAuthProto = EnumExtensions.GetDisplayedValues<Snmp3AuthProtocols>();
            user2.SelectedAuthProto = Snmp3AuthProtocols.SHA1;
            user2.SupportedPrivProto = EnumExtensions.GetDisplayedValues<Snmp3PrivProtocols>();
            user2.SelectedPrivProto = Snmp3PrivProtocols.AES128;

            VmSnmp3v2.UserList.Add(user1);
            VmSnmp3v2.UserList.Add(user2);
        }

        /// <summary>
        /// Keeps an ObretoGama device on the web change view. When Protocol sets VmSelected to,
        /// say, VmSnmp2, the VmSelected change re-enters this handler, which sets VmChangeOnWeb and
        /// raises a second change. On that pass the inequality is false, so the recursion stops
        /// after one level. Assigning such a Device switches to the web view whatever was selected
        /// before, even nothing.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Device) || e.PropertyName == nameof(VmSelected))
            {
                if (Device is Cfg_DeviceIxnerenObretoGama && VmSelected != VmChangeOnWeb)
                {
                    VmSelected = VmChangeOnWeb;
                }
            }
            // Also runs in the outer pass after any redirect, so it sees the final VmSelected.
            // Only the v2 SNMPv3 view hides the tooltip, and nothing here shows it again, so once
            // it is hidden it stays hidden for this form.
            if (e.PropertyName == nameof(VmSelected))
            {
                if (VmSelected is VM_ChangePasswordSnmp3_v2)
                {
                    ShowMaxPasswordLengthTooltip = false;
                }
            }
        }

        public Cfg_AuthPgm LoginPgm
        {
            get => _LoginPgm;
            set
            {
                _LoginPgm = value;
                DoPropertyChanged("LoginPgm");
            }
        }

        public Cfg_AuthSnmp2 LoginSnmp2
        {
            get => _LoginSnmp2;
            set
            {
                _LoginSnmp2 = value;
                DoPropertyChanged("LoginSnmp2");
            }
        }

        public Cfg_AuthSnmp3 LoginSnmp3
        {
            get => _LoginSnmp3;
            set
            {
                _LoginSnmp3 = value;
                DoPropertyChanged("LoginSnmp3");
            }
        }

        public E_Protocol Protocol
        {
            get => _Protocol;
            set
            {
                _Protocol = value;
                DoPropertyChanged("Protocol");

                // NULL leaves the current selection unchanged.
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
                        int ixnerenVersion;

                        // Same rule as the authentication form: from 150 up, 100 is subtracted, so
                        // 168 becomes 68 and gets v1, while 169 becomes 69 and gets v2. BitSat
                        // devices get v2 whatever their version. Device must be set before
                        // Protocol is set to Snmp3, or reading IxnerenVersion throws. With an
                        // ObretoGama device the handler replaces the result with the web view.
                        if (Device.IxnerenVersion >= 150)
                        {
                            ixnerenVersion = Device.IxnerenVersion - 100;
                        }
                        else
                        {
                            ixnerenVersion = Device.IxnerenVersion;
                        }

                        if (Device.BasedProject == DeviceGenerator.E_Projects.BitSat)
                        {
                            VmSelected = VmSnmp3v2;
                        }
                        else if (ixnerenVersion < 69)
                        {
                            VmSelected = VmSnmp3v1;
                        }
                        else
                        {
                            VmSelected = VmSnmp3v2;
                        }
                        break;
                }
            }
        }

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

        public VM_ChangePasswordSnmp3_v1 VmSnmp3v1
        {
            get => _VmSnmp3v1;
            set
            {
                _VmSnmp3v1 = value;
                DoPropertyChanged("VmSnmp3v1");
            }
        }

        public VM_ChangePasswordSnmp3_v2 VmSnmp3v2
        {
            get => _VmSnmp3v2;
            set
            {
                _VmSnmp3v2 = value;
                DoPropertyChanged("VmSnmp3v2");
            }
        }

        public VM_ChangeOnWeb VmChangeOnWeb
        {
            get => _VmChangeOnWeb;
            set
            {
                _VmChangeOnWeb = value;
                DoPropertyChanged("VmChangeOnWeb");
            }
        }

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
        /// Raising the Device change lets OnPropertyChanged switch to the web view for ObretoGama
        /// devices even if Protocol was set first.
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

        /// <summary>
        /// Bound state for the max length hint. The constructor sets it to true and only
        /// OnPropertyChanged sets it to false.
        /// </summary>
        public bool ShowMaxPasswordLengthTooltip
        {
            get => _showMaxPasswordLengthTooltip;
            set
            {
                _showMaxPasswordLengthTooltip = value;
                DoPropertyChanged(nameof(ShowMaxPasswordLengthTooltip));
            }
        }
    }
}
