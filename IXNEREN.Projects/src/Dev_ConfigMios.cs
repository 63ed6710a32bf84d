/*
 * Edits the configuration of one MIOS device in a project through two configurators built from the
 * device record dm. Dc is loaded from the project file. DcDownload is loaded from the download
 * file and serves as the baseline for defaults and for the modified flag. FillRoot turns the menu
 * of UniDev into a tree of view-model groups and items and records in devc.MapAny which item backs
 * each value view model; Read and Write then walk that tree and copy values between the view
 * models and Configs, so FillRoot must run first. Between Connect and Disconnect, dev3 holds the
 * device reached over SNMP, and Configs returns its keys instead of those of Dc.
 */
namespace IXNEREN.Projects {
    using Simuland4.Devices;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Data;
    using IXNEREN.Share;

    public class Dev_ConfigMios : Dev_ConfigAny {
        /// <summary>
        /// Tells Read and Write whether values come from stored files rather than a device: the
        /// constructor sets it, Connect clears it and Disconnect sets it again.
        /// </summary>
        private bool IsFile;
        /// <summary>
        /// When true, CreateDc stops after storing dm, so Dc, DcDownload and UniDev are left unset.
        /// </summary>
        private bool IsNonProject;
        /// <summary>
        /// Captured by WriteItems when the key "device_desc" is written; Save copies it into
        /// dm.Description through RefreshDeviceInfo.
        /// </summary>
        private string _newMiosDeviceName;

        /// <summary>
        /// Download replaces this instance with a new configurator filled from the device.
        /// </summary>
        private IXNEREN.Simuland4.Devices.DeviceConfigurator Dc;          // z uložené konfigurace v projektu
        /// <summary>
        /// Its cached default is compared with that of Dc in IsConfigModified, and its values
        /// become the ValDef of each item built by AddTabPage.
        /// </summary>
        private IXNEREN.Simuland4.Devices.DeviceConfigurator DcDownload;  // ze staženého bloku
        public Cfg_DeviceMios dm;
        public IXNEREN.Simuland4.Devices.Uni_Dev UniDev;
        
        /// <summary>
        /// Non-null only between Connect and Disconnect; IsConnected and Configs depend on it.
        /// </summary>
        private IXNEREN.Simuland4.Devices.DeviceSnmpMios dev3;
        /// <summary>
        /// The view model last passed to FillRoot, Read or Write; AddTabPage adds to its MapAny,
        /// and ReadItems and WriteItems look items up there.
        /// </summary>
        private VM_DeviceConfig devc;

        public Dev_ConfigMios(Cfg_DeviceMios d) : this(d, false, false) {
        }

        /// <summary>
        /// The flags are set before CreateDc because CreateDc reads IsNonProject.
        /// </summary>
        public Dev_ConfigMios(Cfg_DeviceMios d, bool isFile, bool isNonProject) {
            IsFile = isFile;
            IsNonProject = isNonProject;
            CreateDc(d);
        }

        /// <summary>
        /// After the file is written, Dc is cleared and reloaded from that same file so it holds
        /// exactly what was saved, and only then is the modified flag computed against DcDownload.
        /// Any exception stops the sequence and returns false, so the steps after the failing one,
        /// including the flag update, do not run.
        /// </summary>
        public override bool Save() {
            try {
                Dc.SaveCacheDefault();
                Dc.SaveDefaultConfigToFile(dm.ConfigFilenameFull);
                RefreshDeviceInfo();
                Dc.ClearCopyFromCache();
                Dc.CopyFromCache(DeviceConfigurator.LoadFromFile(dm.ConfigFilenameFull));
                dm.IsLocalConfigModified = this.IsConfigModified();
                return true;
            } catch (Exception) {
                return false;
            }
        }


        /// <summary>
        /// Any exception during the comparison is reported as not modified.
        /// </summary>
        public override bool IsConfigModified() {
            try {
                return !Dc.CacheDefault.Equals(DcDownload.CacheDefault);
            } catch (Exception) {
                return false;
            }
        }

