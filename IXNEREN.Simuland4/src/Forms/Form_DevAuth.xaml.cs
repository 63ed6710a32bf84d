/*
 * A dialog for editing a device's login data and testing it against the device. Test starts a
 * worker thread that writes progress text into the view model's Test property and re-enables the
 * Test button when it finishes. Default copies the project's default credentials for the selected
 * protocol, and OK marks the view model closed. Cfg_DeviceIxnerenObretoGama configurations are
 * tested with a direct connection and an SNMP support check. Other devices are checked for a
 * protocol match and then logged in with the selected protocol's credentials.
 */
using System;
using System.Threading;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using Syncfusion.Windows.Shared;

namespace IXNEREN.Simuland4.Forms
{
  public partial class Form_DevAuth : ChromelessWindow
  {
    public Form_DevAuth()
    {
      InitializeComponent();
      // The Test button starts enabled; ui_Test_Click disables it and the worker enables it again.
      VM.IsTestEnabled = true;
    }

    /// <summary>
    /// Holds the current test thread, so a new test or closing the window can abort it.
    /// </summary>
    private Thread t;

    public VM_Auth VM { get { return x_VM; } }

    private void ui_Ok_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      VM.IsClosed = true;
      Close();
    }

    private void ui_Cancel_Click(object sender, System.Windows.RoutedEventArgs e) 
    {
      Close();
    }

    private void ui_Test_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      VM.IsTestEnabled = false;
      // Aborting the previous thread first keeps at most one test writing to the view model.
      if (t != null) t.Abort();
      t = new Thread(th_TestDevice);
      // The language is set before Start, so it applies for the whole run of the worker.
      C_ShareGlobal.SetThreadLanguage(t);
      t.Start();
    }

    private void th_TestDevice(object obj)
    {
      VM_Auth vm = this.VM;
      DeviceIxneren device = null;
      try
      {
        vm.Test = TM_Progress.Connecting;
        if (vm.Device is Cfg_DeviceIxnerenObretoGama)
        {
          // The connection's auth starts from Cfg_AuthIxneren.Default, and only the SNMP read
          // community and the SNMPv3 master user, auth and priv are overwritten. The PGM password
          // is not used on this path.
          Cfg_AuthIxneren auth = Cfg_AuthIxneren.Default;
          auth.Snmp2Read = new Cfg_AuthSnmp2() {Community = vm.VmSnmp2.Snmp2.Community };
          auth.Snmp3Master = new Cfg_AuthSnmp3() {User = vm.VmSnmp3.Snmp3.User, Auth = vm.VmSnmp3.Snmp3.Auth, Priv = vm.VmSnmp3.Snmp3.Priv };
          NewEthIxnerenConnection con = new NewEthIxnerenConnection(((Cfg_DeviceIp)vm.Device).IpConn, auth, vm.ProtocolSelected.Key);
          vm.Test = TM_Progress.Login;
          con.Connect();
          // On this path, success means the connection supports SNMP. Otherwise the test
          // disconnects and reports LoginFailed.
          if (con.IsSnmpSupported())
          {
            vm.Test = TM_Progress.Logout;
            con.Disconnect();
            vm.Test = TM_Progress.Ok;
          }
          else
          {
            con.Disconnect();
            vm.Test = TM_Progress.LoginFailed;
          }
        }
        else
        {
          device = DeviceIxneren.GetIxnerenDevice(vm.Device.IxnerenProduct, vm.Device.IxnerenVersion, ((Cfg_DeviceIp)vm.Device).IpConn.ToString());
          device.Con.sim4FastTest = true;
          device.Con.ProtocolDetected = DevProtocol.Snmpv2c;
          device.Connect();
          vm.Test = TM_Progress.Login;
          // If the protocol the connection detected differs from the one chosen in the dialog, the
          // result is ConnectionFailed and no login is attempted.
          if (vm.ProtocolSelected.Key != Cfg_DeviceIxneren.GetProtocol(device.Con.ProtocolDetected))
          {
            vm.Test = TM_Progress.ConnectionFailed;
            device.Disconnect();
          }
          else
          {
            switch (vm.ProtocolSelected.Key)
            {
              case E_Protocol.Pgm:
                device.Login(LoginLevelIxnerenDevice.Master, vm.VmPgm.Pgm.Pwd);
                break;
              case E_Protocol.Snmp2:
                device.LoginSnmpV2c(vm.VmSnmp2.Snmp2.Community);
                break;
              case E_Protocol.Snmp3:
                device.LoginSnmpV3(vm.VmSnmp3.Snmp3.User, vm.VmSnmp3.Snmp3.Auth, vm.VmSnmp3.Snmp3.AuthProtocol, vm.VmSnmp3.Snmp3.Priv, vm.VmSnmp3.Snmp3.PrivProtocol);
                break;
            }
            // A login below Master still counts as success but is reported as read only.
            if (device.Level != LoginLevelIxnerenDevice.Master)
            {
              vm.Test = TM_Progress.Ok + " (" + TM_Text.ReadOnly + ")";
              device.Disconnect();
            }
            else
            {
              vm.Test = TM_Progress.Logout;
              device.Logout();
              device.Disconnect();
              vm.Test = TM_Progress.Ok;
            }
          }
        }
      }
      catch
      {
        // On any exception, a device that was already created is disconnected with its own errors
        // swallowed, and the result shows Error.
        if (device != null) try { device.Disconnect(); } catch { }
        vm.Test = TM_Progress.Error;
      }
      // Reached after success and after caught errors, so the Test button comes back either way.
      // When the thread is aborted, the abort exception is re-raised at the end of the catch and
      // this line is skipped.
      VM.IsTestEnabled = true;
    }

    private void ui_Default_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      // Only the selected protocol's fields are replaced. PGM and SNMPv3 come from the master
      // defaults, SNMPv2 from the write community.
      switch (VM.ProtocolSelected.Key)
      {
        case E_Protocol.Pgm:
          VM.VmPgm.Pgm.CopyFrom(App_Global.CurrentProject.AuthDefault.PgmMaster);
          break;
        case E_Protocol.Snmp2:
          VM.VmSnmp2.Snmp2.CopyFrom(App_Global.CurrentProject.AuthDefault.Snmp2Write);
          break;
        case E_Protocol.Snmp3:
          VM.VmSnmp3.Snmp3.CopyFrom(App_Global.CurrentProject.AuthDefault.Snmp3Master);
          break;
        default:
          break;
      }
    }

    private void ChromelessWindow_Closed(object sender, EventArgs e)
    {
      // Stops a running test so it no longer updates the view model after the window has closed.
      if (t != null) t.Abort();
    }

  }
}
