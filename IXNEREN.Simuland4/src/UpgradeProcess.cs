using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using System.Xml;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.Forms;
using IXNEREN.Translates;

namespace IXNEREN.Simuland4 {
  /// <summary>
  /// Upgrades one Ixneren device over LAN on a background worker: switch the device to its boot
  /// loader, write the pages of the firmware file, wait until every joined upgrade is ready, then
  /// let the boot loader run and save the new firmware. Progress and log go to x_VM.
  /// </summary>
  public class UpgradeProcess {
    private const string File = "File";
    private const int PageSize = 256;
    private const int BootWaitTries = 20;

    /// <summary>
    /// Raised by the process window once every joined upgrade waits for reset; all waiting
    /// upgrades then reset their devices together. A new upgrade clears it.
    /// </summary>
    public static readonly ManualResetEvent CanDoReset = new ManualResetEvent(false);

    public readonly Form_UpgradeLanProcess_VM x_VM = new Form_UpgradeLanProcess_VM();

    private readonly UpgradeIxnerenDevice _upgradeIxnerenDevice;
    private readonly Dispatcher _dispatcher;
    private readonly BackgroundWorker _bw = new BackgroundWorker();

    public virtual Cfg_DeviceIxnerenFound UpgradeIxnerenDevice => _upgradeIxnerenDevice;

    /// <summary>
    /// True until an upgrade has run to its end.
    /// </summary>
    public bool WasError { get; protected set; } = true;

    public UpgradeProcess(Cfg_DeviceIxnerenFound device, FwBase fw, XmlDocument decryptedFwXml, Dispatcher dispatcher) {
      _dispatcher = dispatcher;
      _upgradeIxnerenDevice = new UpgradeIxnerenDevice(device);
      CanDoReset.Reset();
      _bw.DoWork += Bw_Task_DoWork;
      _bw.RunWorkerCompleted += Bw_Task_RunWorkerCompleted;
      GetFirmwareFromFile(decryptedFwXml);
    }

    public void RunWorkerAsync() {
      x_VM.IsUpgradeInProgress = true;
      _bw.RunWorkerAsync();
    }

    protected virtual void GetFirmwareFromFile(XmlDocument decryptedFwXml) {
      var xFw = decryptedFwXml.GetElementsByTagName(File)[0] as XmlElement;
      _upgradeIxnerenDevice.Firmware = xFw.DeserializeNode<FwFile>();
    }

    protected virtual void Bw_Task_DoWork(object sender, DoWorkEventArgs e) {
      C_ShareGlobal.SetThreadLanguage();
      if (_upgradeIxnerenDevice.Firmware != null) {
        IxnerenUpgrade(_upgradeIxnerenDevice);
      }
    }

    private void Bw_Task_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
      x_VM.IsUpgradeInProgress = false;
      x_VM.IsComplete = true;
      // A finished upgrade (failed, or one that never resets, as MIOS) holds back no joined reset.
      x_VM.WaitForReset = true;
      if (WasError) {
        x_VM.ShowWarningAfterError?.Invoke();
      } else {
        x_VM.ShowWarningAfterFinish?.Invoke();
      }
    }