        public override void IsLocalConfigModified(bool isModified) {
            dm.IsLocalConfigModified = isModified;
        }

        /// <summary>
        /// The description changes only when WriteItems captured a new name that differs from the
        /// current one.
        /// </summary>
        protected override void RefreshDeviceInfo() {
            if (null != _newMiosDeviceName && _newMiosDeviceName != dm.Description) {
                dm.Description = _newMiosDeviceName;
            }
        }

        public override void RefreshDeviceConnections() { }

        /// <summary>
        /// Writes the same cached default of Dc to both the project file and the download file, so
        /// the two match afterwards and the modified flag is cleared.
        /// </summary>
        public override void SaveDownload() { // pro download, má tři cache
            Dc.SaveCacheDefault();
            Dc.SaveDefaultConfigToFile(dm.ConfigFilenameFull);
            Dc.SaveDefaultConfigToFile(dm.ConfigDownloadFilenameFull);
            dm.IsLocalConfigModified = false;
        }

        /// <summary>
        /// Only DcDownload and the download file are touched; Dc and the project file stay as they
        /// are.
        /// </summary>
        public override void SaveDef() { // pro test id, má dvě cache
            DcDownload.SaveCacheDefault();
            DcDownload.SaveDefaultConfigToFile(dm.ConfigDownloadFilenameFull);
        }

        /// <summary>
        /// The project file and the modified flag are left unchanged.
        /// </summary>
        public override void SaveFile(string fname) { // uložení do jiného souboru
            Dc.SaveCacheDefault();
            Dc.SaveDefaultConfigToFile(fname);
        }

        /// <summary>
        /// The current state is cached first, then the loaded file is copied into Dc; nothing
        /// reaches the project file until Save.
        /// </summary>
        public override void LoadFile(string fname) { // čtení z jiného souboru
            Dc.SaveCacheDefault();
            Dc.CopyFromCache(DeviceConfigurator.LoadFromFile(fname));
        }

        /// <summary>
        /// Both configurators share one device object built from the product and firmware version
        /// in dm. Each is filled from its own file and then caches its default, which gives
        /// IsConfigModified its baseline. UniDev comes from the same device object and supplies the
        /// menu that FillRoot builds from.
        /// </summary>
        private void CreateDc(Cfg_DeviceMios din) {
            this.dm = din;
            if (this.IsNonProject)
                return;

            var d4Snmp = new DeviceSnmpMios(dm.MiosProduct, dm.MiosVersion);
            Dc = new IXNEREN.Simuland4.Devices.DeviceConfigurator(d4Snmp);
            Dc.CopyFromCache(DeviceConfigurator.LoadFromFile(dm.ConfigFilenameFull));
            Dc.SaveCacheDefault();
            DcDownload = new IXNEREN.Simuland4.Devices.DeviceConfigurator(d4Snmp);
            DcDownload.CopyFromCache(DeviceConfigurator.LoadFromFile(dm.ConfigDownloadFilenameFull));
            DcDownload.SaveCacheDefault();
            this.UniDev = d4Snmp.UniConfig;
        }

        /// <summary>
        /// Read and Write use this list, so while a device is connected their values go to and come
        /// from dev3 rather than Dc.
        /// </summary>
        public override IEnumerable<IXNEREN.Simuland4.Devices.IKey> Configs {
            get {
                if (this.IsNonProject)
                    return Dc.Configs;

                if (null == dev3)
                    return Dc.Configs;

                return dev3.Configs;
            }
        }

        public override IEnumerable<IXNEREN.Simuland4.Devices.IKey> ConfigsDef {
            get {
                return DcDownload.Configs;
            }
        }

        /// <summary>
        /// Reflects only whether dev3 is set; the device itself is not queried.
        /// </summary>
        public bool IsConnected {
            get {
                if (dev3 == null) {
                    return false;
                } else {
                    return true;
                }
            }
        }

