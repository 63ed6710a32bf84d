/*
 * Reads each listed device's configuration, compares it with the project's stored configuration,
 * and later writes the project values back. Loading the window starts a read pass. OK sets doWrite
 * and reruns the same path as a write pass, which only touches items with CanUpload set. A
 * coordinator thread starts one worker per item and polls until all workers stop, then re-enables
 * the buttons. Workers that reach the same Ixneren connection, either directly or through a Mios
 * device's ConnToDevice, share one Mutex from dmm, so they run one after another.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Windows;

using Syncfusion.Windows.Shared;

using IXNEREN.Devices;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;

namespace IXNEREN.Simuland4.Forms {

    public partial class Form_Upload : ChromelessWindow {

        /// <summary>
        /// False during read passes. OK sets it and nothing here clears it, so every later pass is
        /// a write pass.
        /// </summary>
        private bool doWrite = false;

        /// <summary>
        /// Worker threads of the current pass. The coordinator clears the list once none of them is
        /// alive.
        /// </summary>
        private List<Thread> tt = new List<Thread>();
        private Thread thm;

        /// <summary>
        /// Maps each device connection to one Mutex shared by all workers for that connection.
        /// Workers add entries concurrently, so access is guarded by lock(dmm).
        /// </summary>
        private Dictionary<Cfg_DeviceIxneren, Mutex> dmm = new Dictionary<Cfg_DeviceIxneren, Mutex>();

        public Form_Upload() {
            InitializeComponent();
            
            // OK stays disabled until the first pass finishes.
            x_VM.IsOkEnabled = false;
            x_VM.IsRetryEnabled = true;
        }

        /// <summary>
        /// Goes through the retry path so that a write pass uses the same thread setup as a read
        /// pass.
        /// </summary>
        private void ui_Ok_Click(object sender, RoutedEventArgs e) {
            doWrite = true;
            ui_Retry_Click(null, null);
        }
        private void ui_Cancel_Click(object sender, RoutedEventArgs e) {
            KillThread();
        }
        private void ChromelessWindow_Loaded(object sender, RoutedEventArgs e) {
            ui_Retry_Click(null, null);
        }

        /// <summary>
        /// Stops any running pass first. A new coordinator starts only when the list has items;
        /// with an empty list the buttons keep their current state.
        /// </summary>
        private void ui_Retry_Click(object sender, RoutedEventArgs e) {
            KillThread();

            if (x_VM.MyList.Count() > 0) {
                x_VM.IsRetryEnabled = false;
                x_VM.IsOkEnabled = false;
                
                thm = new Thread(ReadOrWriteDevices);
                thm.Start();
            }
        }

        /// <summary>
        /// Runs on the coordinator thread. In a write pass, items with CanUpload false are skipped.
        /// In a read pass, Changes is cleared on the UI thread because that list is bound to the
        /// view.
        /// </summary>
        private void ReadOrWriteDevices(object obj) {
            foreach (VM_Upload_Item di in x_VM.MyList) {
                if (doWrite == false || (doWrite == true && di.CanUpload == true)) {
                    Dispatcher.Invoke(new Action(() => {
                        di.Msg = TM_Progress.Waiting;

                        if (doWrite == false) di.Changes.Clear();
                    }));

                    Thread t = new Thread(ReadOrWriteDevice);
                    tt.Add(t);
                    C_ShareGlobal.SetThreadLanguage(t);
                    t.Start(di);
                }
            }

            // Checks every 250 ms and leaves the loop once no worker is alive.
            while (true) {
                bool doIt = false;
                foreach (Thread t in tt) {
                    if (t.IsAlive == true) {
                        doIt = true;
                    }
                }
                if (doIt == false) break;

                Thread.Sleep(250);
            }

            tt.Clear();

            // Retry stays disabled after a write pass, while OK is re-enabled after either kind of
            // pass.
            if (doWrite == false) x_VM.IsRetryEnabled = true;
            x_VM.IsOkEnabled = true;
        }
        private void KillThread() {
            if (thm != null) {
                thm.Abort();
            }

            foreach (Thread t in tt) {
                t.Abort();
            }
        }
        /// <summary>
        /// Worker for one item. A device that resolves to no Ixneren connection keeps its own fresh
        /// Mutex and never waits. For example, two Mios items with the same ConnToDevice get the
        /// same Mutex from dmm and run one after the other.
        /// </summary>
        private void ReadOrWriteDevice(object obj) {
            VM_Upload_Item di = (VM_Upload_Item) obj;
            Mutex m = new Mutex();
            bool owned = false;

            try {
                Cfg_DeviceIxneren cfgDev = null;

                if (di.Dev is Cfg_DeviceIxneren) cfgDev = (Cfg_DeviceIxneren) di.Dev;
                else if (di.Dev is Cfg_DeviceMios) cfgDev = (di.Dev as Cfg_DeviceMios).ConnToDevice;

                if (cfgDev != null) {
                    lock (dmm) {
                        if (dmm.ContainsKey(cfgDev) == false) dmm.Add(cfgDev, m);
                        else m = dmm[cfgDev];
                    }
                }

                di.Msg = TM_Progress.Waiting;
                // owned records whether the wait succeeded, so that finally releases only a mutex
                // this thread holds.
                owned = m.WaitOne();

                if (di.Dev is Cfg_DeviceIxneren) {
                    if (doWrite == true) DoDevIxnerenUp(di);
                    else DoDevIxneren(di);
                }
                else if (di.Dev is Cfg_DeviceMios) {
                    if (doWrite == true) DoDevMiosUp(di);
                    else DoDevMios(di);
                }

                // After a read, the item becomes uploadable only when at least one difference was
                // found.
                if (doWrite == false) di.CanUpload = di.Changes.Count() > 0;

                di.Msg = TM_Progress.Ok;
            }
            catch (Exception e) {
                // A failed read makes the item non-uploadable. Exc_NotEquals_Base is shown as a
                // mismatch and any other exception as an error.
                if (doWrite == false) di.CanUpload = false;

                di.Msg = (e is Exc_NotEquals_Base) ? TM_Text.Mismatch : TM_Progress.Error;

                Thread.Sleep(500);
            }
            finally {
                if (owned) m.ReleaseMutex();
            }
        }
        /// <summary>
        /// Connects and checks the detected protocol, then logs in with that protocol's credentials
        /// and checks type, firmware and serial. It downloads and caches the device configuration.
        /// On the first load it also saves that configuration to ConfigDownloadFilenameFull.
        /// Finally it builds the project's configuration into DcOrig and compares the two.
        /// </summary>
        private void DoDevIxneren(VM_Upload_Item di) {
            Cfg_DeviceIxneren didev = (Cfg_DeviceIxneren) di.Dev;

            di.Msg = TM_Progress.Connecting;

            DeviceIxneren dev2 = DeviceIxneren.GetIxnerenDevice(didev.IxnerenProduct, didev.IxnerenVersion, didev.IpConn.ToString());
            DeviceConfigurator cfg = new DeviceConfigurator(dev2);

            dev2.Connect();
            dev2.Con.sim4SkipPublic = true;

            // When the detected protocol differs from the configured one, it disconnects and
            // throws, and the worker reports this as an error.
            if (didev.ProtocolConn != Cfg_DeviceIxneren.GetProtocol(dev2.Con.ProtocolDetected)) {
                dev2.Disconnect();
                throw new Exception();
            }

            di.Msg = TM_Progress.Login;

            // A protocol other than Pgm, Snmp2 or Snmp3 gets no login here.
            switch (didev.ProtocolConn) {
                case E_Protocol.Pgm: {
                        Cfg_AuthPgm a = new Cfg_AuthPgm();
                        a.CopyFrom(didev.Authentification.PgmMaster);
                        dev2.Login(LoginLevelIxnerenDevice.Master, a.Pwd);
                        break;
                    }
                case E_Protocol.Snmp2: {
                        Cfg_AuthSnmp2 a = new Cfg_AuthSnmp2();
                        a.CopyFrom(didev.Authentification.Snmp2Write);
                        dev2.LoginSnmpV2c(a.Community);
                        break;
                    }
                case E_Protocol.Snmp3: {
                        Cfg_AuthSnmp3 a = new Cfg_AuthSnmp3();
                        a.CopyFrom(didev.Authentification.Snmp3Master);
                        dev2.LoginSnmpV3(a.User, a.Auth, a.AuthProtocol, a.Priv, a.PrivProtocol);
                        break;
                    }
            }

            Dev_ConfigIxneren.CheckTypeFwSerial(dev2, didev);

            di.Msg = TM_Progress.Downloading;
            cfg.CopyFromDevice(dev2);
            cfg.SaveCacheDefault();
            di.Dc = cfg;
            dev2.Logout();

            dev2.Disconnect();

            if (didev.IsLoaded == false) {
                cfg.SaveDefaultConfigToFile(didev.ConfigDownloadFilenameFull);
                didev.IsLoaded = true;
            }

            Dev_ConfigIxneren dev4 = (Dev_ConfigIxneren) Dev_ConfigAny.NewDevice(didev);
            di.DcOrig = dev4.Configs;

            DoCompare(di);
        }
        /// <summary>
        /// Compares the project (DcOrig) with the device (Dc) key by key and property by property
        /// through reflection. Function, dependency, button and hidden properties are skipped. Each
        /// difference records the project value, so an upload writes project values to the device.
        /// </summary>
        private void DoCompare(VM_Upload_Item di) {
            List<VM_Upload_Change> cc = new List<VM_Upload_Change>();

            foreach (IKey i in di.DcOrig) {
                BaseConfig u1 = (BaseConfig) i;

                // When a key is missing on the device, that config is skipped. A duplicated key
                // makes SingleOrDefault throw outside the inner try, which ends the comparison and
                // the worker reports an error.
                BaseConfig u2 = di.Dc.Configs.Where(w => w.Key.Equals(u1.Key)).SingleOrDefault();

                if (u2 != null) {
                    foreach (PropertyInfo p in u1.GetType().GetProperties()) {
                        if (p.Name.Equals(nameof(BaseConfig.ReadFunc)) == false &&
                            p.Name.Equals(nameof(BaseConfig.WriteFunc)) == false &&
                            p.Name.Equals(nameof(BaseConfig.DependencyItems)) == false &&
                            p.GetCustomAttributes(typeof(ValueButtonAttribute), true).Length == 0 &&
                            p.GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), true).Length == 0
                            ) {
                            // An error while reading or labelling a property drops only that
                            // property.
                            try {
                                object valOrig = p.GetValue(u1, null);
                                object valNew = p.GetValue(u2, null);

                                // A null project value is never reported, even when the device has
                                // a value.
                                if (valOrig == null || valOrig.Equals(valNew)) continue;

                                // Lists are compared element by element, because Equals on two
                                // list instances compares references. [1,2] against a separate
                                // [1,2] is skipped, while [1,2] against [1,3] is reported.
                                IList listOrig = valOrig as IList;
                                IList listNew = valNew as IList;
                                if (listOrig != null && listNew != null) {
                                    bool differs = listOrig.Count != listNew.Count;
                                    for (int t = 0; differs == false && t < listOrig.Count; t++) {
                                        if (object.Equals(listOrig[t], listNew[t]) == false) differs = true;
                                    }
                                    if (differs == false) continue;
                                }

                                VM_Upload_Change c = new VM_Upload_Change();
                                c.Config = u1;
                                c.PropInfo = p;
                                c.Val = valOrig;

                                string portName = CfgTranslate.Config(u1);
                                // Port configs are labelled with their port name instead of the
                                // translated config name.
                                if (u1 is IPortConfig) portName = (u1 as IPortConfig).PortName;
                                string cfgName = CfgTranslate.ConfigProperty(u1, p.Name);
                                c.Msg = string.Format("{0} - {1}", portName, cfgName);

                                cc.Add(c);
                            }
                            catch {
                            }
                        }
                    }
                }
            }

            // The changes are added in one batch on the UI thread.
            Dispatcher.Invoke(new Action(() => {
                foreach (VM_Upload_Change c in cc) {
                    di.Changes.Add(c);
                }
            }));
        }

        /// <summary>
        /// Connects over SNMP with ConnToDevice's credentials and downloads the configuration. It
        /// compares only when IsLoaded is true; otherwise Changes stays empty and the worker sets
        /// CanUpload to false.
        /// </summary>
        private void DoDevMios(VM_Upload_Item di) {
            Cfg_DeviceMios didev = (Cfg_DeviceMios) di.Dev;

            di.Msg = TM_Progress.Connecting;

            DeviceSnmpMios dev2 = new DeviceSnmpMios(didev.MiosProduct, didev.ConnToDevice.IpConn.ToString(), didev.Serial, didev.MiosVersion);

            di.Msg = TM_Progress.Login;

            // Only Snmp2 and Snmp3 connect; any other protocol skips the connect call.
            switch (didev.ConnToDevice.ProtocolConn) {
                case E_Protocol.Snmp2: {
                        Cfg_AuthSnmp2 a = new Cfg_AuthSnmp2();
                        a.CopyFrom(didev.ConnToDevice.Authentification.Snmp2Write);
                        dev2.ConnectSnmpV2(a.Community);
                        break;
                    }
                case E_Protocol.Snmp3: {
                        Cfg_AuthSnmp3 a = new Cfg_AuthSnmp3();
                        a.CopyFrom(didev.ConnToDevice.Authentification.Snmp3Master);
                        dev2.ConnectSnmpV3(a.User, a.Auth, a.AuthProtocol, a.Priv, a.PrivProtocol);
                        break;
                    }
            }

            DeviceConfigurator cfg = new DeviceConfigurator(dev2);

            Dispatcher.Invoke(new Action(() => {
                di.Msg = TM_Progress.Downloading;
            }));
            cfg.CopyFromDevice(dev2);
            cfg.SaveCacheDefault();
            di.Dc = cfg;
            dev2.Disconnect();

            if (didev.IsLoaded == true) {
                Dev_ConfigMios dev4 = (Dev_ConfigMios) Dev_ConfigAny.NewDevice(didev);
                dev4.UniDev.Language = App_Global.Config.Language;
                di.DcOrig = dev4.Configs;

                DoCompareMios(di);
            }
        }
        /// <summary>
        /// Compares only SnmpUniConfig entries, matched by Key, using Equals on their values. Each
        /// change keeps the device's config object together with the project value and is labelled
        /// by its key.
        /// </summary>
        private void DoCompareMios(VM_Upload_Item di) {
            List<VM_Upload_Change> cc = new List<VM_Upload_Change>();
            
            foreach (SnmpUniConfig u1 in di.DcOrig.OfType<SnmpUniConfig>()) {
                SnmpUniConfig u2 = di.Dc.Configs.OfType<SnmpUniConfig>().Where(w => w.Key.Equals(u1.Key)).SingleOrDefault();

                if (u2 != null) {
                    if (u1.Val.Equals(u2.Val) == false) {
                        VM_Upload_Change c = new VM_Upload_Change();
                        c.ConfigUni = u2;
                        c.Val = u1.Val;
                        c.Msg = string.Format("{0}", u1.Key);
                        
                        cc.Add(c);
                    }
                }
            }

            Dispatcher.Invoke(new Action(() => {
                foreach (VM_Upload_Change c in cc) {
                    di.Changes.Add(c);
                }
            }));
        }

        /// <summary>
        /// Opens a new configuration session and sets each pending change's property on the session
        /// config with the same key. Each change is then removed on the UI thread, and the
        /// project's device entry is updated with the description, IP and SNMP version. The cached
        /// connection IP and protocol are reset when these change. Finally it disconnects and saves
        /// the download.
        /// </summary>
        private void DoDevIxnerenUp(VM_Upload_Item di) {
            Cfg_DeviceIxneren didev = (Cfg_DeviceIxneren) di.Dev;

            di.Msg = TM_Progress.Connecting;

            Dev_ConfigAny cfg = Dev_ConfigAny.NewDevice(didev);
            cfg.Connect(false);

            di.Msg = TM_Progress.Uploading;
            // Iterates a snapshot because the loop removes items from Changes.
            foreach (VM_Upload_Change c in di.Changes.ToArray()) {
                // Single throws when the key is absent or duplicated, and any changes not yet
                // applied stay in the list.
                IKey u2 = cfg.Configs.Where(w => w.Key.Equals(c.Config.Key)).Single();

                c.PropInfo.SetValue(u2, c.Val, null);

                Dispatcher.Invoke(new Action(() => {
                    di.Changes.Remove(c);

                    if (u2 is BasicIxnerenConfig) didev.Description = (u2 as BasicIxnerenConfig).Description;
                    if (u2 is IpIxnerenConfig) {
                        didev.Ip = System.Net.IPAddress.Parse((u2 as IpIxnerenConfig).Ip.ToString());
                        didev.IpConn = null;
                    }
                    if (u2 is SnmpSwitchConfig) {
                        switch ((u2 as SnmpSwitchConfig).Version) {
                            case SnmpConfigVersion.Ver2: if (didev.Protocol != E_Protocol.Snmp2) didev.Protocol = E_Protocol.Snmp2; break;
                            case SnmpConfigVersion.Ver3: if (didev.Protocol != E_Protocol.Snmp3) didev.Protocol = E_Protocol.Snmp3; break;
                        }
                        didev.ProtocolConn = E_Protocol.NULL;
                    }
                }));
            }

            di.Msg = TM_Progress.Logout;
            cfg.Disconnect();

            cfg.SaveDownload();
        }
        /// <summary>
        /// Same sequence as the Ixneren write, matching SnmpUniConfig entries by key and assigning
        /// the stored value as a string.
        /// </summary>
        private void DoDevMiosUp(VM_Upload_Item di) {
            Cfg_DeviceMios didev = (Cfg_DeviceMios) di.Dev;

            di.Msg = TM_Progress.Connecting;

            Dev_ConfigAny cfg = Dev_ConfigAny.NewDevice(didev);
            cfg.Connect(false);

            di.Msg = TM_Progress.Uploading;
            foreach (VM_Upload_Change c in di.Changes.ToArray()) {
                SnmpUniConfig u2 = cfg.Configs.OfType<SnmpUniConfig>().Where(w => w.Key.Equals(c.ConfigUni.Key)).SingleOrDefault();

                u2.Val = (string) c.Val;

                Dispatcher.Invoke(new Action(() => {
                    di.Changes.Remove(c);
                }));
            }

            di.Msg = TM_Progress.Logout;
            cfg.Disconnect();

            cfg.SaveDownload();
        }

        /// <summary>
        /// Closing the window also stops any pass that is still running.
        /// </summary>
        private void ChromelessWindow_Closed(object sender, EventArgs e) {
            KillThread();
        }
    }

}
