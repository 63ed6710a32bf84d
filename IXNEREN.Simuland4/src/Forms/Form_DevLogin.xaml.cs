/*
 * A login dialog, plus a static helper that shows it for a stored device configuration and writes
 * the entered credentials back. ShowLogin runs on the application dispatcher and preselects the
 * protocol the device's connection detected. It shows the dialog modally over the main window.
 * Only after OK does it replace the device's Auth with defaults and then fill in the detected
 * protocol's entered fields.
 */
using System;
using System.Windows;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.Forms;
using Syncfusion.Windows.Shared;

namespace IXNEREN.Simuland4.Forms
{
  public partial class Form_DevLogin : ChromelessWindow
  {
    public Form_DevLogin()
    {
      InitializeComponent();
    }

    public VM_DevLogin VM { get { return x_VM; } }

    private void ui_Ok_Click(object sender, RoutedEventArgs e)
    {
      VM.IsClosed = true;
      // ShowLogin writes credentials only when DialogResult is true. Cancel leaves it unset, so
      // ShowDialog returns false.
      this.DialogResult = true;
      Close();
    }

    private void ui_Cancel_Click(object sender, RoutedEventArgs e)
    {
      Close();
    }

    private void ChromelessWindow_Loaded(object sender, RoutedEventArgs e)
    {
    }

    private void ChromelessWindow_Closed(object sender, EventArgs e)
    {
    }

    public static bool? ShowLogin(Cfg_DeviceIxneren device)
    {
      bool? formResult = null;
      // Invoke blocks until the modal dialog closes, so formResult is set before it is returned,
      // even when the caller is not on the UI thread.
      Application.Current.Dispatcher.Invoke(() =>
      {
        Form_DevLogin dev = new Form_DevLogin();
        dev.Owner = Application.Current.MainWindow;
        // Read once: setting Auth below drops the cached Dev, whose fresh Con reports Pgm.
        DevProtocol detected = device.Dev.Con.ProtocolDetected;
        switch (detected)
        {
          case DevProtocol.Snmpv2c: dev.VM.Protocol = E_Protocol.Snmp2; break;
          case DevProtocol.Snmpv3: dev.VM.Protocol = E_Protocol.Snmp3; break;
          // Any other detected value falls back to PGM, and the save step below uses the same
          // fallback.
          default: dev.VM.Protocol = E_Protocol.Pgm; break;
        }
        formResult = dev.ShowDialog();
        if (formResult != true) return;
        // Auth is replaced with defaults and then filled with the entered values only when the
        // dialog was confirmed, so Cancel keeps the stored login.
        device.Auth = Cfg_AuthIxneren.Default;
        switch (detected)
        {
          case DevProtocol.Snmpv2c: 
            // SNMPv2 credentials are stored as the write community.
            device.Auth.Snmp2Write = new Cfg_AuthSnmp2() { Community = dev.VM.VmSnmp2.Snmp2.Community };
            break;
          case DevProtocol.Snmpv3:
            device.Auth.Snmp3Master = new Cfg_AuthSnmp3() {
              User = dev.VM.VmSnmp3.Snmp3.User,
              Auth = dev.VM.VmSnmp3.Snmp3.Auth, AuthProtocol = dev.VM.VmSnmp3.Snmp3.AuthProtocol,
              Priv = dev.VM.VmSnmp3.Snmp3.Priv, PrivProtocol = dev.VM.VmSnmp3.Snmp3.PrivProtocol
            };
            break;
          default:
            device.Auth.PgmMaster = new Cfg_AuthPgm() { Pwd = dev.VM.VmPgm.Pgm.Pwd };
            break;
        }
      });

      return formResult;
    }

  }
}