        /// <summary>
        /// Builds dev3 from the address, serial and version in dm and authenticates with the SNMP
        /// v2 write community or the SNMP v3 master credentials; other protocols get neither call.
        /// It then reads the firmware version, and if the string differs from dm.FwVerDeviceString,
        /// it stores the new values and connects again so dev3 is rebuilt for that version. The
        /// second pass reads the same string and stops. Example: stored "3.1" and read "3.2" give
        /// one reconnect, with MiosVersion set to the number read.
        /// </summary>
        public override void Connect(bool fast) {
            dev3 = new DeviceSnmpMios(this.dm.MiosProduct, dm.ConnToDevice.IpConn.ToString(), dm.Serial, dm.MiosVersion);

            // pomocný kód na připojení jiným protokolem
            switch (dm.ConnToDevice.ProtocolConn) {
                case IXNEREN.Share.E_Protocol.Snmp2:
                    var snmp2Cfg = new IXNEREN.Simuland4.Devices.Cfg_AuthSnmp2();
                    snmp2Cfg.CopyFrom(dm.ConnToDevice.Authentification.Snmp2Write);
                    dev3.ConnectSnmpV2(snmp2Cfg.Community);
                    break;
                case IXNEREN.Share.E_Protocol.Snmp3:
                    var snmp3Cfg = new IXNEREN.Simuland4.Devices.Cfg_AuthSnmp3();
                    snmp3Cfg.CopyFrom(dm.ConnToDevice.Authentification.Snmp3Master);
                    dev3.ConnectSnmpV3(snmp3Cfg.User, snmp3Cfg.Auth, snmp3Cfg.AuthProtocol, snmp3Cfg.Priv, snmp3Cfg.PrivProtocol);
                    break;
            }

            // Defaults kept when reading fails; a failure anywhere in the try block leaves verS at
            // "1".
            int ver = 1;
            string verS = "1";
            //v případě chyby při čtení verze pokračuji v načítání
            bool fatal = false;
            try {
                var mioscan = new PgmMiosScan(dev3.Con);
                ver = mioscan.ReadVer(dev3.Serial);
                verS = mioscan.ReadVerWithSub(dev3.Serial);
            } catch {
                //pokud nejde načíst verze jedu se starou
                fatal = true;
            }

            //pokud je rozdílna verze znova inicializuji komunikaci
            if (!String.Equals(dm.FwVerDeviceString, verS)) {
                // After a failed read, verS is "1". Either the outer test is false (stored value
                // "1") or this test is false (stored value not "1" and fatal set), so a failed
                // read never changes the stored version or reconnects.
                if (!fatal || dm.FwVerDeviceString == "1") {
                    dm.MiosVersion = ver;
                    dm.FwVerDeviceString = verS;
                    Connect(fast);
                }
            }

            // From here on, Read and Write treat values as coming from the device.
            this.IsFile = false;
        }

        /// <summary>
        /// The finally block clears dev3 and returns to file mode even when the device disconnect
        /// throws.
        /// </summary>
        public override void Disconnect() {
            try {
                dev3.Disconnect();
            } finally {
                dev3 = null;
                this.IsFile = true;
            }
        }

        /// <summary>
        /// Replaces Dc with a fresh configurator for the product and version in dm and fills it
        /// from dev3, so a connection must exist. A version read of 3 or higher uses the direct
        /// copy. A lower version, or an unreadable one that stays 0, uses the delayed copy with
        /// group 5 and delayMs 200. DcDownload and the files are untouched until a save method
        /// runs.
        /// </summary>
        public override void Download() {
            int ver = 0;
            Dc = new IXNEREN.Simuland4.Devices.DeviceConfigurator(new IXNEREN.Simuland4.Devices.DeviceSnmpMios(dm.MiosProduct, dm.MiosVersion));
            Dc.DownloadProgressChanged += (sender, e) => OnDownloadProgressChanged (sender, e);
            try {
                var mioscan = new PgmMiosScan(dev3.Con);
                ver = mioscan.ReadVersion(0);
            } catch {
            }

            // prikaz copy from device je pro stare verze spatny
            if (ver >= 3) { 
                Dc.CopyFromDevice(dev3);
            } else {
                Dc.CopyFromDeviceDelayed(dev3, group: 5, delayMs: 200);
            }
            Dc.SaveCacheDefault();
        }

