using System.Linq;
using System.Windows;
using IXNEREN.Controls;
using IXNEREN.Projects;
using IXNEREN.Simuland4.Devices;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.Shared;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Lists the project's devices with the credentials the program logs in with. Edit changes
    /// the stored credentials of the selected device; Change password (when allowed) changes the
    /// password on the device itself. The caller copies the rows back once the dialog closed
    /// with OK.
    /// </summary>
    public partial class Form_DevPasswords : ChromelessWindow
    {
        private readonly bool _canChangePassword;

        public Form_DevPasswords(bool canChangePassword)
        {
            InitializeComponent();
            _canChangePassword = canChangePassword;
        }

        private void x_DataGrid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            x_VM.IsDeviceSelected = x_VM.SelectedDevice != null;
            x_VM.CanChangePassword = _canChangePassword && x_VM.IsDeviceSelected;
        }

        /// <summary>
        /// The master credentials of the row are edited in the authentication form, on copies:
        /// the row takes them only when that form closes with OK.
        /// </summary>
        private void ui_Edit_Click(object sender, RoutedEventArgs e)
        {
            var row = x_VM.SelectedDevice;
            if (row == null)
                return;

            var form = new Form_DevAuth();
            form.Owner = this;
            form.VM.Device = row.Device;
            var protocol = form.VM.Protocols.FirstOrDefault(p => p.Key == row.Device.ProtocolConn);
            if (protocol.Value != null)
                form.VM.ProtocolSelected = protocol;
            form.VM.VmPgm.Pgm.CopyFrom(row.Auth.PgmMaster);
            form.VM.VmSnmp2.Snmp2.CopyFrom(row.Auth.Snmp2Write);
            form.VM.VmSnmp3.Snmp3.CopyFrom(row.Auth.Snmp3Master);
            form.ShowDialog();
            if (!form.VM.IsClosed)
                return;

            Cfg_AuthIxneren auth = Cfg_AuthIxneren.Default;
            auth.CopyFrom(row.Auth);
            auth.PgmMaster.CopyFrom(form.VM.VmPgm.Pgm);
            auth.Snmp2Write.CopyFrom(form.VM.VmSnmp2.Snmp2);
            auth.Snmp3Master.CopyFrom(form.VM.VmSnmp3.Snmp3);
            row.Auth = auth;
        }

        /// <summary>
        /// The password change logs in with the row's master credentials. A change that succeeded
        /// becomes the row's credentials, so the program keeps logging in with what the device now
        /// expects.
        /// </summary>
        private void ui_Change_Click(object sender, RoutedEventArgs e)
        {
            var row = x_VM.SelectedDevice;
            if (row == null)
                return;

            var form = new Form_DevPasswordChange();
            form.Owner = this;
            form.VM.Device = row.Device;
            form.VM.LoginPgm.CopyFrom(row.Auth.PgmMaster);
            form.VM.LoginSnmp2.CopyFrom(row.Auth.Snmp2Write);
            form.VM.LoginSnmp3.CopyFrom(row.Auth.Snmp3Master);
            var authBefore = row.Device.Auth;
            form.ShowDialog();
            if (!form.VM.IsClosed)
                return;

            // The SNMPv3 user table form stores the new credentials on the device entry itself.
            if (!ReferenceEquals(authBefore, row.Device.Auth))
            {
                row.Auth = row.Device.Authentification;
                return;
            }

            Cfg_AuthIxneren auth = Cfg_AuthIxneren.Default;
            auth.CopyFrom(row.Auth);
            if (form.VM.VmSelected is VM_LoginPgm)
            {
                auth.PgmMaster.CopyFrom(form.VM.VmPgm.Pgm);
            }
            else if (form.VM.VmSelected is VM_LoginSnmp2)
            {
                auth.Snmp2Write.CopyFrom(form.VM.VmSnmp2.Snmp2);
            }
            else if (form.VM.VmSelected is VM_ChangePasswordSnmp3_v1 snmp3 && snmp3.SelectedUser.AccessLevel == AccessLevelIxnerenDevice.ReadWrite)
            {
                auth.Snmp3Master.User = snmp3.SelectedUser.Username;
                auth.Snmp3Master.Auth = snmp3.SelectedUser.AuthPass;
                auth.Snmp3Master.Priv = snmp3.SelectedUser.PrivPass;
            }
            row.Auth = auth;
        }

        private void ui_Ok_Click(object sender, RoutedEventArgs e)
        {
            x_VM.IsClosed = true;
            Close();
        }
    }
}
