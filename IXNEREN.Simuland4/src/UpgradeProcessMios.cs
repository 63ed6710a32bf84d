/*
 * Upgrades a MIOS device on the base class's background worker. It logs in, retrying through the
 * login dialog, then switches the MIOS bus to upgrade mode and the device to its boot loader, and
 * checks the device type. It then erases the chip, writes and verifies each firmware program in
 * 16-byte chunks, leaves the boot loader and returns the bus to normal mode. WasError is set only
 * at the end of that sequence; an early return leaves it at the base default of true.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using System.Security.Cryptography;
using DeviceGenerator;

namespace IXNEREN.Simuland4 {
  public class UpgradeProcessMios : UpgradeProcess {
    private const string File = "File";
    private readonly UpgradeMiosDevice _upgradeMiosDevice;
    public override Cfg_DeviceIxnerenFound UpgradeIxnerenDevice => _upgradeMiosDevice;
    public UpgradeProcessMios(Cfg_DeviceMiosFound miosDevice, FwBase fw, System.Xml.XmlDocument decryptedFwXml, System.Windows.Threading.Dispatcher dispatcher) : base(miosDevice, fw, decryptedFwXml, dispatcher) {
      _upgradeMiosDevice = new UpgradeMiosDevice(miosDevice);
      // The base constructor calls GetFirmwareFromFile before _upgradeMiosDevice is assigned, so
      // the override returns early there; this second call is the one that loads the firmware.
      GetFirmwareFromFile(decryptedFwXml);
    }
    private void ZALTANORUpgrade(UpgradeMiosDevice device) {
      bool logged = false;
      bool inUpgradeMode = false;
      int btlState = 0;

      AddLog(string.Format(TM_Text.ConnectingTo + "\n", device.IpConn.ToString()));
      // A refused login opens the login dialog. Cancelling it, or an exception from the dialog
      // itself, rethrows the original login error; any other answer tries again.
      do {
        bool? ok;
        try {
          this.Login(device.RootDevice);
          logged = true;
        } catch (Exception exLog) {
          try {
            ok = Forms.Form_DevLogin.ShowLogin(device.RootDevice);
          } catch (Exception) {
            throw exLog;
          }
          if (ok == false) {
            AddLog(TM_Text.Stopped + "\n");
            throw exLog;
          }
        }
      } while (!logged);
      AddLog(TM_Text.LoginDone + "\n");
      try {
        AddLog("Check MIOS BUS upgrade mode.\n");
        // Up to three checks, one second apart, entering upgrade mode after each miss; the mode is
        // read again only at the start of the next pass.
        for (int i = 0; i < 3; i++) {
          inUpgradeMode = device.IsInUpgradeIdleMode();
          if (inUpgradeMode) { break; }

          AddLog("Switch MIOS BUS to upgrade mode.\n");
          device.UpgradeModeEnter();
          Thread.Sleep(1000);
        }
        if (inUpgradeMode) {
          AddLog("Upgrade mode is active.\n");
        } else {
          AddLog("Error: upgrade mode unavailable.\n");
          return;
        }
        AddLog("Check device bootloader.\n");
        for (int i = 0; i < 3; i++) {
          btlState = device.BtlQuery_DeviceType();
          // btlState holds the device type the boot loader reports; 0 means no answer, and the
          // check below rejects it.
          if (btlState != 0 || device.InBoot) { break; }
          AddLog($"Switch {device.Product} - {device.Serial} to bootloader.\n");
          device.StartBoot(device.Serial);
          Thread.Sleep(1000);
        }
        if (btlState != 0) {
          AddLog("Device bootloader is active.\n");
        } else {
          AddLog("Error: device bootlader unavailable.\n");
          return;
        }
        try {
          // A type that does not match, or one that cannot be mapped (which throws), ends the
          // upgrade before the chip is erased.
          if (DeviceGenerator.ProductMiosExtensions.GetProductFromMiosDevicesSelectedType(btlState) != device.MiosProduct) {
            AddLog("Error: device type mismatch.\n");
            return;
          }
        } catch {
          if (System.Diagnostics.Debugger.IsAttached) { System.Diagnostics.Debugger.Break(); }
          AddLog("Error: device type mismatch.\n");
          return;
        }
        bool err = false;
        AddLog("Chip erase.\n");
        err = !device.BtlQuery_ChipErase();

        if (!err) {
          AddLog("Writing...\n");
          for (int i = 0, n = device.Firmware.FwImageData.FwPrograms.FwProgramsMain.Length; i < n; i++) {
            int rpt = 0;
            SetProgress(i, 0, n - 1);
            byte[] data = device.Firmware.FwImageData.FwPrograms.FwProgramsMain[i].Data;
            int page = device.Firmware.FwImageData.FwPrograms.FwProgramsMain[i].Page;
            // j steps 0, 16, … 240, so each program covers 256 bytes written at page + j and
            // verified chunk by chunk. A failed write or verify restarts that program at offset 0.
            // For example, a failure at j = 32 sets j to 0 and rpt to 1, and the third failure
            // erases the chip and aborts.
            for (int j = 0; j < 256;) {
              if (device.BtlQuery_WriteFlash(page + j, data.Skip(j).Take(16).ToArray()) &&
                device.BtlQuery_VerifyFlash(page + j, data.Skip(j).Take(16).ToArray())) {
                j += 16;
              } else {
                AddLog($"Page {page} offset {j} error!\n");
                j = 0;
                rpt++;
                if (rpt >= 3) { err = true; }
              }
              if (err) {
                if (device.BtlQuery_ChipErase()) {
                  AddLog("Chip erased.\n");
                } else {
                  AddLog("Chip erase failed.\n");
                }
                break;
              }
            }
            if (err) { break; }
          }
        }
        if (!err) {
          AddLog("Exit device bootloader.\n");
          err = !device.BtlQuery_ExitBtl();
        }
        System.Threading.Thread.Sleep(1500);
        if (err) {
          AddLog("Error: Upgrade process failed!\n");
        } else {
          AddLog("Upgrade done.\n");
          AddLog("Switch MIOS BUS to normal mode.\n");
          device.UpgradeModeLeave();
        }
        AddLog(TM_Text.Logout + ".\n");
        device.Dev.Logout();
        AddLog(String.Format(TM_Text.Disconnecting + "\n"));
        device.Dev.Disconnect();
        // Only this line clears the base default, so the completion handler shows the finish
        // warning rather than the error one.
        WasError = err;
      } catch {
        AddLog(TM_Text.Error);
      }
    }
    /// <summary>
    /// Runs the MIOS flow in place of the Ixneren one, so this upgrade never waits on CanDoReset.
    /// </summary>
    protected override void Bw_Task_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
      C_ShareGlobal.SetThreadLanguage();
      if (_upgradeMiosDevice.Firmware != null) {
        ZALTANORUpgrade(_upgradeMiosDevice);
      }
    }
    protected override void GetFirmwareFromFile(System.Xml.XmlDocument decryptedFwXml) {
      if (_upgradeMiosDevice == null) { return; }
      var xFw = decryptedFwXml.GetElementsByTagName(File)[0] as System.Xml.XmlElement;
      _upgradeMiosDevice.Firmware = xFw.DeserializeNode<FwFile>();
    }
  }
}