        /// <summary>
        /// devc is stored before the loop because AddTabPage adds each value view model to its
        /// MapAny.
        /// </summary>
        public override void FillRoot(VM_DeviceConfig d) {
            this.devc = d;
            foreach (var m in UniDev.Menu) {
                AddMenu(devc.MyRoot, m);
            }
            d.ToString();
        }

        /// <summary>
        /// A menu with submenus gets its own group under r; without submenus, its items go straight
        /// under r. The menu's own items form one tab page and each submenu forms another;
        /// AddTabPage reads only the Item list, so nesting ends there. Example: a menu with items
        /// and two submenus yields one new group holding three tab pages.
        /// </summary>
        private void AddMenu(VM_Val_Group r, Uni_Menu m) {
            VM_Val_Group vrs = r;
            if (m.Submenu.Count() > 0) {
                vrs = new VM_Val_Group();
                // ShowKeys of the group follows the ShowKeys property of this object through a
                // data binding.
                BindingOperations.SetBinding(vrs, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });
                vrs.Permissions = Permissions;
                vrs.Key = m.Name;
                vrs.GroupText = UniDev.GetMenuname(m.Name);
                r.Groups.Add(vrs);
            }

            if (m.Item.Count() > 0) {
                AddTabPage(vrs, m);
            }

            foreach (var s in m.Submenu) {
                AddTabPage(vrs, s);
            }
        }

        /// <summary>
        /// Each item takes its current value from the matching key in Dc and its default from the
        /// one in DcDownload; Single throws unless each configurator holds exactly one key with
        /// that name. The control type picks the view model. MapAny links that view model to a
        /// Dev_ItemMios that Read and Write later use to find the key and convert values.
        /// </summary>
        private void AddTabPage(VM_Val_Group vro, Uni_Menu m) {
            var ver = this.dm.MiosVersion;
            var vr = new VM_Val_Group();
            BindingOperations.SetBinding(vr, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });
            vr.Permissions = Permissions;
            vr.GroupText = UniDev.GetMenuname(m.Name);
            vr.Key = m.Name;
            vro.Groups.Add(vr);

            foreach (var mi in m.Item) {
                // Example: an oid with FromVersion 4 is left out when MiosVersion is 3.
                if (mi.Oid.FromVersion > ver)
                    continue;
                var c = Dc.Configs.Where(q => q.Key.Equals(mi.Oid.Name)).Single() as SnmpUniConfig;
                var cdef = DcDownload.Configs.Where(q => q.Key.Equals(mi.Oid.Name)).Single() as SnmpUniConfig;

                var g = new VM_Val_Item();
                g.Permissions = Permissions;
                BindingOperations.SetBinding(g, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });
                // The one-element range yields a single formatted string, the display name of the
                // oid.
                g.ItemText = Enumerable.Range(0, 1).Select(q => String.Format("{0}", UniDev.GetOidname(mi.Oid.Name))).Single();
                g.Key = mi.Oid.Name;
                var di = new Dev_ItemMios();
                di.Config = c;
                di.Control = mi.Control;
                di.TagPropName = mi.Oid.Name;
                di.TagSubName = mi.Control.Name;