    /// <summary>
    /// The boot loader takes 256-byte pages: a program longer than a page goes to the pages that
    /// follow its own, a short one is filled up with 0xFF.
    /// </summary>
    private void IxnerenUpgrade(UpgradeIxnerenDevice device) {
      App_Project.AddLog(new Log_UpgradeFw(E_Log_UpgradeFw.DevUpgradeStart, device.IpConn));
      try {
        var pages = device.Firmware.FwImageData.FwPrograms.FwProgramsMain
          .SelectMany(p => Enumerable.Range(0, (p.Data.Length + PageSize - 1) / PageSize)
            .Select(i => new { Page = p.Page + i, p.Data, Offset = i * PageSize }))
          .ToArray();

        if (!device.InBoot) {
          AddLog(string.Format(TM_Text.ConnectingTo + "\n", device.IpConn.ToString()));
          LoginOrAsk(device);
          AddLog(TM_Text.LoginDone + "\n");
          AddLog(TM_Text.EnablingBoot + "\n");
          device.Dev.Configs.OfType<IpIxnerenConfig>().First().DoBoot = true;
          try {
            device.Disconnect();
          } catch {
            // the device is already restarting into its boot loader
          }
        }

        var boot = ConnectBoot(device);
        try {
          AddLog("Writing...\n");
          for (int i = 0; i < pages.Length; i++) {
            SetProgress(i, 0, pages.Length - 1);
            var data = Enumerable.Repeat((byte)0xFF, PageSize).ToArray();
            Array.Copy(pages[i].Data, pages[i].Offset, data, 0, Math.Min(PageSize, pages[i].Data.Length - pages[i].Offset));
            boot.CmdWritePageCrypt(pages[i].Page, data);
          }

          AddLog("Waiting for the other upgrades to reset together.\n");
          App_Project.AddLog(new Log_UpgradeFw(E_Log_UpgradeFw.DevUpgradeWaitForReboot, device.IpConn));
          x_VM.WaitForReset = true;
          CanDoReset.WaitOne();
          x_VM.WaitForReset = false;

          AddLog(TM_Text.RebootRestart + "\n");
          App_Project.AddLog(new Log_UpgradeFw(E_Log_UpgradeFw.DevUpgradeReboot, device.IpConn));
          boot.CmdRunSave();
        } finally {
          AddLog(TM_Text.Disconnecting + "\n");
          boot.Disconnect();
        }
        AddLog("Upgrade done.\n");
        App_Project.AddLog(new Log_UpgradeFw(E_Log_UpgradeFw.DevUpgradeComplete, device.IpConn));
        WasError = false;
      } catch (Exception ex) {
        AddLog(TM_Text.UpgradeFailed + ": " + ex.Message + "\n");
        App_Project.AddLog(new Log_UpgradeFw(E_Log_UpgradeFw.DevUpgradeFail, device.IpConn));
      }
    }

    /// <summary>
    /// Logs in; after a refused login the user may correct the password and try again.
    /// </summary>
    private void LoginOrAsk(Cfg_DeviceIxneren device) {
      while (true) {
        try {
          Login(device);
          return;
        } catch (Exception exLog) {
          if (Forms.Form_DevLogin.ShowLogin(device) == false) {
            AddLog(TM_Text.Stopped + "\n");
            throw exLog;
          }
        }
      }
    }

    /// <summary>
    /// The boot loader answers once the device has restarted into it; it must report the product
    /// and serial of the device being upgraded.
    /// </summary>
    private DeviceIxnerenBoot ConnectBoot(Cfg_DeviceIxnerenFound device) {
      AddLog(TM_Text.Bootloader + "...\n");
      for (int i = 0; ; i++) {
        var boot = new DeviceIxnerenBoot(device.IpConn.ToString());
        try {
          boot.Connect();
          boot.CmdTest();
        } catch {
          try { boot.Disconnect(); } catch { }
          if (i >= BootWaitTries) {
            throw new Exception("device bootloader unavailable");
          }
          Thread.Sleep(1000);
          continue;
        }
        if (boot.Product != device.IxnerenProduct || (device.Serial != "-" && boot.Serial != device.Serial)) {
          boot.Disconnect();
          throw new Exception("device type mismatch");
        }
        return boot;
      }
    }

    /// <summary>
    /// Connects and logs in with the device's credentials; throws when that fails.
    /// </summary>
    protected void Login(Cfg_DeviceIxneren device) {
      if (!device.Connect()) {
        throw new Exception(TM_Progress.LoginFailed);
      }
    }

    protected void AddLog(string text) {
      _dispatcher.BeginInvoke(new Action(() => x_VM.LogWindow.Add(text.TrimEnd('\n'))));
    }

    protected void SetProgress(int value, int min, int max) {
      x_VM.Progress = max > min ? (value - min) * 100 / (max - min) : 100;
    }
  }
}