                if (mi.Control is Uni_Control_Bool) {
                    var vm = new IXNEREN.Share.VM_BoolVal();
                    g.ItemVm = vm;
                } else if (mi.Control is Uni_Control_Decimal) {
                    var cezd = (Uni_Control_Decimal)mi.Control;
                    // Example: a display name "Flow" and unit "l/min" give "Flow [l/min]".
                    di.Label = $"{UniDev.GetOidname(mi.Oid.Name)} [{cezd.Unit}]";
                    di.DecimalPlaces = cezd.DecPoint;
                    di.MinValue = cezd.Min;
                    di.MaxValue = cezd.Max;
                    di.IsEditable = !cezd.ReadOnly;
                    di.Increment = cezd.Scale;
                    var vm = new IXNEREN.Share.VM_DoubleVal();
                    g.ItemVm = vm;
                    // The label with the unit replaces the plain name and is copied into the view
                    // model's label again further down.
                    g.ItemText = di.Label;                                                   // !!!! jinak nemůže dát label
                    vm.Label = g.ItemText;
                    vm.IsEditable = !mi.Control.Readonly;
                } else if (mi.Control is Uni_Control_Button) {
                    var cezb = (Uni_Control_Button)mi.Control;
                    g.ItemText = Enumerable.Range(0, 1).Select(q => String.Format("{0}", UniDev.GetDesc(mi.Desc))).Single();
                    var vm = new VM_ButtonVal() { Label = g.ItemText };
                    // Two oid names get their own calibration button kinds; every other button
                    // gets the generic kind.
                    if (mi.Oid.Name == "h2o_calib_dry") {
                        vm.ButEnum = ValueButtonEnum.MiosH2OCalibrationDryButton;
                    } else if (mi.Oid.Name == "h2o_calib_wet") {
                        vm.ButEnum = ValueButtonEnum.MiosH2OCalibrationWetButton;
                    } else {
                        vm.ButEnum = ValueButtonEnum.MiosButton;
                    }
                    // A click puts the button's fixed value into the view model and marks it
                    // changed, which lets WriteItems write it outside file mode.
                    vm.ButtonClick += (sender, args) => {
                        vm.Val = (mi.Control as Uni_Control_Button).Val;
                        vm.IsChanged = true;
                    };
                    g.ItemVm = vm;
                } else if (mi.Control is Uni_Control_Text) {
                    var cez = (Uni_Control_Text)mi.Control;
                    var vm = new IXNEREN.Share.VM_StringVal() {
                        IsEditable = !mi.Control.Readonly,
                        MaxLength = (mi.Control as Uni_Control_Text).MaxLength,
                    };
                    g.ItemVm = vm;
                } else {
                    var vm = new IXNEREN.Share.VM_StringVal();
                    g.ItemVm = vm;
                }

                // The control converts the raw config value to its display form.
                di.Val = mi.Control.FromVal(c.Val);
                devc.MapAny.Add(g.ItemVm, di);
                vr.Items.Add(g);
                g.ItemVm.Label = g.ItemText;
                // Keeps the view model label in step with later changes of ItemText.
                g.PropertyChanged += (sender, e) => {
                    if (e.PropertyName == "ItemText") {
                        g.ItemVm.Label = g.ItemText;
                    }
                };
                g.ItemVm.Val = di.Val;
                // The default comes from DcDownload, so the view model holds both the project
                // value and the download value.
                g.ItemVm.ValDef = mi.Control.FromVal(cdef.Val);
            }
        }

        public override void Read(VM_DeviceConfig d, VM_Val_Group g) {
            if (g == null)
                return;
            this.devc = d;
            ReadItems(g);
        }

        /// <summary>
        /// Items are refreshed from Configs only when they are visible and readable, their view
        /// model is editable, and they have a mapped item with a config and a control. With no
        /// device connected and not in file mode, ValDef is reset to the same value. Subgroups are
        /// walked recursively after the items.
        /// </summary>
        private void ReadItems(VM_Val_Group c) {
            foreach (var item in c.Items) {
                if (item.Visibility == System.Windows.Visibility.Visible && item.IsReadable) {
                    if (item.ItemVm.IsEditable) {
                        if (devc.MapAny.ContainsKey(item.ItemVm)) {
                            var cit = (Dev_ItemMios)devc.MapAny[item.ItemVm];
                            if (null != cit.Config) {
                                if (null != cit.Control) {
                                    var cfg = Configs.Where(q => q.Key.Equals(cit.Config.Key)).Single() as SnmpUniConfig;
                                    item.ItemVm.Val = cit.Control.FromVal(cfg.Val);
                                    if (!IsConnected && !IsFile) {
                                        item.ItemVm.ValDef = item.ItemVm.Val;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            foreach (var gitem in c.Groups) {
                ReadItems(gitem);
            }
        }

        public override void Write(VM_DeviceConfig d, VM_Val_Group g) {
            if (g == null)
                return;
            this.devc = d;
            WriteItems(g);
        }

        /// <summary>
        /// In file mode every editable item is written; otherwise only items whose view model is
        /// editable and changed. When connected, ValDef takes the written value. When not connected
        /// and either outside file mode or with IsEnabledWriteDefault set, the view model's ValDef
        /// goes into DcDownload. In file mode without that flag, DcDownload is left alone.
        /// </summary>
        private void WriteItems(VM_Val_Group c) {
            foreach (var item in c.Items) {
                if (item.IsEditable) {
                    if (IsFile || (item.ItemVm.IsEditable && item.ItemVm.IsChanged)) {
                        if (devc.MapAny.ContainsKey(item.ItemVm)) {
                            var cit = (Dev_ItemMios)devc.MapAny[item.ItemVm];
                            if (null != cit.Config) {
                                if (null != cit.Control) {
                                    var cfgMem = (SnmpUniConfig)this.Configs.Where(q => q.Key.Equals(cit.Config.Key)).Single();
                                    cfgMem.Val = cit.Control.ToVal(item.ItemVm.Val);
                                    if (IsConnected) {
                                        item.ItemVm.ValDef = item.ItemVm.Val;
                                    } else if (!IsFile || IsEnabledWriteDefault) {
                                        var cfgMember2 = (SnmpUniConfig)this.ConfigsDef.Where(q => q.Key.Equals(cit.Config.Key)).Single();
                                        cfgMember2.Val = cit.Control.ToVal(item.ItemVm.ValDef);
                                    }
                                    // Kept for Save, which applies it to dm.Description.
                                    if (cfgMem.Key.Equals("device_desc")) {
                                        _newMiosDeviceName = cfgMem.Val;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            foreach (var gitem in c.Groups) {
                WriteItems(gitem);
            }
        }


        /// <summary>
        /// Builds the configuration from the resource for the product and version in d; an empty
        /// resource means none exists, and no file is written. Otherwise the same defaults go to
        /// both the project file and the download file, so a new device starts with the two
        /// matching.
        /// </summary>
        public static void CreateDefault(Cfg_DeviceMios d) {
            var Dc = new IXNEREN.Simuland4.Devices.DeviceConfigurator(new IXNEREN.Simuland4.Devices.DeviceSnmpMios(d.MiosProduct, d.MiosVersion));
            // preberu defaultni konfiguraci
            byte[] Res = IXNEREN.Devices.Resources.DeviceConfigHelper.GetConfig(d.MiosProduct, d.MiosVersion);
            if (Res.Length == 0) {//kdyz takova konfigurace vubec neexistuje -> ukoncim spekulaci
                return;
            }

            var cfg = DeviceConfigurator.GetSmlFromRes(Res);

            Dc.CopyFromSml(cfg);
            Dc.SaveCacheDefault();

            Dc.SaveDefaultConfigToFile(d.ConfigFilenameFull);
            Dc.SaveDefaultConfigToFile(d.ConfigDownloadFilenameFull);
        }

        /// <summary>
        /// Opens the device in file mode, finds the key named "device_desc" by Name, sets it to
        /// d.Description and saves. It returns false when no such key exists, and SingleOrDefault
        /// throws when there are several. With no device connected, Configs returns the keys of Dc,
        /// so the saved file gets the new description. The result of Save is not passed on.
        /// </summary>
        public static bool SetDescription(Cfg_DeviceMios d) {
            var mios = new Dev_ConfigMios(d, isFile: true, isNonProject: false);
            var cfgMem = (SnmpUniConfig)mios.Configs.OfType<SnmpUniConfig>().Where(w => w.Name.Equals("device_desc")).SingleOrDefault();
            if (null == cfgMem) {
                return false;
            }
            var valNew = d.Description;
            cfgMem.Val = valNew;
            mios.Save();
            return true;
        }
    }
}
