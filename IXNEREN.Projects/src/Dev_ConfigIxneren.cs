/*
 * Keeps a device model (`dm`) in step with two `DeviceConfigurator` instances and builds the
 * editable view-model tree for it. `er` holds the working configuration and `DcDownload` the
 * baseline; both come from the model's two config files, from a USB device object, or, after
 * `Connect` and `Download`, from a live device. `FillRoot` reflects over every config object's
 * properties and attributes to create groups, tables and typed value view models, and records each
 * view model against its (config, property) pair in `devc.MapAny`. `Read` and `Write` later walk
 * the same tree through that map, so `FillRoot` must run on a `VM_DeviceConfig` before either of
 * them. `Write` first reorders changed items whose configs declare write-order dependencies. The
 * save and load methods move caches between the configurators and the files, and keep the model's
 * description, address, protocol and modified flag current.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using System.IO;
using System.Net;

using IXNEREN.Share;
using IXNEREN.Translates;
using IXNEREN.Simuland4.Devices;
using System.ComponentModel;
using IXNEREN.Devices;
using IXNEREN.Devices.Resources;

using System.Diagnostics;
using System.Text.RegularExpressions;

namespace IXNEREN.Projects
{
    /// <summary>
    /// Every public constructor runs `Dev_ConfigIxneren_ctor`, so `dm` and the three mode flags are
    /// set and `CreateDc` has already built the configurators by the time any other member is used.
    /// </summary>
    public class Dev_ConfigIxneren : Dev_ConfigAny
    {

        /// <summary>
        /// Set only from the exact runtime type of the device model. When true, `Save` returns
        /// false, and `SaveDownload`, `SaveDef`, `Connect` and `Disconnect` return at once.
        /// `CreateDc` builds the configurators from the model's `Dev` object instead of from files.
        /// </summary>
        protected bool IsUsb;
        /// <summary>
        /// Starts from the constructor argument, becomes false after a completed `Connect` and true
        /// again in `Disconnect`. `WriteItems` writes every editable mapped item while it is true,
        /// changed or not. `ReadItems` also overwrites the defaults in USB mode only while it is
        /// false.
        /// </summary>
        protected bool IsFile;
        /// <summary>
        /// When true, `CreateDc` builds nothing. `Configs` then always answers from `er`, and
        /// `IsLoadedConfigCompatible` reports true without touching the files.
        /// </summary>
        private bool IsNonProject;

        /// <summary>
        /// Leaves every field at its default. `Dev_ConfigIxneren_ctor` is protected, so a derived
        /// type can run the same initialization after its own setup.
        /// </summary>
        protected Dev_ConfigIxneren()
        {
        }

        /// <summary>
        /// With `isFile` and `isNonProject` both false, a non-USB model gets both configurators
        /// loaded from its config file and its download file.
        /// </summary>
        public Dev_ConfigIxneren(Cfg_DeviceIxneren d) : this(d, false, false)
        {
        }

        public Dev_ConfigIxneren(Cfg_DeviceIxneren d, bool isFile, bool isNonProject)
        {
            // The initialization lives in a separate protected method, so the parameterless
            // constructor path of derived types can reach the same code.
            Dev_ConfigIxneren_ctor(d, isFile, isNonProject);
        }

        protected void Dev_ConfigIxneren_ctor(Cfg_DeviceIxneren d, bool isFile, bool isNonProject)
        {
            // The flags and `dm` are assigned before `CreateDc` because `CreateDc` branches on
            // `IsUsb`, `IsFile` and `IsNonProject` and reads product, version and file names from
            // `dm`. `Type.Equals` matches the exact type only, so a class derived from
            // `Cfg_DeviceIxnerenUsb` would not count as USB here.
            IsUsb = d.GetType().Equals(typeof(Cfg_DeviceIxnerenUsb));
            IsFile = isFile;
            IsNonProject = isNonProject;
            dm = d;
            CreateDc(d);
        }

        /// <summary>
        /// Working configurator. Edits, file saves and loads, and reads made while no device is
        /// attached all go through it. `Download` replaces it with a fresh instance filled from
        /// `dev3`.
        /// </summary>
        protected DeviceConfigurator er;
        //downloaded configuration
        protected DeviceConfigurator DcDownload;

        /// <summary>
        /// Looks one level down only, at the items of `vv`'s direct subgroups, which in `AddVr` are
        /// the table rows. It keeps the non-empty `Warning` texts of `VM_DoubleVal` items and drops
        /// duplicates. For example, three rows that all carry "Min: 0, Max: 10." produce that text
        /// once.
        /// </summary>
        private static IEnumerable<string> GetDistinctItemWarnings(VM_Val_Group vv)
        {
            return vv.Groups
            .SelectMany(group => group.Items)
            .Select(item => item.ItemVm).OfType<VM_DoubleVal>()
            .Select(doubleVal => doubleVal.Warning)
            .Where(warning => !string.IsNullOrEmpty(warning))
            .Distinct();
        }

        /// <summary>
        /// Set by `Connect` and by the USB device branch of `CreateDc`, and cleared by `Disconnect`
        /// and by the USB file branch. While it is non-null, `Configs` and `ReadItems` use its
        /// configs instead of `er`'s, and `IsConnected` is true.
        /// </summary>
        public DeviceIxneren dev3;

        /// <summary>
        /// Device model shared with the rest of the application. This class writes its description,
        /// address, protocol and modified flag back into it.
        /// </summary>
        protected Cfg_DeviceIxneren dm;

        public PortsList Ports { get { return er.Ports; } }
        public PortsList PortsDef { get { return DcDownload.Ports; } }
        /// <summary>
        /// Picks the config set that `WriteItems` writes into. In non-project mode it is always
        /// `er`. Otherwise, with a device attached, the `dev3` configs are used, so writes land
        /// directly on the device's config objects; without a device, `er` is used again.
        /// </summary>
        public override IEnumerable<IKey> Configs { get { return IsNonProject ? (IEnumerable<IKey>)er.Configs : dev3 != null ? (IEnumerable<IKey>)((Simuland4.Devices.Device)dev3).Configs : (IEnumerable<IKey>)er.Configs; } }
        /// <summary>
        /// Throws when `DcDownload` was never created, which happens in non-project mode and in USB
        /// file mode.
        /// </summary>
        public override IEnumerable<IKey> ConfigsDef { get { return DcDownload.Configs; } }

        /// <summary>
        /// Snapshots and writes the working cache to the model's config file, then copies the
        /// description, IP and protocol into `dm`. It then reloads `er` from the file it just wrote
        /// and recomputes the modified flag against the baseline. Any exception yields false,
        /// possibly after the file has already been written.
        /// </summary>
        public override bool Save()
        {
            if (IsUsb == true) return false;

            //if configuration file mode

            try
            {
                // As on every save and load path in this class, `SaveCacheDefault` runs before the
                // configurator's cache is written or replaced.
                er.SaveCacheDefault();
                er.SaveDefaultConfigToFile(dm.ConfigFilenameFull);
                RefreshDeviceInfo();

                // Clearing before `CopyFromCache` means `er` ends up holding exactly what the
                // saved file contains.
                er.ClearCopyFromCache();
                er.CopyFromCache(DeviceConfigurator.LoadFromFile(dm.ConfigFilenameFull));

                // The flag compares the reloaded working cache with the baseline cache, so a save
                // that matches the download leaves the model unmodified.
                dm.IsLocalConfigModified = IsConfigModified();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Pushes values from `er` into the model's stored settings, but leaves the model's
        /// connection settings (`IpConn`, `ProtocolConn`) as they were. `RefreshDeviceConnections`
        /// does the opposite.
        /// </summary>
        protected override void RefreshDeviceInfo()
        {
            // The description is assigned only when a basic config exists and its text differs,
            // which avoids needless writes to `dm`.
            if (er.Basic != null && !string.Equals(dm.Description, er.Basic.Description))
            {
                dm.Description = er.Basic.Description;
            }

            string temp = er.Ip?.Ip.ToString(); // Use null-conditional operator for safety
            if (!string.Equals(dm.IpString, temp))
            {
                // `IpConn` is captured as text before `Ip` is set and parsed back afterwards.
                // Whatever the `Ip` setter does, the connection address therefore ends up equal to
                // its previous value.
                string configDeviceIxnerenConnIpBefore = dm.IpConn.ToString();
                dm.Ip = IPAddress.Parse(temp);
                dm.IpConn = IPAddress.Parse(configDeviceIxnerenConnIpBefore);
            }

            // SNMP version mapping: `Ver2` becomes `Snmp2`, `Ver3` becomes `Snmp3`, and any other
            // version sets the enum's default value. `ProtocolConn` is saved before and restored
            // after, for the same reason as `IpConn` above.
            if (er.Snmp != null)
            {
                E_Protocol configDeviceIxnerenConnProtocolBefore = dm.ProtocolConn;
                switch (er.Snmp.Version)
                {
                    case Simuland4.Devices.SnmpConfigVersion.Ver2:
                        dm.Protocol = E_Protocol.Snmp2;
                        break;
                    case Simuland4.Devices.SnmpConfigVersion.Ver3:
                        dm.Protocol = E_Protocol.Snmp3;
                        break;
                    default:
                        dm.Protocol = default(E_Protocol);
                        break;
                }
                dm.ProtocolConn = configDeviceIxnerenConnProtocolBefore;
            }
        }

        /// <summary>
        /// Copies the working configuration's address and SNMP version into the model's connection
        /// fields, so that `Connect` reaches the device as configured. Each field is assigned only
        /// when it differs.
        /// </summary>
        public override void RefreshDeviceConnections()
        {
            string temp = er.Ip?.Ip.ToString(); // Use null-conditional operator for safety
            // `IpConn?.ToString()` turns a missing connection address into null, so a configured
            // address always counts as a difference.
            if (!string.Equals(dm.IpConn?.ToString(), temp))
            {
                dm.IpConn = IPAddress.Parse(temp);
            }

            // Without an SNMP config in `er`, the protocol fields are left alone.
            if (er.Snmp != null)
            {
                switch (er.Snmp.Version)
                {
                    case Simuland4.Devices.SnmpConfigVersion.Ver2:
                        if (dm.ProtocolConn != E_Protocol.Snmp2)
                        {
                            dm.ProtocolConn = E_Protocol.Snmp2;
                        }
                        break;
                    case Simuland4.Devices.SnmpConfigVersion.Ver3:
                        if (dm.ProtocolConn != E_Protocol.Snmp3)
                        {
                            dm.ProtocolConn = E_Protocol.Snmp3;
                        }
                        break;
                    default:
                        dm.Protocol = default(E_Protocol);
                        break;
                }
            }
        }

        /// <summary>
        /// True when the working default cache differs from the baseline default cache, whatever
        /// `ConfigCache.Equals` treats as a difference.
        /// </summary>
        public override bool IsConfigModified()
        {
            return !er.CacheDefault.Equals(DcDownload.CacheDefault);
        }

        /// <summary>
        /// Only sets the model's flag. Unlike `Save`, it does not compute the value.
        /// </summary>
        public override void IsLocalConfigModified(bool isModified)
        {
            dm.IsLocalConfigModified = isModified;
        }

        /// <summary>
        /// Exports to any file name and leaves `dm`, its flag and the baseline untouched.
        /// </summary>
        public override void SaveFile(string fname)
        {
            er.SaveCacheDefault();
            er.SaveDefaultConfigToFile(fname);
        }

        /// <summary>
        /// Exceptions from reading or applying the file propagate to the caller. `TryLoadFile`
        /// reports problems as returned errors instead.
        /// </summary>
        public override void LoadFile(string fname)
        {
            er.SaveCacheDefault();
            er.CopyFromCache(DeviceConfigurator.LoadFromFile(fname));
        }

        /// <summary>
        /// The returned errors come from `TryCopyFromCache`, while a failure to read the file
        /// itself still throws.
        /// </summary>
        public override BaseError[] TryLoadFile(string fname)
        {
            er.SaveCacheDefault();
            var cc = DeviceConfigurator.LoadFromFile(fname);
            return er.TryCopyFromCache(cc);
        }

        /// <summary>
        /// Applies a migrated cache to the working configurator.
        /// </summary>
        /// <param name="migratedCache">The migrated <see cref="ConfigCache"/>.</param>
        /// <returns>The errors reported while applying the cache.</returns>
        public BaseError[] TryLoadMigratedCache(ConfigCache migratedCache)
        {
            // The same default-cache step as `TryLoadFile`, but the cache comes from the caller
            // instead of from a file.
            er.SaveCacheDefault();
            return er.TryCopyFromCache(migratedCache);
        }

        /// <summary>
        /// Returns a separate copy of the configurator's current default cache.
        /// </summary>
        /// <returns>A new <see cref="ConfigCache"/> holding a copy of the current records.</returns>
        public ConfigCache GetLiveBaselineSnapshot()
        {
            // The default cache is refreshed first so the copy reflects the configurator's current
            // state and not an older snapshot.
            er.SaveCacheDefault();
            ConfigCache snapshot = new ConfigCache();
            snapshot.CopyFrom(er.CacheDefault);
            return snapshot;
        }

        /// <summary>
        /// True in USB device mode as well, because `CreateDc` assigns `dev3` there without any
        /// call to `Connect`.
        /// </summary>
        public bool IsConnected { get { return dev3 != null; } }

        /// <summary>
        /// Save configurations to files
        /// </summary>
        public override void SaveDownload()
        {
            if (IsUsb == true) return;

            //if configuration file mode

            er.SaveCacheDefault();
            // Both files are written from the same working configuration. After this,
            // `IsValidDownload` and a later `CreateDc` see the downloaded state as the baseline.
            er.SaveDefaultConfigToFile(dm.ConfigFilenameFull);
            er.SaveDefaultConfigToFile(dm.ConfigDownloadFilenameFull);
            dm.IsLocalConfigModified = false;
        }

        /// <summary>
        /// Persists the in-memory baseline, with any default values copied into it by `WriteItems`,
        /// to the download file only.
        /// </summary>
        public override void SaveDef()
        {
            //offline DC
            if (IsUsb == true) return;

            //if configuration file mode
            DcDownload.SaveCacheDefault();
            DcDownload.SaveDefaultConfigToFile(dm.ConfigDownloadFilenameFull);
        }

        /// <summary>
        /// Order matters here. The device object is created from the model's product, version and
        /// connection address, connected, checked for its SNMP version, and logged in with the
        /// credentials matching `ProtocolConn`. Only then is its identity compared with the model.
        /// USB models skip all of this because `CreateDc` already supplied their device.
        /// </summary>
        public override void Connect(bool fast)
        {
            if (IsUsb == true)
            {
                return;
            }

            // The connection address (`IpConn`), not the configured address (`Ip`), selects the
            // device, so `RefreshDeviceConnections` decides where this goes.
            dev3 = DeviceIxneren.GetIxnerenDevice(dm.IxnerenProduct, dm.IxnerenVersion, dm.IpConn.ToString());
            dev3.Connect();

            // Runs after `Connect` and before the protocol switch below, so login uses whatever
            // the check leaves in `dm`.
            CheckAndRepairSnmpVersion(dev3, dm);

            dev3.Con.sim4SkipPublic = true;
            dev3.Con.sim4FastTest = fast;

#pragma warning disable CS0618
            // Each branch copies the stored credentials into a fresh auth object and logs in with
            // its fields. A `ProtocolConn` value outside these three cases skips login altogether.
            switch (dm.ProtocolConn)
            {
                case Share.E_Protocol.Pgm:
                    Cfg_AuthPgm Pgm = new Cfg_AuthPgm();
                    Pgm.CopyFrom(dm.Authentification.PgmMaster);
                    dev3.Login(LoginLevelIxnerenDevice.Master, Pgm.Pwd);
                    break;
                case Share.E_Protocol.Snmp2:
                    Cfg_AuthSnmp2 Snmp2 = new Cfg_AuthSnmp2();
                    Snmp2.CopyFrom(dm.Authentification.Snmp2Write);
                    dev3.LoginSnmpV2c(Snmp2.Community);
                    break;
                case Share.E_Protocol.Snmp3:
                    Cfg_AuthSnmp3 snmp3 = new Cfg_AuthSnmp3();
                    snmp3.CopyFrom(dm.Authentification.Snmp3Master);
                    dev3.LoginSnmpV3(snmp3.User, snmp3.Auth, snmp3.AuthProtocol, snmp3.Priv, snmp3.PrivProtocol);
                    break;
            }
#pragma warning restore CS0618

            //done here instead of when connecting and logging in.
            CheckTypeFwSerial(dev3, dm);

            // Reached only after the identity check passes. If `CheckTypeFwSerial` throws, `dev3`
            // stays assigned and `IsFile` keeps its old value until `Disconnect` clears them.
            IsFile = false;
        }

        /// <summary>
        /// Compares the product type, serial number and firmware string of the connected device
        /// with the configured device. Throws typed <c>Exc_NotEquals_*</c> exceptions on any mismatch.
        /// </summary>
        public static void CheckTypeFwSerial(DeviceIxneren deviceIxneren, Cfg_DeviceIxneren configDeviceIxneren)
        {
            var st = configDeviceIxneren.IxnerenProduct;
            // When `Basic` is a `BasicIxnerenConfigRevision`, product, serial, firmware and major
            // version are read through that subtype's members. Otherwise they come from `Basic`
            // itself.
            var product = deviceIxneren.Basic is BasicIxnerenConfigRevision ? ((BasicIxnerenConfigRevision)deviceIxneren.Basic).Product : deviceIxneren.Basic.Product;

            var se = configDeviceIxneren.Serial;
            var serial = deviceIxneren.Basic is BasicIxnerenConfigRevision ? ((BasicIxnerenConfigRevision)deviceIxneren.Basic).Serial : deviceIxneren.Basic.Serial;

            var fwVersionString = configDeviceIxneren.FwVerDeviceString;
            // The firmware text compared is the revision string for revision-aware devices and
            // `Version.ToString()` for the rest. `fwMajorVersion` is only reported inside the
            // exception.
            var firmware = deviceIxneren.Basic is BasicIxnerenConfigRevision ? ((BasicIxnerenConfigRevision)deviceIxneren.Basic).Revision : deviceIxneren.Basic.Version.ToString();
            var fwMajorVersion = deviceIxneren.Basic is BasicIxnerenConfigRevision ? ((BasicIxnerenConfigRevision)deviceIxneren.Basic).Version : deviceIxneren.Basic.Version;

            // The checks run in the order product, serial, firmware, and the first mismatch
            // throws. Product uses `Object.Equals`; serial and firmware use ordinal,
            // case-sensitive string comparison, so "a1" and "A1" count as different.
            if (!Object.Equals(st, product))
            {
                throw new Exc_NotEquals_Product()
                { ValueExpected = st, ValueFound = product };
            }

            if (!string.Equals(se, serial))
            {
                throw new Exc_NotEquals_Serial()
                { ValueExpected = se, ValueFound = serial };
            }

            // For example, a configured firmware string of "2.1" against a device revision of
            // "2.0" throws `Exc_NotEquals_Firmware`, carrying both strings and the device's
            // version value.
            if (!string.Equals(fwVersionString, firmware))
            {
                throw new Exc_NotEquals_Firmware()
                { ValueExpected = fwVersionString, VersionFound = fwMajorVersion, ValueFound = firmware };
            }
        }


        /// <summary>
        /// Replaces `er` with a new configurator filled from the device attached by `Connect`.
        /// `DcDownload` is not touched, so the baseline stays whatever was loaded before until
        /// `SaveDownload` and a reload.
        /// </summary>
        public override void Download()
        {
            // The new configurator is built on a virtual device of the model's product and
            // version, so its config set follows the model and not whatever the live device would
            // create.
            er = new DeviceConfigurator(DeviceIxneren.GetVirtualDevice(dm.IxnerenProduct, dm.IxnerenVersion));
            // Progress events of this configurator are forwarded through
            // `OnDownloadProgressChanged`. The replaced instance's subscription is simply dropped
            // with it.
            er.DownloadProgressChanged += (s, e) => OnDownloadProgressChanged(s, e);

            er.CopyFromDevice(dev3);

            // Snapshotting right after the copy makes the downloaded values the working
            // configuration's default cache.
            er.SaveCacheDefault();
        }

        public override Connection Con
        {
            get
            {
                // Throws a `NullReferenceException` while no device is attached.
                return dev3.Con;
            }
        }

        /// <summary>
        /// The `finally` block resets the connection state even when `Logout` or `Disconnect`
        /// throws. The exception still reaches the caller.
        /// </summary>
        public override void Disconnect()
        {
            if (IsUsb == true) return;

            try
            {
                dev3?.Logout();
                dev3?.Disconnect();
            }
            finally
            {
                // After this, `Configs` and `ReadItems` fall back to `er`, and `WriteItems` writes
                // every editable item because `IsFile` is true.
                dev3 = null;
                IsFile = true;
            }
        }

        /// <summary>
        /// Creates both config files for a model from the built-in default configuration of its
        /// product and version, without needing an instance. When no resource bytes exist it
        /// returns without writing anything.
        /// </summary>
        public static void CreateDefault(Cfg_DeviceIxneren d)
        {
#pragma warning disable CS0618

            // A local configurator on a virtual device, independent of any instance's `er`.
            var er = new DeviceConfigurator(DeviceIxneren.GetVirtualDevice(d.IxnerenProduct, d.IxnerenVersion));

            //load default configuration from resources
            byte[] res_cfg = IXNEREN.Devices.Resources.DeviceConfigHelper.GetConfig(d.IxnerenProduct, d.IxnerenVersion);
            // An empty resource is the only case that skips file creation; every other failure
            // comes from the calls below.
            if (res_cfg.Length == 0)
            {
                return;
            }

            // Before the SML is applied, the names inside it are rewritten so they match the
            // current config and type names.
            SMLConfig sml = DeviceConfigurator.GetSmlFromRes(res_cfg);
            // rename legacy cache and type names
            foreach (SMLCache cc in sml.Caches)
            {
                // A cache whose name starts with the old port prefix gets that prefix replaced;
                // the bracketed index after it stays unchanged.
                if (cc.Name.StartsWith("PortPoe2384V24Config["))
                {
                    cc.Name = cc.Name.Replace("PortPoe2384V24Config[", "PortPoePlus2384V24Config[");
                }
                foreach (SMLItem iitem in cc.Items)
                {
                    // `Replace` substitutes every occurrence of the old namespace text in the type
                    // name, not just the leading one. A value is rewritten only when it belongs to
                    // an item whose type matched, and only if the value itself starts with the
                    // bracketed old prefix.
                    if (iitem.Type.StartsWith("Simuland"))
                    {
                        iitem.Type = iitem.Type.Replace("Simuland", "IXNEREN.Simuland4");
                        if (iitem.Value.StartsWith("[Simuland"))
                        {
                            iitem.Value = iitem.Value.Replace("[Simuland", "[IXNEREN.Simuland4");
                        }
                    }
                }
            }

            er.CopyFromSml(sml);
            // Versions from 57 upward get the extra `FixCopyFromSml` pass after the copy; lower
            // versions use the copied data as is.
            if (d.IxnerenVersion >= 57)
            {
                er.FixCopyFromSml();
            }

            er.SaveCacheDefault();
            // Writing the same content to both files makes the fresh model start unmodified,
            // because the working and baseline caches load equal.
            er.SaveDefaultConfigToFile(d.ConfigFilenameFull);
            er.SaveDefaultConfigToFile(d.ConfigDownloadFilenameFull);
#pragma warning restore CS0618
        }


        /// <summary>
        /// Builds the configurators for the current mode. The non-USB branch reads only `dm`, so
        /// the `d` argument matters only in the USB branches. Product and version also come from
        /// `dm`, which the constructor set to `d`.
        /// </summary>
        public virtual void CreateDc(Cfg_DeviceIxneren d)
        {
            // In non-project mode, `er` and `DcDownload` stay unset here; `Configs` relies on `er`
            // being provided some other way.
            if (IsNonProject) return;

            if (IsUsb)
            {
                // USB file mode: the working configurator is a virtual device copy of `d.Dev`. No
                // baseline is created and no default cache is saved, and `dev3` is cleared so
                // reads and writes use `er`.
                if (IsFile)
                {//NowUsb NowFile

                    er = new DeviceConfigurator(DeviceIxneren.GetVirtualDevice(dm.IxnerenProduct, dm.IxnerenVersion));
                    er.CopyFromDevice(d.Dev);
                    dev3 = null;
                }
                else
                {//NowUsb NowDevice
                    // USB device mode: both configurators wrap `d.Dev` itself (the `true`
                    // argument) and are each copied and snapshotted. This gives the working and
                    // baseline caches the same starting content.
                    er = new DeviceConfigurator(d.Dev, true);
                    er.CopyFromDevice(d.Dev);
                    er.SaveCacheDefault();

                    DcDownload = new DeviceConfigurator(d.Dev, true);
                    DcDownload.CopyFromDevice(d.Dev);
                    DcDownload.SaveCacheDefault();
                    dev3 = d.Dev;
                }
            }
            else
            {
                // Both instances are built on virtual devices of the same product and version, one
                // filled from the config file and one from the download file. A missing or
                // unreadable file throws out of the constructor.
                er = new DeviceConfigurator(DeviceIxneren.GetVirtualDevice(dm.IxnerenProduct, dm.IxnerenVersion));
                er.CopyFromCache(DeviceConfigurator.LoadFromFile(dm.ConfigFilenameFull));
                er.SaveCacheDefault();

                DcDownload = new DeviceConfigurator(DeviceIxneren.GetVirtualDevice(dm.IxnerenProduct, dm.IxnerenVersion));
                DcDownload.CopyFromCache(DeviceConfigurator.LoadFromFile(dm.ConfigDownloadFilenameFull));
                DcDownload.SaveCacheDefault();
            }
        }

        /// <summary>
        /// Any failure, such as a missing download file or a parse error, makes this return false
        /// instead of throwing.
        /// </summary>
        public override bool IsValidDownload()
        {
            bool isValid = false;
            try
            {
                // Compares the on-disk download file with the working configurator, not with
                // `DcDownload`.
                ConfigCache downCache = DeviceConfigurator.LoadFromFile(dm.ConfigDownloadFilenameFull);
                isValid = er.IsValidCache(downCache);
            }
            catch { }
            return isValid;
        }

        public override bool IsLoadedConfigCompatible()
        {
            // USB and non-project models are not backed by files here, so they always count as
            // compatible.
            if (IsUsb || IsNonProject)
                return true;

            // Also true while either configurator is missing, so this check never fails before
            // `CreateDc` has completed.
            if (er == null || DcDownload == null)
                return true;

            ConfigSchemaCompatibility compatibilityResult = null;

            // Both files are read again from disk and compared with the config sets in memory.
            // Only an exact schema match passes, and read errors from `LoadFromFile` propagate.
            compatibilityResult = ConfigSchemaCompatibility.Compare(DeviceConfigurator.LoadFromFile(dm.ConfigFilenameFull), er.Configs);
            if (!compatibilityResult.IsExactMatch)
            {
                return false;
            }

            compatibilityResult = ConfigSchemaCompatibility.Compare(DeviceConfigurator.LoadFromFile(dm.ConfigDownloadFilenameFull), DcDownload.Configs);
            if (!compatibilityResult.IsExactMatch)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Port names and remapping come from the working configurator; `AddDefCfg` falls back to
        /// them for port selection boxes.
        /// </summary>
        public string[] PortNames { get { return er.PortNames; } }
        private int[] PortRemap { get { return er.PortRemap; } }

        /// <summary>
        /// Rebuilds the whole view-model tree of `d` from `er`'s configs. In order, it: clears the
        /// map; drops status configs; fills groups from the fixed config tree; discards security
        /// configs; collects hidden configs into a collapsed group; puts the rest under an
        /// unassigned group by type; then wires conditional enabling and the power-limit bindings
        /// and restores the selected tab.
        /// </summary>
        public override void FillRoot(VM_DeviceConfig d)
        {
            // Stored in a field because `AddDefCfg`, `AddTabRowLabel`, `Read` and `Write` all look
            // view models up in `devc.MapAny`.
            devc = d; //vm DeviceConfig

            // The map is rebuilt from scratch, so entries from the previously shown device never
            // mix with the new ones.
            devc.MapAny.Clear();

            //save selected group tab information in order to stop it resetting when switching between devices
            prev_selected_group = d.SelectedGroup;
            // The selection is cleared before the groups are replaced, so the view never points at
            // a group that is about to be removed.
            d.SelectedGroup = null;

            List<IKey> bcs = new List<IKey>();
            // A separate list is used because every later step removes the configs it places.
            // `er.Configs` itself is left intact.
            bcs.AddRange(er.Configs);

            //remove status configurations
            var aa = bcs.OfType<IXNEREN.Simuland4.Devices.BaseStatus>().ToArray();
            // Status configs are removed first, so they never appear in any group, including the
            // hidden and unassigned ones.
            foreach (var a in aa)
            {
                bcs.Remove(a);
            }

            VM_Val_Group v = devc.MyRoot;
            v.Groups.Clear();
            v.Permissions = Permissions;
            // Each group and item created in this class gets the same `ShowKeys` binding to this
            // object, along with its `Permissions`.
            BindingOperations.SetBinding(v, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });

            // The fixed tree consumes every config whose type it names. Whatever is still in `bcs`
            // afterwards goes through the catch-all steps below.
            AddCfgTreeItems(v, bcs, IXNEREN.Simuland4.Devices.Resources.CfgTree.Tree);

            //remove credentials
            var tt = GetListAndRemove(bcs, typeof(IXNEREN.Simuland4.Devices.SecurityBaseConfig));

            //hide values which do not have editable properties - or should not be displayed
            var cc = GetListAndRemove(bcs, typeof(IXNEREN.Simuland4.Devices.ValueDoNotDisplayAttribute));
            // Passing the attribute type makes `GetListAndRemove` select configs whose class
            // carries `ValueDoNotDisplayAttribute` instead of matching by type.
            if (cc.Length > 0)
            {
                // The hidden group is still built and mapped, so its values take part in `Read`
                // and `Write` without being visible. `AddVr` still places a single hidden config,
                // but skips a set of several that are all hidden.
                VM_Val_Group v2 = new VM_Val_Group();
                v2.Visibility = Visibility.Collapsed;
                BindingOperations.SetBinding(v2, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });
                v2.Permissions = Permissions;
                v2.GroupText = "hidden";

                v.Groups.Add(v2);

                AddVr(v2, cc);
            }

            // Configs left over after the tree and the hidden pass are shown under the unassigned
            // text.
            if (bcs.Count > 0)
            {
                VM_Val_Group v2 = new VM_Val_Group();
                BindingOperations.SetBinding(v2, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });
                v2.Permissions = Permissions;
                v2.GroupText = TM_Text.Unassigned;

                v.Groups.Add(v2);

                // Each pass takes the first remaining config and removes everything assignable to
                // its runtime type. For example, [A1, B1, A2] yields a table of A1 and A2, then a
                // single B1. If B derived from A and A came first, B1 would land in A's group.
                while (bcs.Count() > 0)
                {
                    IKey x = bcs[0];
                    var cv = GetListAndRemove(bcs, x.GetType());
                    AddVr(v2, cv);
                }
            }

            try
            {
                // Failures while wiring conditional enabling are swallowed, so the tree is still
                // shown; only an attached debugger stops here.
                EventSettingsOfDynamicDisabling(devc.MapAny);
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }

            try
            {
                // The previous tab is matched by `Key`. When no new group has that key,
                // `FirstOrDefault` leaves nothing selected; only an exception falls back to the
                // first group.
                if (prev_selected_group != null)
                {
                    // reapply previously selected tab
                    d.SelectedGroup = v.Groups.FirstOrDefault(x => string.Equals(x.Key, prev_selected_group.Key));
                }
            }
            catch (Exception)
            {
                // If an error occurred show root tab
                d.SelectedGroup = v.Groups.FirstOrDefault();
            }

            // Runs last because it searches `devc.MapAny`, which is complete only after all groups
            // have been built.
            SetDynamicValidation(devc);
        }

        /// <summary>
        /// Binds the PoE power limit configuration of a device config view model to the PoE power tool,
        /// so that the total limit and the actual per-port limits are shown.
        /// </summary>
        /// <param name="vm_devc">The view model for the displayed device config</param>
        private void SetDynamicValidation(VM_DeviceConfig vm_devc)
        {
            try
            {
                // Takes the first mapped item whose config is a `PoePowerBaseConfig`. Its config
                // owns the tool that receives all the bindings.
                Dev_ItemIxneren item = vm_devc.MapAny.Select(x => x.Value).OfType<Dev_ItemIxneren>().FirstOrDefault(x => x.Config != null && typeof(PoePowerBaseConfig).IsAssignableFrom(x.Config.GetType()));
                if (item != null)
                {
                    PoePowerBaseConfig poePowerBaseConfig = item.Config as PoePowerBaseConfig;

                    // Collects the view models of every `PoePowerLimit` property on port configs,
                    // in the map's enumeration order.
                    IEnumerable<VM_BaseVal> aa = vm_devc.MapAny
                        .Where(x => { return typeof(IPoePowerPortBaseConfig).IsAssignableFrom((x.Value as Dev_ItemIxneren).Config.GetType()) && (x.Value as Dev_ItemIxneren).PropInfo.Name == "PoePowerLimit"; })
                        .Select(x => x.Key);

                    // The tool's total-limit property is bound to the `PoeTotalPowerLimit`
                    // property of the power config itself.
                    poePowerBaseConfig.VM_PoePowerConfigTool.SetBinding(poePowerBaseConfig, "PoeTotalPowerLimit", VM_PoePowerConfigTool.PoeTotalPowerLimitProperty);

                    // The i-th collected port view model is bound to the i-th entry of
                    // `PoePortActualPowerLimitProperty`, so the map's order determines which port
                    // feeds which tool slot.
                    for (int i = 0; i < aa.Count(); i++)
                    {
                        poePowerBaseConfig.VM_PoePowerConfigTool.SetBinding(aa.ElementAt(i), nameof(VM_DoubleVal.Val), VM_PoePowerConfigTool.PoePortActualPowerLimitProperty[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Debugger.IsAttached)
                    throw ex;
            }
        }

        /// <summary>
        /// Links controlling and controlled view models for every mapped property that carries
        /// `ConditionalPropertyEnablementAttribute`. The controlling view model must belong to the
        /// same config instance and to the property named by the attribute. For example, property B
        /// with an attribute naming "A" is enabled or disabled by the A value of the same config.
        /// </summary>
        private void EventSettingsOfDynamicDisabling(IEnumerable<KeyValuePair<VM_BaseVal, object>> mapAny)
        {
            foreach (KeyValuePair<VM_BaseVal, object> item in mapAny)
            {
                object value = item.Value;
                Dev_ItemIxneren dit = value as Dev_ItemIxneren;
                // Entries whose value is not a `Dev_ItemIxneren` or has no config, such as button
                // or label entries, have nothing to link.
                if (dit != null && dit.Config != null)
                {
                    // One property may carry several attributes; each one registers its own
                    // handler with its own logic.
                    foreach (ConditionalPropertyEnablementAttribute conditionalPropEnable in dit.PropInfo.GetCustomAttributes(typeof(ConditionalPropertyEnablementAttribute), false).Cast<ConditionalPropertyEnablementAttribute>())
                    {
                        foreach (var controlItem in mapAny.Where(x =>
                        {
                            Dev_ItemIxneren x_item = x.Value as Dev_ItemIxneren;
                            return x_item != null && Equals(x_item.Config, dit.Config)
                                && x_item.PropInfo != null && string.Equals(x_item.PropInfo.Name, conditionalPropEnable.PropertyName);
                        }))
                        {
                            // The controlled item records each control, so the AND/OR checks can
                            // later evaluate all controls together.
                            item.Key.SetControlProp(controlItem.Key);
                            ConditionalPropertyEnablement_RegisterHandler(controlItem.Key, item.Key, conditionalPropEnable);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the ValueReadOnlyAttribute is applied on a property stating a valuename, and the referenced value is applied on
        /// a property having the ConditionalPropertyEnablementAttribute, and the proptery having the ConditionalPropertyEnablementAttribute
        /// is false the referenced value will be marked as readonly and vice versa
        /// </summary>
        private void ConditionalPropertyEnablement_RegisterHandler(VM_BaseVal controlItem, VM_BaseVal controlledItem, ConditionalPropertyEnablementAttribute attr)
        {
            // Only changes to `Val` trigger a re-evaluation. `None` or an unknown logic throws,
            // here on the control's property-change path.
            void controlItem_PropertyChanged(object sender, PropertyChangedEventArgs args)
            {
                if (args.PropertyName == nameof(VM_BaseVal.Val))
                {
                    switch (attr.ReevaluationLogic)
                    {
                        case ConditionalProperty_ReevaluationLogic.AND:
                            ReevaluationLogic_DisableOnlyIfAllControlsDontsMatch();
                            break;
                        case ConditionalProperty_ReevaluationLogic.OR:
                            ReevaluationLogic_DisableIfAnyControlMatches();
                            break;

                        case ConditionalProperty_ReevaluationLogic.None:
                        default:
                            throw new NotImplementedException();
                    }
                }
            }
            // AND logic: the item stays enabled only while every registered control matches the
            // condition; one mismatch disables it.
            void ReevaluationLogic_DisableOnlyIfAllControlsDontsMatch()
            {
                if (controlledItem.ControlProps.All(controlProp => ConditionalProperty_MatchedControlValue(controlProp, attr)))
                {
                    controlledItem.IsDisabledByAnotherControl = false;
                }
                else
                {
                    controlledItem.IsDisabledByAnotherControl = true;
                }
            }
            // OR logic: a single matching control keeps the item enabled; it is disabled only when
            // none match.
            void ReevaluationLogic_DisableIfAnyControlMatches()
            {
                if (controlledItem.ControlProps.Any(controlProp => ConditionalProperty_MatchedControlValue(controlProp, attr)))
                {
                    controlledItem.IsDisabledByAnotherControl = false;
                }
                else
                {
                    controlledItem.IsDisabledByAnotherControl = true;
                }
            }
            // The state is evaluated once right away, so the initial enabled state is correct
            // before any value changes, and then kept current by the handler. Each evaluation
            // checks all controls registered so far against the attribute captured here.
            if (controlItem != null && controlledItem != null)
            {
                switch (attr.ReevaluationLogic)
                {
                    case ConditionalProperty_ReevaluationLogic.AND:
                        ReevaluationLogic_DisableOnlyIfAllControlsDontsMatch();
                        break;
                    case ConditionalProperty_ReevaluationLogic.OR:
                        ReevaluationLogic_DisableIfAnyControlMatches();
                        break;
                    
                    case ConditionalProperty_ReevaluationLogic.None:
                    default:
                        throw new NotImplementedException();
                }
                controlItem.PropertyChanged += controlItem_PropertyChanged;
            }
        }

        /// <summary>
        /// Decides whether one control's current value satisfies the attribute. Enum and bool
        /// controls are supported; any other view model type throws instead of yielding a result.
        /// </summary>
        private bool ConditionalProperty_MatchedControlValue(VM_BaseVal controlItem, ConditionalPropertyEnablementAttribute attr)
        {
            // Enum controls match when their value equals any of the attribute's values. For
            // example, attribute values {Off, Auto} with a control at Auto give true, or false
            // when `InvertConditionResult` is set.
            if (controlItem is VM_EnumVal control_enumVal)
            {
                bool conditionResult = false;
                conditionResult = attr.GetValuesAs<Enum>().Any(enum_ControlVal =>
                {
                    if (enum_ControlVal.Equals(control_enumVal.ValEnum))
                    {
                        return true;
                    }
                    return false;
                });
                return attr.InvertConditionResult ? !conditionResult : conditionResult;
            }

            if (controlItem is VM_BoolVal control_boolVal)
            {
                bool conditionResult = false;
                // Bool controls compare against the attribute's single value. For example,
                // expected true with the control at false gives false, or true when inverted.
                conditionResult = (attr.GetSingeValueAs<bool>()) == control_boolVal.ValBool;
                return attr.InvertConditionResult ? !conditionResult : conditionResult;
            }

            // better throw not implemented exc than returning an arbitrary result
            throw new NotImplementedException($"prop: {controlItem.GetType()} has no evaluation method for conditional property.");
        }

        /// <summary>
        /// Walks the fixed config tree recursively. Leaves add the configs of the named type, and
        /// branches add a subgroup only when something was placed below them. All placed configs
        /// are removed from `bcs`.
        /// </summary>
        private void AddCfgTreeItems(VM_Val_Group v, List<IKey> bcs, List<CfgTreeItem> items)
        {
            foreach (var item in items)
            {
                if (item.Group.Count == 0)
                {
                    // The type is resolved from the fixed namespace and assembly in the string
                    // plus the item key. An unknown key yields null, which `GetListAndRemove`
                    // turns into an empty list, so the leaf adds nothing.
                    var type = Type.GetType("IXNEREN.Simuland4.Devices." + item.Key + ", DevicesIxneren");
                    var byt_cfgs = GetListAndRemove(bcs, type);

                    AddVr(v, byt_cfgs);
                }
                else
                {
                    VM_Val_Group vv2 = new VM_Val_Group();
                    BindingOperations.SetBinding(vv2, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });
                    vv2.Permissions = Permissions;
                    // The label comes from the resource strings, then from the translation table,
                    // then from the key itself.
                    vv2.GroupText = TM_Text.ResourceManager.GetString(item.Key) ?? Translate.GetConfigString(item.Key) ?? item.Key;
                    vv2.Key = item.Key;

                    AddCfgTreeItems(vv2, bcs, item.Group);

                    // Empty branches are dropped. A branch counts as non-empty only through
                    // subgroups, because `AddVr` and the recursion add groups and not plain items.
                    if (vv2.Groups.Count > 0)
                    {
                        v.Groups.Add(vv2);

                        var type = Type.GetType("IXNEREN.Simuland4.Devices." + item.Key + ", DevicesIxneren");
                        var cc = GetListAndRemove(bcs, type);
                        // A config whose type shares the branch's key has its properties placed
                        // directly on the branch group, but only if exactly one such config
                        // remains after the children took theirs.
                        if (cc.Length == 1)
                        {
                            AddDefCfg(vv2, cc[0]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the configs matching `t` and removes them from `bcs`, so each config ends up in
        /// at most one place in the tree. A null type returns an empty array and removes nothing.
        /// </summary>
        private IKey[] GetListAndRemove(List<IKey> bcs, Type t)
        {
            if (t == null)
            {
                return new IKey[] { };
            }

            // For this attribute type, the selection goes by the class attribute (checked without
            // inheritance) rather than by type assignability.
            if (typeof(ValueDoNotDisplayAttribute).IsAssignableFrom(t))
            {
                var dont_display = bcs.Where(w => (w.GetType().GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), false).Length != 0)).ToArray();
                foreach (var c in dont_display)
                {
                    bcs.Remove(c);
                }
                return dont_display;
            }

            // Assignability also picks up subclasses; for example, a base config type takes every
            // derived config still in the list.
            var nonLabel = bcs.Where(w => t.IsAssignableFrom(w.GetType())).ToArray();

            foreach (var c in nonLabel)
            {
                bcs.Remove(c);
            }

            return nonLabel;
        }

        /// <summary>
        /// Places a set of configs of one kind into `v`. None gives nothing; one that is not an
        /// `IForceTable` gives a plain property group; several give a table group with one row
        /// group per displayable config, plus an optional warning and read-only labels for dynamic
        /// warning values.
        /// </summary>
        private void AddVr(VM_Val_Group v, IKey[] cc)
        {
            // Zero configs add nothing, so callers can pass empty lookups without checking.
            if (cc.Length == 0) return;

            VM_Val_Group vv2;

            if (cc.Length == 1 && !(cc[0] is IForceTable))
            {
                vv2 = new VM_Val_Group();
                BindingOperations.SetBinding(vv2, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });
                vv2.Permissions = Permissions;
                vv2.GroupText = CfgTranslate.Config(cc[0]);
                vv2.Key = cc[0].Key;

                AddDefCfg(vv2, cc[0]);
                v.Groups.Add(vv2);
                return;
            }

            //if everything is doNotDisplay
            if (cc.All(x => x.GetType().GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), true).Length != 0))
            {
                // Reached only for two or more configs, or a single `IForceTable`, whose classes
                // all carry `ValueDoNotDisplayAttribute` (inherited attributes included); none of
                // them is added.
                return;
            }

            vv2 = new VM_Val_Group();
            BindingOperations.SetBinding(vv2, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });
            vv2.Permissions = Permissions;
            vv2.GroupText = CfgTranslate.ConfigGroup(cc);
            vv2.Key = cc[0].Key;
            // The table is added as the first item of the group before any rows exist; the rows
            // and columns are filled below.
            VM_TableConfig ctb = AddTab(vv2);

            // Counts only displayed configs, so numbered labels skip hidden ones.
            int currentIteration = 0;

            foreach (var c in cc)
            {
                C_Label label;
                VM_Val_Group vv2Row = new VM_Val_Group();
                BindingOperations.SetBinding(vv2Row, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });
                vv2Row.Permissions = Permissions;
                vv2Row.Key = c.Key;

                var names = c.GetType().GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), true);
                // Configs whose class is marked `ValueDoNotDisplayAttribute` get no row, no items
                // and no map entries.
                if (names.Length == 0)
                {
                    currentIteration++;

                    var groupText = c.Key;
                    // Row labels: port configs use their port name; IP-watch configs are numbered,
                    // with the port name in parentheses when set. For example, the second
                    // displayed one with port "p2" becomes "<name> 2 (p2)". All others use the
                    // user label.
                    if (c is IPortConfig)
                    {
                        groupText = ((IPortConfig)c).PortName;
                    }
                    else if (c is IpWatchBaseConfig)
                    {
                        var itemAsIpWatchConfig = (IpWatchBaseConfig)c;
                        if (itemAsIpWatchConfig.PortName != null && itemAsIpWatchConfig.PortName.Length > 0)
                            groupText = $"{CfgTranslate.Config(c)} {currentIteration} ({itemAsIpWatchConfig.PortName})";
                        else
                            groupText = $"{CfgTranslate.Config(c)} {currentIteration}";
                    }
                    else
                    {
                        // The user label is subscribed so that renaming it later updates the row
                        // group's text as well.
                        label = C_Label.GetLabel(dm.Labels, c);
                        label.PropertyChanged += (sender, e) =>
                        {
                            if (e.PropertyName == nameof(label.Text))
                            {
                                vv2Row.GroupText = label.Text;
                            }
                        };
                        groupText = label.Text;
                        vv2Row.GroupUserLabel = label;
                    }
                    vv2Row.GroupText = groupText;
                    vv2Row.Tag = c;

                    AddDefCfg(vv2Row, c);
                    vv2.Groups.Add(vv2Row);

                    // `AddDefCfg` has to fill the row's items first, because `AddTabRow` builds
                    // the table cells from `vv2Row.Items`.
                    AddTabRow(ctb, vv2Row, c);
                }
            }

            //if this Type of Config needs to be showen with a custom warning
            //get this warning from the translation strings

            var units = cc[0].GetType().GetCustomAttributes(typeof(TextWarningTranslateKeyAttribute), true);
            // Only the first config's type is checked for a table warning. A failure in
            // translation or collection leaves the warning empty.
            if (units.Length == 1)
            {
                try
                {
                    string translatedWarning = Translate.GetTranslatedWarning((units[0] as TextWarningTranslateKeyAttribute).WarningTranslateKey);
                    IEnumerable<string> distinctItemWarnings = GetDistinctItemWarnings(vv2);
                    // Without translated text, the warning is the distinct item warnings joined by
                    // newlines. With text "T" and item warnings w1 and w2, it becomes "T -
                    // w1\nw2".
                    ctb.Warning = string.IsNullOrEmpty(translatedWarning) ? string.Join("\n", distinctItemWarnings) : $"{translatedWarning} - {string.Join("\n", distinctItemWarnings)}";
                }
                catch (Exception) { ctb.Warning = string.Empty; }
            }

            // The table group is attached only after its rows and warning are complete.
            v.Groups.Add(vv2);

            //show values of properties with dynamic warnings as read-only labels
            try
            {
                // Collects the current value of every property with a dynamic warning key, across
                // all configs of the set. A property whose getter throws is left out.
                Dictionary<Dev_ItemIxneren, object> mapAny2 = new Dictionary<Dev_ItemIxneren, object>();

                foreach (var c in cc)
                {
                    var b = c.GetType().GetProperties().Where(p => p.GetCustomAttributes(typeof(DynamicTextWarningTranslateKeyAttribute), true).Length != 0);
                    foreach (var prop in b)
                    {
                        Dev_ItemIxneren dx = new Dev_ItemIxneren() { Config = c, PropInfo = prop };
                        try
                        {
                            mapAny2.Add(dx, prop.GetValue(c, null));
                        }
                        catch (Exception) { }
                    }
                }

                // The comparer treats entries as equal when property name and value match,
                // ignoring which config they came from. A value shared by all rows therefore
                // appears once, while differing values each get their own label.
                var mapAny2Distinct = mapAny2
                    .Distinct(new DynamicTextWarningEqualityComparer());
                // Ordered properties come first by their `Order` value, followed by the unordered
                // ones; `Union` also removes any repeats.
                var orderedItems = mapAny2Distinct
                    .Where(p => p.Key.PropInfo.GetCustomAttributes(typeof(OrderAttribute), true).Length != 0)
                    .OrderBy(p => ((OrderAttribute)p.Key.PropInfo.GetCustomAttributes(typeof(OrderAttribute), true)[0]).Order);
                var nonOrderedItems = mapAny2Distinct
                    .Where(p => p.Key.PropInfo.GetCustomAttributes(typeof(OrderAttribute), true).Length == 0);

                foreach (var r in orderedItems.Union(nonOrderedItems))
                {
                    var x = new VM_Val_Item();
                    x.Permissions = Permissions;
                    BindingOperations.SetBinding(x, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });

                    // Names and keys come from the first config's type, so labels read the same
                    // for every row.
                    string name = CfgTranslate.ConfigProperty(cc[0], r.Key.PropInfo.Name);
                    x.ItemText = name;
                    x.Key = cc[0].GetType().Name + "_" + r.Key.PropInfo.Name;
                    name = x.ItemText;

                    x.ItemVm = new VM_LabelVal() { Label = name, Val = r.Value, ValDef = r.Value };
                    vv2.Items.Add(x);

                    x.PropertyChanged += x.ItemVm.ItemTextPropertyChanged;

                    // These label items are read-only, but they are still mapped so `Read` can
                    // refresh them from the config that supplied the value.
                    x.IsEditable = false;
                    devc.MapAny.Add(x.ItemVm, r.Key);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Wraps a new `VM_TableConfig` as the view model of an item added to `g`, and returns the
        /// table so the caller can add rows and columns to it.
        /// </summary>
        protected VM_TableConfig AddTab(VM_Val_Group g)
        {
            VM_TableConfig t = new VM_TableConfig();

            VM_Val_Item it = new VM_Val_Item();
            it.Permissions = Permissions;
            var bind = BindingOperations.SetBinding(it, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });
            it.ItemVm = t;

            g.Items.Add(it);

            return t;
        }

        /// <summary>
        /// Adds one row named after the row group and places each of that group's items as a cell.
        /// It does nothing when there is no table.
        /// </summary>
        protected void AddTabRow(VM_TableConfig t, VM_Val_Group vv2, IKey c)
        {
            if (t == null) return;

            C_ValTab_Row r = new C_ValTab_Row();
            r.RowName = vv2.GroupText;
            t.Rows.Add(r);

            // Padding comes first, so the row has a cell for every existing column before
            // `AddTabColumn` places the item at its column index.
            foreach (VM_Val_Item vv3 in vv2.Items)
            {
                AddMissingCell(r, t, vv3);
                AddTabColumn(t, r, vv3, c);
            }
        }

        //first creation of columns in Table.Columns
        //items that did not appear on the table before
        protected void AddMissingCell(C_ValTab_Row r, VM_TableConfig t, VM_Val_Item gi)
        {
            // Pads the row with unavailable cells up to the current column count. For example, a
            // row with 2 cells in a 5-column table gets 3 more, all with `IsAvailable` false.
            for (int i = r.Cells.Count; i < t.Columns.Count; i++)
            {
                C_ValTab_Cell element = new C_ValTab_Cell();
                element.IsAvailable = false;
                r.Cells.Add(element);
            }
        }

        /// <summary>
        /// Places one item in the table. MIOS tables keep only slot view models, in two columns.
        /// Value types take a column matched by label, or by label and enum type. Event values take
        /// two input/output columns. Anything else stays out of the table.
        /// </summary>
        protected void AddTabColumn(VM_TableConfig t, C_ValTab_Row r, VM_Val_Item gi, IKey c)
        {
            if (c != null)
            {
                if (c is IXNEREN.Simuland4.Devices.MiosActionTableConfig ||
                    c is IXNEREN.Simuland4.Devices.MiosEventTableConfig)
                {
                    // In MIOS event/action tables, every item other than the slot view model is
                    // left out of the table.
                    if (!(gi.ItemVm is VM_MiosSlotVal))
                    {
                        return;
                    }
                    else
                    {
                        var slot = (VM_MiosSlotVal)gi.ItemVm;
                        AddTabRowLabel(r, gi);

                        // The first slot creates the two columns and names them; later rows reuse
                        // columns 0 and 1. `IsMiosSlotRow` is set once, when the columns are
                        // created.
                        if (t.Columns.Count() >= 2)
                        {
                            AddTabColumn2(t, r, gi, t.Columns[0], c);
                            AddTabColumn2(t, r, gi, t.Columns[1], c);
                        }
                        else
                        {
                            AddTabColumn2(t, r, gi, null, c);
                            AddTabColumn2(t, r, gi, null, c);

                            t.Columns[0].ColName = "MIOS";
                            t.Columns[1].ColName = "ROW";

                            t.IsMiosSlotRow = true;
                        }
                        return;
                    }
                }
            }


            // Plain value types share columns by label; a string item that accepts return also
            // makes the table's text boxes resizable.
            if (gi.ItemVm is IXNEREN.Share.VM_BoolVal || gi.ItemVm is VM_IntVal || gi.ItemVm is IXNEREN.Share.VM_DoubleVal ||
                gi.ItemVm is IXNEREN.Simuland4.Devices.VM_EnumVal || gi.ItemVm is IXNEREN.Simuland4.Devices.VM_ComboBoxVal ||
                gi.ItemVm is VM_StringVal)
            {
                if (gi.ItemVm is VM_StringVal)
                {
                    if ((gi.ItemVm as VM_StringVal).AllowTextBoxReturn)
                    {
                        t.IsTextBoxResizable = true;
                    }
                }
            }
            else if (gi.ItemVm is IXNEREN.Simuland4.Devices.VM_PasswordVal || gi.ItemVm is IXNEREN.Simuland4.Devices.VM_IpVal || gi.ItemVm is IXNEREN.Simuland4.Devices.VM_MacVal)
            {
            }

            else if (gi.ItemVm is VM_EventVal)
            {
                // Password, IP and MAC items skip the block above and still reach the label match
                // below. Event items instead fill a fixed input/output column pair and return
                // early.
                var slotInBinding = (VM_EventVal)gi.ItemVm;

                t.IsEvent = true;
                AddTabRowLabel(r, gi);

                if (t.Columns.Count() >= 2)
                {
                    AddTabColumn2(t, r, gi, t.Columns[0], c);
                    AddTabColumn2(t, r, gi, t.Columns[1], c);
                }
                else
                {
                    AddTabColumn2(t, r, gi, null, c);
                    AddTabColumn2(t, r, gi, null, c);

                    t.Columns[0].ColName = TM_Text.Input;
                    t.Columns[1].ColName = TM_Text.Output;
                }
                return;
            }
            else
            {
                // Any other view model type gets neither a row label nor a cell.
                return;
            }

            // A column is reused when its name equals the item's label; otherwise `AddTabColumn2`
            // creates a new one.
            var aa = t.Columns.Where(w => w.ColName.Equals(gi.ItemVm.Label)).ToArray();
            var col = aa.Length > 0 ? aa[0] : null;

            // Enums reuse a column only when both the label and the enum type match. For example,
            // two "Mode" properties with different enum types get separate columns.
            if (gi.ItemVm is IXNEREN.Simuland4.Devices.VM_EnumVal)
            {
                col = null;
                foreach (var cc in aa)
                {
                    var e1 = gi.ItemVm as IXNEREN.Simuland4.Devices.VM_EnumVal;
                    var e2 = (IXNEREN.Simuland4.Devices.VM_EnumVal)cc.VM;
                    if (e1.EnumType == e2.EnumType)
                    {
                        col = cc;
                        break;
                    }
                }
            }

            AddTabRowLabel(r, gi);
            AddTabColumn2(t, r, gi, col, c);
        }

        /// <summary>
        /// Sets the row's user label from the first item that can supply one; once set, later items
        /// leave it unchanged.
        /// </summary>
        protected void AddTabRowLabel(C_ValTab_Row r, VM_Val_Item gi)
        {
            if (r.RowLabel != null)
                return;

            // The slot view model itself is never mapped, so the label comes from the config
            // behind its `VmId` view model.
            if (gi.ItemVm is VM_MiosSlotVal)
            {
                if ((gi.ItemVm as VM_MiosSlotVal).VmId != null)
                {
                    // `Single` requires exactly one map entry for the view model and throws
                    // otherwise.
                    Dev_ItemIxneren x = (Dev_ItemIxneren)devc.MapAny.Where(w => w.Key.Equals((gi.ItemVm as VM_MiosSlotVal).VmId)).Single().Value;
                    r.RowLabel = C_Label.GetLabel(dm.Labels, x.Config);
                }
            }
            else if (gi.ItemVm != null)
            {
                Dev_ItemIxneren x = (Dev_ItemIxneren)devc.MapAny.Where(w => w.Key.Equals(gi.ItemVm)).Single().Value;
                r.RowLabel = C_Label.GetLabel(dm.Labels, x.Config);
            }
        }

        /// <summary>
        /// Creates the column on first use, copying the item's display settings, then puts the
        /// item's view model into the row's cell at that column. A new column pads every row, the
        /// current one included, so the indexed cell always exists.
        /// </summary>
        protected void AddTabColumn2(VM_TableConfig t, C_ValTab_Row r, VM_Val_Item gi, C_ValTab_Column col, IKey c)
        {
            if (col == null)
            {
                col = new C_ValTab_Column();
                col.Permissions = Permissions;

                col.Key = gi.Key;
                col.ColName = gi.ItemVm.Label;
                col.IsEditable = gi.IsEditable;
                col.IsReadable = gi.IsReadable;
                col.Visibility = gi.Visibility;

                // When the column's own flags change, the override values are taken from the item
                // that created the column.
                col.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == nameof(col.IsEditable))
                    {
                        col.OverrideIsEditable = gi.IsEditable;
                    }
                    else if (e.PropertyName == nameof(col.IsReadable))
                    {
                        col.OverrideIsReadable = gi.IsReadable;
                    }
                    else if (e.PropertyName == nameof(col.Visibility))
                    {
                        col.OverrideVisibility = gi.Visibility;
                    }
                };

                // Power-limit items of port configs get a unit text, matched by the key suffix
                // that `AddDefCfg` builds from the property name.
                if (c is IPoePowerPortBaseConfig)
                {
                    if (gi.Key.EndsWith("_PoePowerLimit"))
                    {
                        VM_IntVal myIntVal = gi.ItemVm as VM_IntVal;
                        if (myIntVal != null)
                        {
                            myIntVal.RangeValidationUnitText = "[W]";
                        }
                    }
                }

                if (c is IEditableTable editable)
                {
                    // Editable tables disable the column when any public instance property has a
                    // `ValueReadOnlyAttribute` whose `ValueName` ends the item key. For example,
                    // key "Cfg_Speed" with value name "Speed" disables that column.
                    var conditionalDisablingBinding = c.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).Any(pi =>
                        pi.GetCustomAttributes(typeof(ValueReadOnlyAttribute), true).OfType<ValueReadOnlyAttribute>().Any(attr =>
                        !string.IsNullOrWhiteSpace(attr.ValueName) && gi.Key.EndsWith(attr.ValueName))
                    );
                    col.ForceDisableEditing = conditionalDisablingBinding;
                }


                col.VM = gi.ItemVm;
                t.Columns.Add(col);

                // Every existing row gets padded to the new width, so cells stay aligned by column
                // index.
                foreach (var rr in t.Rows)
                {
                    AddMissingCell(rr, t, gi);
                }
            }

            // The cell is filled for this row only; other rows keep the unavailable padding until
            // they supply their own item.
            int colIndex = t.Columns.IndexOf(col);
            C_ValTab_Cell cell = r.Cells[colIndex];
            cell.IsAvailable = true;
            cell.VM = gi.ItemVm;
        }

        /// <summary>
        /// Creates one view-model item per public property of `c`, chosen by property type and
        /// attributes. The current value comes from `c` and the default from the baseline config
        /// with the same key. Every created view model is recorded in `devc.MapAny` against its
        /// config and property.
        /// </summary>
        private void AddDefCfg(VM_Val_Group g, IKey c)
        {
            // Requires exactly one baseline config with the same key; a missing or duplicated key
            // throws from `Single`.
            IKey d = DcDownload.Configs.Where(w => w.Key.Equals(c.Key)).Single();

            //properties with an order attribute come first, sorted by their order
            var ordered = c.GetType().GetProperties().Where(p => p.GetCustomAttributes(typeof(OrderAttribute), true).Length != 0)
                .OrderBy(p => ((OrderAttribute)p.GetCustomAttributes(typeof(OrderAttribute), true)[0]).Order);
            // Properties with an `Order` attribute come first, sorted by it, followed by the rest
            // in reflection order.
            var nonOrdered = c.GetType().GetProperties().Where(p => p.GetCustomAttributes(typeof(OrderAttribute), true).Length == 0);

            if (c is MiosEventTableConfig || c is MiosActionTableConfig)
            {
                // A single event helper is created per instance and reused by every MIOS table
                // config after it.
                if (myEvCom == null)
                {
                    myEvCom = new VM_EventCommon();
                    myEvCom.DevMet = dm;
                    myEvCom.MyMioses = dm.Mioses;
                }

                {
                    VM_Val_Item x = new VM_Val_Item();

                    var bind = BindingOperations.SetBinding(x, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });
                    // A new slot view model is created for each MIOS config and kept in `myMios`.
                    // The `IdDev`, `Reg` and `Bit` view models created later in the loop bind to
                    // it, so the slot has to be created before the properties.
                    myMios = new VM_MiosSlotVal();
                    x.Permissions = Permissions;
                    x.ItemVm = myMios;
                    x.ItemText = "MIOS";
                    x.Key = x.ItemText;
                    myMios.Label = "MIOS";

                    // Event tables use the input slot lists and action tables the output slot
                    // lists. The slot item itself is not added to the map.
                    if (c is MiosEventTableConfig)
                    {
                        myMios.Mioses = myEvCom.MySlotInMioses;
                        myMios.Rows = myEvCom.MySlotsIn;
                    }
                    else if (c is MiosActionTableConfig)
                    {
                        myMios.Mioses = myEvCom.MySlotOutMioses;
                        myMios.Rows = myEvCom.MySlotsOut;
                    }

                    g.Items.Add(x);
                }
            }

            foreach (var a in ordered.Union(nonOrdered))
            {
                VM_Val_Item x = new VM_Val_Item();
                x.Permissions = Permissions;
                var bind = BindingOperations.SetBinding(x, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });

                string name;

                // The property name passes through the model's renames before translation. If that
                // throws, the original name is translated instead.
                try
                {
                    string rename = RenamePropertyName(dm, c, a.Name);
                    name = CfgTranslate.ConfigProperty(c, rename);
                }
                catch (Exception)
                {
                    name = CfgTranslate.ConfigProperty(c, a.Name);
                }

                x.ItemText = name;
                // Keys are "<TypeName>_<PropertyName>", for example "Foo_Bar" for property `Bar`
                // of class `Foo`. Columns and validation match on these keys.
                x.Key = ((IKey)c).GetType().Name + "_" + a.Name;

                name = x.ItemText;

                Dev_ItemIxneren dee = new Dev_ItemIxneren();
                dee.Config = c;
                dee.PropInfo = a;

                // Button properties get a button view model and a map entry but no value or
                // warning. They are read-only when the property has `ValueReadOnlyAttribute`.
                if (a.GetCustomAttributes(typeof(ValueButtonAttribute), true).Length != 0)
                {
                    name = CfgTranslate.ConfigProperty(c, a.Name);
                    var buttonEnum = (a.GetCustomAttributes(typeof(ValueButtonAttribute), true)[0] as ValueButtonAttribute).ButtonEnum;
                    VM_ButtonVal buttonVal = new VM_ButtonVal() { Label = name, ButEnum = buttonEnum };

                    x.ItemVm = buttonVal;

                    buttonVal.IsEditable = a.GetCustomAttributes(typeof(ValueReadOnlyAttribute), true).Length == 0;
                    g.Items.Add(x);
                    devc.MapAny.Add(x.ItemVm, dee);
                }
                else if (a.GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), true).Length == 0)
                {
                    // A property whose value cannot be read from the config or the baseline is
                    // skipped entirely.
                    object Val = "";
                    object val_deff = null;
                    try
                    {
                        Val = a.GetValue(c, null);
                        val_deff = a.GetValue(d, null);
                    }
                    catch (Exception) { continue; }

                    // Properties with dynamic warnings are shown as read-only label values,
                    // whatever their type.
                    var bs = a.GetCustomAttributes(typeof(DynamicTextWarningTranslateKeyAttribute), true).Length != 0;

                    if (bs)
                    {
                        x.ItemVm = new VM_LabelVal() { Label = name, Val = Val, ValDef = val_deff };
                    }
                    else if (a.PropertyType.Equals(typeof(bool)))
                    {
                        x.ItemVm = new IXNEREN.Share.VM_BoolVal() { Label = name, Val = Val, ValDef = val_deff };
                    }
                    else if (a.PropertyType.Equals(typeof(MultiBools)))
                    {
                        x.ItemVm = new VM_BoolMultiVal() { Label = name, Val = Val, ValDef = val_deff };
                    }
                    else if (a.PropertyType.Equals(typeof(MultiEnums)))
                    {
                        x.ItemVm = new VM_VLANList() { Label = name, Val = Val, ValDef = val_deff };
                    }
                    else if (a.PropertyType.IsEnum)
                    {
                        // Enums become radio buttons when the property is marked for them, and
                        // drop-downs otherwise.
                        if (a.GetCustomAttributes(typeof(ValueRadioButtonAttribute), true).Length != 0)
                        {
                            x.ItemVm = new VM_RadioVal() { Label = name, EnumType = a.PropertyType, Val = Val, ValDef = val_deff };
                        }
                        else
                        {
                            x.ItemVm = new VM_EnumVal() { Label = name, EnumType = a.PropertyType, Val = Val, ValDef = val_deff };
                        }

                    }
                    else if (a.PropertyType.Equals(typeof(string)))
                    {
                        // Strings marked numeric get an integer editor; password strings carry the
                        // attribute's hash, length and character rules; all other strings get a
                        // text editor with optional return, length and regex limits.
                        if (a.GetCustomAttributes(typeof(NumericValue), true).Length != 0)
                        {
                            x.ItemVm = new VM_IntVal() { Label = name, Val = Val, ValDef = val_deff };
                        }
                        else if (a.HasAttribute<PasswordValueAttribute>())
                        {
                            //seek for additional password constraints
                            var att = a.GetAttribute<PasswordValueAttribute>();

                            VM_PasswordVal vm = new VM_PasswordVal() { Label = name, Val = Val, ValDef = val_deff, HashType = att.HashType, MaxLength = att.MaxLength, MinLength = att.MinLength, IsPasswordVisible = att.IsPasswordVisibleByDefault, RegexAllowedChars = att.RegexAllowedChars, PasswordWrapping = att.PasswordWrapping };
                            if (a.HasAttribute<ValueReadOnlyAttribute>())
                            {
                                vm.IsPasswordReadonly = true;
                            }
                            x.ItemVm = vm;
                        }
                        else
                        {
                            var vm = new VM_StringVal() { Label = name, Val = Val, ValDef = val_deff };
                            x.ItemVm = vm;

                            var named = a.Name.Equals("LicenceKey");

                            var ov = a.GetCustomAttributes(typeof(ValueControlWidth), true).Length != 0;

                            if (a.GetCustomAttributes(typeof(TextBoxAcceptReturnAttribute), true).Length != 0)
                            {
                                var txt = (TextBoxAcceptReturnAttribute)a.GetCustomAttributes(typeof(TextBoxAcceptReturnAttribute), true)[0];
                                vm.AllowTextBoxReturn = txt.IsAllowed;
                            }
                            if (a.GetCustomAttributes(typeof(TextValueControlMaxLength), true).Length != 0)
                            {
                                var txt = (TextValueControlMaxLength)a.GetCustomAttributes(typeof(TextValueControlMaxLength), true)[0];
                                vm.MaxLength = txt.MaxLength;
                            }
                            if (a.GetCustomAttributes(typeof(RegexAllowedCharsAttribute), true).Length != 0)
                            {
                                var txt = (RegexAllowedCharsAttribute)a.GetCustomAttributes(typeof(RegexAllowedCharsAttribute), true)[0];
                                vm.RegexAllowedChars = txt.RegexAllowedChars;
                            }
                            if (a.GetCustomAttributes(typeof(ValidationRegexAttribute), true).Length != 0)
                            {
                                var txt = (ValidationRegexAttribute)a.GetCustomAttributes(typeof(ValidationRegexAttribute), true)[0];
                                vm.ValidationRegex = txt.ValidationRegex;
                            }
                        }
                    }
                    else if (a.PropertyType.Equals(typeof(RemapRow))) //RemapRow
                    {
                        // When value and default are the same object, the default is cloned, so
                        // editing the current row does not change the default as well.
                        if (Val == val_deff && val_deff != null) val_deff = (val_deff as RemapRow).Clone();
                        // The helper is created once per view-model root, from the working and
                        // baseline configs and the port names, and then shared by every row.
                        if (devc.myEmCom == null)
                        {
                            devc.myEmCom = new Em_Common();
                            devc.myEmCom.DevMet = dm;
                            devc.myEmCom.Cfgs = er.Configs.ToArray();
                            devc.myEmCom.DevCfgs = DcDownload.Configs.ToArray();
                            devc.myEmCom.PortNames = PortNames;
                            devc.myEmCom.CreateTree();
                        }

                        x.ItemVm = new VM_EventVal(devc.myEmCom) { Label = name, Val = Val, ValDef = val_deff, Devices = dd1 };
                    }

                    #region IpControl
                    else if (a.PropertyType.Equals(typeof(IpAddr)))
                    {
                        // IP mode precedence: an explicit range, then unicast, then multicast,
                        // then device-only for the device's own IP config, where zeros are not
                        // allowed. Anything else accepts any address.
                        EIpMode EIpMode = EIpMode.Any;
                        IPAddressRange range = null;
                        bool allowZeros = true;
                        var ipRangeAttributes = a.GetCustomAttributes(typeof(IpRangeAttribute), true);
                        if (ipRangeAttributes.Length != 0)
                        {
                            EIpMode = EIpMode.UserRange;
                            range = (ipRangeAttributes.First() as IpRangeAttribute).Range;
                            allowZeros = (ipRangeAttributes.First() as IpRangeAttribute).AllowZeros;
                        }
                        else if (a.GetCustomAttributes(typeof(UnicastIpAttribute), true).Length != 0)
                        {
                            EIpMode = EIpMode.Unicast;
                        }
                        else if (a.GetCustomAttributes(typeof(MulticastIpAttribute), true).Length != 0)
                        {
                            EIpMode = EIpMode.Multicast;
                        }
                        else if (c is IpIxnerenConfig)
                        {
                            EIpMode = EIpMode.DeviceOnly;
                            allowZeros = false;
                        }
                        x.ItemVm = new VM_IpVal() { Label = name, Val = Val, ValDef = val_deff, IpMode = EIpMode, IpRange = range, AllowZeros = allowZeros };
                    }
                    else if (a.PropertyType.Equals(typeof(IpMask)))
                    {
                        x.ItemVm = new VM_IpMaskVal() { Label = name, Val = Val, ValDef = val_deff };
                    }
                    #endregion

                    else if (a.PropertyType.Equals(typeof(MacAddr)))
                    {
                        var vm = new VM_MacVal() { Label = name, Val = Val, ValDef = val_deff };
                        if (c is StaticMacBaseConfig)
                        {
                            vm.IpVisibility = Visibility.Visible;
                        }

                        x.ItemVm = vm;
                    }
                    else if (a.PropertyType.Equals(typeof(int)) || a.PropertyType.Equals(typeof(uint)) || a.PropertyType.Equals(typeof(long)))
                    {
                        // Port selection: the empty value defaults to 0 unless the config has a
                        // `PortValueControlEmptyValue` property. The config's own `PortNames` and
                        // `PortRemap` replace the device-wide lists when its names are non-empty.
                        if (a.GetCustomAttributes(typeof(PortControlAttribute), true).Length != 0)
                        {
                            string[] portNamesForComboBox = PortNames;
                            int[] portRemapForComboBox = PortRemap;

                            int noPortValue = 0;
                            var portValueControlEmptyValue = c.GetType().GetProperties().Where(prop => prop.Name == "PortValueControlEmptyValue");
                            if (portValueControlEmptyValue.Count() > 0)
                            {
                                noPortValue = (int)c.GetType().GetProperty("PortValueControlEmptyValue").GetValue(c);
                            }

                            var nonPeerDeviceValueControls = c.GetType().GetProperties().Where(prop => prop.Name == "PortNames");

                            if (nonPeerDeviceValueControls.Count() > 0 && ((string[])(c.GetType().GetProperty("PortNames").GetValue(c))).Count() > 0)
                            {
                                portNamesForComboBox = (string[])c.GetType().GetProperty("PortNames").GetValue(c);
                                portRemapForComboBox = (int[])c.GetType().GetProperty("PortRemap").GetValue(c);
                            }

                            // The empty value is passed only when it differs from 0, so the combo
                            // box keeps its own default otherwise.
                            if (noPortValue == 0)
                                x.ItemVm = new VM_PortVal() { Label = name, Val = Val, ValDef = val_deff, PortNames = portNamesForComboBox, PortRemap = portRemapForComboBox, CreateList = true };
                            else
                                x.ItemVm = new VM_PortVal() { Label = name, Val = Val, ValDef = val_deff, PortNames = portNamesForComboBox, PortRemap = portRemapForComboBox, EmptyVal = noPortValue, CreateList = true };
                        }

                        else if (a.GetCustomAttributes(typeof(DisplayTypeAttribute), true).Length != 0)
                        {
                            var displayTypeAttr = a.GetCustomAttributes(typeof(DisplayTypeAttribute), true).OfType<DisplayTypeAttribute>().First();
                            var bindingLabelAttr = a.GetCustomAttributes(typeof(BindingLabelAttribute), true).OfType<BindingLabelAttribute>().FirstOrDefault();
                            // Only `VM_ComboBoxVal` is supported as display type; any other
                            // display type skips the property.
                            if (displayTypeAttr.RequiredType == typeof(VM_ComboBoxVal))
                            {
                                var labelType = bindingLabelAttr?.InterfaceLabel;
                                x.ItemVm = new VM_ComboBoxVal() { Label = name, Val = Val, ValDef = val_deff };
                                if (labelType != null)
                                {
                                    // The choices are all configs implementing the label
                                    // interface, and each choice's value is its position. For
                                    // example, the third match has value 2 and the text "<user
                                    // label> [<prefix>]", which follows later label renames.
                                    var x2 = Configs.Where(cfg => labelType.IsAssignableFrom(cfg.GetType())).ToArray();

                                    for (int i = 0; i < x2.Length; i++)
                                    {
                                        C_Enum_Translate newItem = new C_Enum_Translate { Value = i, Enabled = true, ReadOnly = false, DoNotDisplay = false };
                                        if (labelType != null)
                                        {
                                            C_Label c_label = C_Label.GetLabel(dm.Labels, x2[i]);

                                            var prefix = C_Label.GetPrefix(x2[i]);

                                            newItem.Label = $"{c_label.Text} [{prefix}]";
                                            c_label.PropertyChanged += (sender, e) =>
                                            {
                                                if (e.PropertyName == nameof(C_Label.Text))
                                                {
                                                    newItem.Label = $"{c_label.Text} [{prefix}]";
                                                }
                                            };
                                        }
                                        else
                                        {
                                            newItem.Label = C_Label.GetPrefix(x2[i]);
                                        }
                                        var comboBoxVal = x.ItemVm as VM_ComboBoxVal;

                                        comboBoxVal.MyList.Add(newItem);
                                    }
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else if (a.Name.Equals("PulseDurationMin"))
                        {
                            // `PulseDurationMin` is the only integer property here shown as a
                            // double editor, with scale, bounds, step, decimal places and
                            // divisibility taken from its attributes.
                            var vm = new VM_DoubleVal() { Label = name, Val = Val, ValDef = val_deff };
                            if (Attribute.GetCustomAttribute(a, typeof(ScaleAttribute), true) != null)
                            {
                                var att = (ScaleAttribute)Attribute.GetCustomAttribute(a, typeof(ScaleAttribute), true);
                                vm.Scale = att.Scale;
                            }
                            if (a.GetCustomAttributes(typeof(ValueMinValueAttribute), true).Length != 0)
                            {
                                ValueMinValueAttribute min = (ValueMinValueAttribute)a.GetCustomAttributes(typeof(ValueMinValueAttribute), true)[0];
                                vm.MinVal = (double)min.MinValue;
                            }
                            if (a.GetCustomAttributes(typeof(ValueMaxValueAttribute), true).Length != 0)
                            {
                                ValueMaxValueAttribute max = (ValueMaxValueAttribute)a.GetCustomAttributes(typeof(ValueMaxValueAttribute), true)[0];
                                vm.MaxVal = (double)max.MaxValue;
                            }
                            if (a.GetCustomAttributes(typeof(ValueStepAttribute), true).Length == 1)
                            {
                                ValueStepAttribute step = (ValueStepAttribute)a.GetCustomAttributes(typeof(ValueStepAttribute), true)[0];
                                vm.Step = (double)step.StepValue;
                            }
                            if (Attribute.GetCustomAttribute(a, typeof(ValueDecimalPointAttribute), true) is ValueDecimalPointAttribute dp)
                            {
                                vm.DecPoint = dp.DecimalPlaces;
                            }
                            if (Attribute.GetCustomAttribute(a, typeof(DivisibilityAttribute), true) is DivisibilityAttribute div)
                            {
                                vm.Divisibility = div.Divisibility;
                            }
                            x.ItemVm = vm;
                        }
                        else
                        {
                            // Remaining integers: `IdDev`, `Reg` and `Bit` of MIOS tables become
                            // dummy values bound to the slot. Three RSTP timer properties are
                            // bound to the RSTP tool. Other `uint` properties get an unsigned
                            // editor.
                            var vm = new VM_IntVal() { Label = name, Val = Val, ValDef = val_deff };
                            if (c is MiosEventTableConfig || c is MiosActionTableConfig)
                            {
                                if (a.Name.Equals("IdDev"))
                                {
                                    vm = new VM_IntDummyVal() { Label = name, Val = Val, ValDef = val_deff };
                                }
                                else if (a.Name.Equals("Reg"))
                                {
                                    vm = new VM_IntDummyVal() { Label = name, Val = Val, ValDef = val_deff };
                                }
                                else if (a.Name.Equals("Bit"))
                                {
                                    vm = new VM_IntDummyVal() { Label = name, Val = Val, ValDef = val_deff };
                                }
                            }
                            else if (c is TopologyRstpBasicConfig)
                            {
                                if (a.Name.Equals("HelloTime"))
                                {
                                    (c as TopologyRstpBasicConfig).VM_RstpConfigTool.SetBinding(vm, "Val", VM_RstpConfigTool.HelloTimeProperty);
                                }
                                else if (a.Name.Equals("MaxAge"))
                                {
                                    (c as TopologyRstpBasicConfig).VM_RstpConfigTool.SetBinding(vm, "Val", VM_RstpConfigTool.MaxAgeProperty);
                                }
                                else if (a.Name.Equals("ForwardDelay"))
                                {
                                    (c as TopologyRstpBasicConfig).VM_RstpConfigTool.SetBinding(vm, "Val", VM_RstpConfigTool.ForwardDelayProperty);
                                }
                            }
                            else if (a.PropertyType.Equals(typeof(uint)))
                            {
                                vm = new VM_UIntVal() { Label = name, Val = Val, ValDef = val_deff };
                            }

                            x.ItemVm = vm;

                            // Hex display, decimal places and increment apply to every integer
                            // editor created above.
                            if (a.GetCustomAttributes(typeof(ValueShowHexAttribute), true).Length != 0)
                            {
                                vm.HexDisplay = true;
                            }
                            if (a.GetCustomAttributes(typeof(ValueDecimalPointAttribute), true).Length != 0)
                            {
                                ValueDecimalPointAttribute ddp = (ValueDecimalPointAttribute)a.GetCustomAttributes(typeof(ValueDecimalPointAttribute), true)[0];
                                vm.DecPlaces = ddp.DecimalPlaces;
                            }
                            if (a.GetCustomAttributes(typeof(ValueIncValueAttribute), true).Length != 0)
                            {
                                ValueIncValueAttribute inc = (ValueIncValueAttribute)a.GetCustomAttributes(typeof(ValueIncValueAttribute), true)[0];
                                vm.IncVal = inc.IncValue;
                            }
                            // One step attribute sets a single step. Several attributes form
                            // ranges with their own steps, for example 0–10 by 1 and 10–100 by 10.
                            if (a.GetCustomAttributes(typeof(ValueStepAttribute), true).Length == 1)
                            {
                                ValueStepAttribute step = (ValueStepAttribute)a.GetCustomAttributes(typeof(ValueStepAttribute), true)[0];
                                vm.StepVal = step.StepValue;
                            }
                            else if (a.GetCustomAttributes(typeof(ValueStepAttribute), true).Length > 1)
                            {
                                for (int i = 0; i < a.GetCustomAttributes(typeof(ValueStepAttribute), true).Length; i++)
                                {
                                    ValueStepAttribute step = (ValueStepAttribute)a.GetCustomAttributes(typeof(ValueStepAttribute), true)[i];
                                    if (vm.MultiStepRanges == null)
                                    {
                                        vm.MultiStepRanges = new MultiRangesStep<double>();
                                    }
                                    vm.MultiStepRanges.AddRange((double)step.MinValue, (double)step.MaxValue, (double)step.StepValue);
                                }
                            }

                            if (a.PropertyType.Equals(typeof(int)) || a.PropertyType.Equals(typeof(long)))
                            {
                                if (a.GetCustomAttributes(typeof(ValueMinValueAttribute), true).Length != 0)
                                {
                                    ValueMinValueAttribute min = (ValueMinValueAttribute)a.GetCustomAttributes(typeof(ValueMinValueAttribute), true)[0];
                                    vm.MinVal = min.MinValue;
                                }
                                if (a.GetCustomAttributes(typeof(ValueMaxValueAttribute), true).Length != 0)
                                {
                                    ValueMaxValueAttribute max = (ValueMaxValueAttribute)a.GetCustomAttributes(typeof(ValueMaxValueAttribute), true)[0];
                                    vm.MaxVal = max.MaxValue;
                                }
                                // A sibling property named "<Name>MaxValue" overrides the
                                // attribute maximum with a value taken from the config at build
                                // time. For example, `Limit` with `LimitMaxValue` at 30 gets a
                                // maximum of 30.
                                if (c.GetType().GetProperties().Where(prop => prop.Name == a.Name + "MaxValue").Count() > 0)
                                {
                                    vm.MaxVal = (int)c.GetType().GetProperties().Where(prop => prop.Name == a.Name + "MaxValue").SingleOrDefault().GetValue(c);
                                }
                            }
                            else if (a.PropertyType.Equals(typeof(uint)))
                            {
                                // Unsigned bounds are cast from the attribute values into the
                                // unsigned fields of the `uint` editor.
                                var vmuint = (VM_UIntVal)vm;
                                if (a.GetCustomAttributes(typeof(ValueMinValueAttribute), true).Length != 0)
                                {
                                    ValueMinValueAttribute min = (ValueMinValueAttribute)a.GetCustomAttributes(typeof(ValueMinValueAttribute), true)[0];
                                    vmuint.MinValUInt = (uint)min.MinValue;
                                }
                                if (a.GetCustomAttributes(typeof(ValueMaxValueAttribute), true).Length != 0)
                                {
                                    ValueMaxValueAttribute max = (ValueMaxValueAttribute)a.GetCustomAttributes(typeof(ValueMaxValueAttribute), true)[0];
                                    vmuint.MaxValUInt = (uint)max.MaxValue;
                                }
                                if (c.GetType().GetProperties().Where(prop => prop.Name == a.Name + "MaxValue").Count() > 0)
                                {
                                    vmuint.MaxValUInt = (uint)c.GetType().GetProperties().Where(prop => prop.Name == a.Name + "MaxValue").SingleOrDefault().GetValue(c);
                                }
                            }
                            else throw new NotImplementedException("File: " + new StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber());



                            //id adds to be bound to mios slot
                            if (c is MiosEventTableConfig || c is MiosActionTableConfig)
                            {
                                // The view models just created are attached to the current slot,
                                // so the slot display reflects device, register and bit.
                                if (a.Name.Equals("IdDev"))
                                {
                                    myMios.VmId = vm;
                                }
                                else if (a.Name.Equals("Reg"))
                                {
                                    myMios.VmReg = vm;
                                }
                                else if (a.Name.Equals("Bit"))
                                {
                                    myMios.VmBit = vm;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Property types without a matching editor are skipped, with no item and
                        // no map entry.
                        continue;
                    }

                    //if this property has Translate warning key
                    string warning = string.Empty;
                    var bs_s = a.GetCustomAttributes(typeof(TextWarningTranslateKeyAttribute), true);
                    // A single warning key is translated; a translation failure leaves the warning
                    // empty.
                    if (bs_s.Length == 1)
                    {
                        try
                        {
                            warning = Translate.GetTranslatedWarning((bs_s[0] as TextWarningTranslateKeyAttribute).WarningTranslateKey);
                        }
                        catch (Exception) { }
                    }

                    //otherwise construct some warning from this property
                    else if (x.ItemVm is VM_DoubleVal dbVal)
                    {
                        // Double editors otherwise describe their limits using their decimal
                        // places. For example, with 1 decimal, min 0, max 10, step 0.5 and no
                        // divisibility, the text is "Min: 0.0, Max: 10.0, Step: 0.5."
                        var format = $"F{dbVal.DecPoint}";

                        List<string> list = new List<string>();

                        if (dbVal.MinVal != double.MinValue)
                        {
                            list.Add($"Min: " + dbVal.MinVal.ToString(format));
                        }
                        if (dbVal.MaxVal != double.MaxValue)
                        {
                            list.Add($"Max: " + dbVal.MaxVal.ToString(format));
                        }
                        if (dbVal.Step != 1d)
                        {
                            list.Add($"Step: " + dbVal.Step.ToString(format));
                        }
                        if (dbVal.Divisibility != 0)
                        {
                            list.Add($"Divisibility: " + dbVal.Divisibility.ToString(format));
                        }

                        warning = string.Join(", ", list) + ".";
                    }
                    x.ItemVm.Warning = warning;

                    x.PropertyChanged += x.ItemVm.ItemTextPropertyChanged;

                    // A read-only property stays editable when the attribute says to include it in
                    // write and save.
                    if (a.HasAttribute<ValueReadOnlyAttribute>() && !a.GetAttribute<ValueReadOnlyAttribute>().IncludeInWriteSave)
                        x.ItemVm.IsEditable = false;

                    // Mapping before adding keeps `devc.MapAny` complete for `AddTabRowLabel`,
                    // which runs after this method returns.
                    devc.MapAny.Add(x.ItemVm, dee);
                    g.Items.Add(x);

                }
            }
        }

        /// <summary>
        /// Used only to collapse dynamic warning values in `AddVr`. Entries compare by property
        /// name and value, while the config instance is ignored.
        /// </summary>
        private class DynamicTextWarningEqualityComparer : IEqualityComparer<KeyValuePair<Dev_ItemIxneren, object>>
        {

            /// <summary>
            /// Equality order: null keys, then null property infos, then property names, then
            /// values. Arrays compare element by element, so {1, 2} equals another {1, 2} instance.
            /// </summary>
            public bool Equals(KeyValuePair<Dev_ItemIxneren, object> x, KeyValuePair<Dev_ItemIxneren, object> y)
            {
                if (x.Key == null && y.Key == null)
                {
                    return true;
                }
                if ((x.Key != null && y.Key == null) || (x.Key == null && y.Key != null))
                {
                    return false;
                }
                if (x.Key.PropInfo == null && y.Key.PropInfo == null)
                {
                    return true;
                }
                if (x.Key.PropInfo != null && y.Key.PropInfo == null || x.Key.PropInfo == null && y.Key.PropInfo != null)
                {
                    return false;
                }
                if (x.Key.PropInfo.Name != y.Key.PropInfo.Name)
                {
                    return false;
                }
                if (x.Value == null && y.Value == null)
                {
                    return true;
                }
                if ((x.Value != null && y.Value == null) || (x.Value == null && y.Value != null))
                {
                    return false;
                }
                if (x.Value.GetType() != y.Value.GetType())
                {
                    return false;
                }
                if (x.Value is Array)
                {
                    if ((x.Value as Array).Length != (y.Value as Array).Length)
                    {
                        return false;
                    }
                    for (int i = 0; i < (x.Value as Array).Length; i++)
                    {
                        if (!object.Equals((x.Value as Array).GetValue(i), (y.Value as Array).GetValue(i)))
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    if (!object.Equals(x.Value, y.Value))
                    {
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// The hash uses only the property name's length. Entries that are equal always share a
            /// name and therefore a hash, so `Distinct` then settles matches with `Equals`.
            /// </summary>
            public int GetHashCode(KeyValuePair<Dev_ItemIxneren, object> obj)
            {
                if (obj.Key == null)
                {
                    return default;
                }
                if (obj.Key.PropInfo == null)
                {
                    return default;
                }
                return obj.Key.PropInfo.Name.Length;
            }
        }

        /// <summary>
        /// Copied from the view model at the start of each `FillRoot`, so the same tab can be
        /// reselected after the tree is rebuilt.
        /// </summary>
        private VM_Val_Group prev_selected_group;
        /// <summary>
        /// The view-model root last passed to `FillRoot`, `Read` or `Write`; the map lookups of all
        /// three use it.
        /// </summary>
        private VM_DeviceConfig devc;
        /// <summary>
        /// Created on the first MIOS table config and kept for the lifetime of this instance,
        /// including later `FillRoot` calls.
        /// </summary>
        private VM_EventCommon myEvCom;
        /// <summary>
        /// The slot view model of the MIOS config currently being built in `AddDefCfg`.
        /// </summary>
        private VM_MiosSlotVal myMios;

        public VM_EventCommon EventCommon
        {
            get; set;
        }

        /// <summary>
        /// Reads configuration values into the view models of a group
        /// </summary>
        /// <param name="deviceConfig"></param>
        /// <param name="config"></param>
        public override void Read(VM_DeviceConfig deviceConfig, VM_Val_Group config)
        {
            if (config == null) return;

            devc = deviceConfig;

            // With a USB device attached, the cache of every non-status config is cleared before
            // its properties are read.
            if (IsUsb && dev3 != null)
            {
                foreach (BaseConfig bcd in dev3.Configs.OfType<BaseConfig>())
                {
                    if (bcd == null) continue;
                    if (bcd is BaseStatus) continue;

                    bcd.ClearCache();
                }
            }
            // Reading starts at the given group and recurses into every subgroup.
            ReadItems(config);
        }

        /// <summary>
        /// Copies current values into each readable, visible, mapped and enabled item. Values come
        /// from the attached device's configs when there is one, and from `er` otherwise. Subgroups
        /// are processed after the group's own items.
        /// </summary>
        private void ReadItems(VM_Val_Group config)
        {
            foreach (VM_Val_Item configItem in config.Items)
            {
                if (configItem.Visibility == Visibility.Visible)
                {
                    // Items switched off by another control are skipped, so their view models keep
                    // whatever value they had.
                    if (configItem.IsReadable && devc.MapAny.ContainsKey(configItem.ItemVm) && !configItem.ItemVm.IsDisabledByAnotherControl)
                    {
                        Dev_ItemIxneren configItemIxneren = (Dev_ItemIxneren)devc.MapAny[configItem.ItemVm];
                        if (configItemIxneren.Config != null && configItemIxneren.PropInfo != null)
                        {
                            IKey config_on_device = null;
                            // Configs are matched by key; `Single` throws unless exactly one
                            // config has it.
                            if (dev3 != null)
                            {
                                config_on_device = dev3.Configs.Where(w => w.Key.Equals(configItemIxneren.Config.Key)).Single();
                            }
                            else
                            {
                                config_on_device = er.Configs.Where(w => w.Key.Equals(configItemIxneren.Config.Key)).Single();
                            }

                            object value = configItemIxneren.PropInfo.GetValue(config_on_device, null);

                            // When the entry counts differ, a copy of the bound list is updated by
                            // entry name. For example, bound {A, B, C} and read {A, C} give a copy
                            // where A and C take the read values and B keeps its old one. With
                            // equal counts, the read list is used directly.
                            if (value is MultiEnums)
                            {
                                var newValue = value as MultiEnums;
                                var bindingValue = (MultiEnums)((VM_VLANList)(configItem.ItemVm)).Val;

                                if (newValue.Count != bindingValue.Count)
                                {
                                    bindingValue = new MultiEnums(bindingValue);
                                    value = bindingValue;

                                    for (int i = 0; i < bindingValue.Count; i++)
                                    {
                                        for (int j = 0; j < newValue.Count; j++)
                                        {
                                            if (newValue[j].Name != null && newValue[j].Name.Equals(bindingValue[i].Name))
                                            {
                                                bindingValue[i].Value = newValue[j].Value;
                                                break;
                                            }
                                        }
                                    }
                                }

                            }

                            if (value is RemapRow)
                            {
                                // Remap rows are assigned through the dispatcher when one is
                                // available.
                                if (Dispatcher != null)
                                {
                                    Dispatcher.Invoke(() => configItem.ItemVm.Val = value);
                                }
                                else
                                {
                                    configItem.ItemVm.Val = value;
                                }
                            }
                            else
                            {
                                if (configItem.ItemVm is VM_VLANList vlanList) // Check for VlanList !!!!!
                                {
                                    vlanList.Val = value;
                                }
                                else
                                {
                                    // IP and mask editors reset through their own read method
                                    // instead of a plain `Val` assignment.
                                    if (configItem.ItemVm is VM_IpVal ip)
                                    {
                                        ip.ResetFromDeviceRead(value);
                                    }
                                    else if (configItem.ItemVm is VM_IpMaskVal ipMask)
                                    {
                                        ipMask.ResetFromDeviceRead(value);
                                    }
                                    else
                                    {
                                        configItem.ItemVm.Val = value;
                                    }
                                } 
                            }
                            // In USB device mode the read value also becomes the default, so a
                            // fresh read shows as unchanged. Remap rows are cloned, so value and
                            // default stay separate objects.
                            if ((this.IsUsb) && !this.IsFile)
                            {
                                if (value is RemapRow)
                                {
                                    configItem.ItemVm.ValDef = (value as RemapRow).Clone();
                                }
                                else
                                {
                                    if (configItem.ItemVm is VM_VLANList vlanList) // Check for VlanList !!!!!
                                    {
                                        vlanList.ValDef = value;
                                    }
                                    else
                                    {
                                        configItem.ItemVm.ValDef = value;
                                    } 
                                }
                            }
                        }
                    }
                }
            }

            foreach (VM_Val_Group g in config.Groups)
            {
                ReadItems(g);
            }
        }

        /// <summary>
        /// Writes changed values of a group back to the configuration
        /// </summary>
        /// <param name="vmDeviceConfig"></param>
        /// <param name="vmValueGroup"></param>
        public override void Write(VM_DeviceConfig vmDeviceConfig, VM_Val_Group vmValueGroup)
        {
            if (vmValueGroup == null) return;
            devc = vmDeviceConfig;

            // Ordering has to run first, because `WriteItems` walks the ordered lists and not
            // `Items` and `Groups`.
            OrderGroups(vmValueGroup);
            WriteItems(vmValueGroup);
        }

        /// <summary>
        /// Ordens all ConfigGroups of a VMValueGroup to ensure that items which are dependent on another item, 
        /// are put after the item which they are dependent on.
        /// </summary>
        /// <param name="vmValueGroup">The value group to be ordered</param>
        private void OrderGroups(VM_Val_Group vmValueGroup)
        {
            List<DependencyConfigItem> dependencyConfigItems = new List<DependencyConfigItem>();
            List<DependencyConfigItem> dependencyConfigItemsOrdered = new List<DependencyConfigItem>();

            #region reset ordering
            // The ordered collections are changed through the application dispatcher, so `Write`
            // can run on a background thread.
            Application.Current.Dispatcher.Invoke(() => vmValueGroup.OrderedGroups.Clear());
            Application.Current.Dispatcher.Invoke(() => vmValueGroup.OrderedItems.Clear());
            #endregion

            #region ordering all items which are dependent
            // Each group's ordered item list collects the items of its direct child groups, so
            // every item is written while its parent is processed.
            foreach (VM_Val_Group GroupItem in vmValueGroup.Groups)
            {
                bool groupAdded = false;

                Application.Current.Dispatcher.Invoke(() => vmValueGroup.OrderedGroups.Add(GroupItem));
                foreach (VM_Val_Item ConfigItem in GroupItem.Items)
                {
                    Application.Current.Dispatcher.Invoke(() => vmValueGroup.OrderedItems.Add(ConfigItem));

                    #region prepare dependent order handling

                    if (devc.MapAny.ContainsKey(ConfigItem.ItemVm))
                    {
                        Dev_ItemIxneren configItemIxneren = (Dev_ItemIxneren)devc.MapAny[ConfigItem.ItemVm];

                        // Only changed items on dependency-aware configs take part in reordering.
                        // Each group adds one group entry, for its first such item, plus one entry
                        // per item.
                        if (ConfigItem.ItemVm.IsChanged)
                        {
                            if (configItemIxneren.Config is IWriteOrderDependencyConfig dependencyConfig)
                            {
                                if (dev3 != null)
                                {
                                    dev3.Configs.OfType<BaseConfig>().Where(bc => bc.Key.Equals(configItemIxneren.Config.Key)).Single();
                                }
                                else
                                {
                                    er.Configs.OfType<BaseConfig>().Where(bc => bc.Key.Equals(configItemIxneren.Config.Key)).Single();
                                }
                                if (!groupAdded)
                                {
                                    dependencyConfigItems.Add(new IXNEREN.Devices.DependencyConfigGroup(dependencyConfig, configItemIxneren.PropInfo, ConfigItem.ItemVm.ValDef, ConfigItem.ItemVm.Val) { Tag = GroupItem });
                                    groupAdded = true;
                                }
                                dependencyConfigItems.Add(new IXNEREN.Devices.DependencyConfigItem(dependencyConfig, configItemIxneren.PropInfo, ConfigItem.ItemVm.ValDef, ConfigItem.ItemVm.Val) { Tag = ConfigItem });
                            }
                        }
                    }
                    #endregion
                }
            }
            #endregion

            #region order dependent items

            // Entries are bucketed by their config's dependency items, and each bucket is ordered
            // by the first entry's method. If ordering a bucket throws, that bucket keeps its
            // natural place.
            foreach (var typeGroup in dependencyConfigItems.GroupBy(configItem => ((IDependencyConfig)configItem.WriteOrderDependencyConfig).DependencyItems))
            {
                var c = typeGroup.FirstOrDefault();
                try
                {
                    foreach (DependencyConfigItem z in c.OrderGroupMethod(typeGroup))
                    {
                        dependencyConfigItemsOrdered.Add(z);
                    }
                }
                catch (Exception)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }
            }
            #endregion

            #region remove dependent items
            // Reordered entries are removed and then appended in the computed order. For example,
            // items [a, b, c] with b reordered become [a, c, b].
            foreach (DependencyConfigItem x in dependencyConfigItemsOrdered)
            {
                if (x.Tag is VM_Val_Group group)
                {
                    Application.Current.Dispatcher.Invoke(() => vmValueGroup.OrderedGroups.Remove(group));
                }
                else if (x.Tag is VM_Val_Item item)
                {
                    Application.Current.Dispatcher.Invoke(() => vmValueGroup.OrderedItems.Remove(item));
                }
            }
            #endregion

            #region add ordered dependent items
            foreach (DependencyConfigItem x in dependencyConfigItemsOrdered)
            {
                if (x.Tag is VM_Val_Group group)
                {
                    Application.Current.Dispatcher.Invoke(() => vmValueGroup.OrderedGroups.Add(group));
                }
                else if (x.Tag is VM_Val_Item item)
                {

                    Application.Current.Dispatcher.Invoke(() => vmValueGroup.OrderedItems.Add(item));
                }
            }

            #endregion
        }

        /// <summary>
        /// Writes view-model values into the config objects, then updates defaults: the view
        /// model's default when connected, and the baseline config in file mode when allowed. After
        /// its own ordered items it orders and writes each subgroup.
        /// </summary>
        private void WriteItems(VM_Val_Group vmValGroup)
        {
            foreach (VM_Val_Item vmValItemOrdered in vmValGroup.OrderedItems)
            {
                if (vmValItemOrdered.IsEditable && devc.MapAny.ContainsKey(vmValItemOrdered.ItemVm))
                {
                    // In file mode every editable mapped item is written; otherwise only items
                    // whose view model is editable and changed.
                    if (IsFile || (vmValItemOrdered.ItemVm.IsEditable && vmValItemOrdered.ItemVm.IsChanged))
                    {
                        Dev_ItemIxneren devItemIxneren = (Dev_ItemIxneren)devc.MapAny[vmValItemOrdered.ItemVm];
                        if (devItemIxneren.Config != null && devItemIxneren.PropInfo != null)
                        {
                            // The target is the config with the same runtime type and key in
                            // `Configs`, which means the device's own config object when one is
                            // attached.
                            IKey configShared = Configs.First(key => key.GetType().Equals(devItemIxneren.Config.GetType()) && key.Key.Equals(devItemIxneren.Config.Key));
                            if (vmValItemOrdered.ItemVm is VM_VLANList vlanList) // Check for VlanList !!!!!
                            {
                                devItemIxneren.PropInfo.SetValue(configShared, vlanList.Val, null);
                            }
                            else
                            {
                                devItemIxneren.PropInfo.SetValue(configShared, vmValItemOrdered.ItemVm.Val, null);
                            }
                            // The written value becomes the item's new default; remap rows are
                            // cloned so value and default do not share one object.
                            object localVal = null;
                            if (vmValItemOrdered.ItemVm is VM_VLANList vlanVal)
                            {
                                localVal = vlanVal.Val;
                            }
                            else
                            {
                                localVal = vmValItemOrdered.ItemVm.Val;
                            }
                            if (vmValItemOrdered.ItemVm.Val is RemapRow row)
                            {
                                localVal = row.Clone();
                            }

                            // When connected, the default is updated through the dispatcher when
                            // one is available.
                            if (IsConnected)
                            {
                                if (Dispatcher != null)
                                {
                                    Dispatcher.Invoke(() =>
                                    {
                                        if (vmValItemOrdered.ItemVm is VM_VLANList vlanVal1)
                                        {
                                            vlanVal1.ValDef = localVal;
                                        }
                                        else
                                        {
                                            vmValItemOrdered.ItemVm.ValDef = localVal;
                                        }
                                    });
                                }
                                else
                                {
                                    if (vmValItemOrdered.ItemVm is VM_VLANList vlanVal1)
                                    {
                                        vlanVal1.ValDef = localVal;
                                    }
                                    else
                                    {
                                        vmValItemOrdered.ItemVm.ValDef = localVal;
                                    }
                                }
                            }
                            else if (!IsUsb)
                            {
                                // Without a device, a non-USB model also copies the item's default
                                // into the baseline config, unless it is in file mode and
                                // `IsEnabledWriteDefault` is off.
                                if (!IsFile || IsEnabledWriteDefault)
                                {
                                    IKey configDefShared = ConfigsDef.First(key => key.GetType().Equals(devItemIxneren.Config.GetType()) && key.Key.Equals(devItemIxneren.Config.Key));
                                    if (vmValItemOrdered.ItemVm is VM_VLANList vlanList1)
                                    {
                                        // for VlanList value is container, but for def value we need to set value only
                                        devItemIxneren.PropInfo.SetValue(configDefShared, vlanList1.ValDef, null);
                                    }
                                    else
                                    {
                                        // all other cases as usual pattern
                                        devItemIxneren.PropInfo.SetValue(configDefShared, vmValItemOrdered.ItemVm.ValDef, null);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            foreach (var subGroup in vmValGroup.OrderedGroups)
            {
                OrderGroups(subGroup);
                WriteItems(subGroup);
            }
        }

        /// <summary>
        /// Looks up a renamed display name for a property; with no match, the name comes back
        /// unchanged.
        /// </summary>
        protected string RenamePropertyName(Cfg_DeviceIxneren devIxneren, IKey c, string propertyName)
        {
            if (devIxneren != null && devIxneren.RenamedProperties.Count() > 0)
            {
                var key = new KeyValuePair<IKey, string>(c, propertyName);

                // An entry matches on the original property name when `c` has the entry's config
                // type or a subclass of it. The first match wins.
                var entry = devIxneren.RenamedProperties.FirstOrDefault(x => x.Key.Value.Equals(propertyName) && (c.GetType() == x.Key.Key.GetType() || c.GetType().IsSubclassOf(x.Key.Key.GetType())));
                // A default pair with a null value means no entry matched.
                if (entry.Value != null)
                {
                    propertyName = entry.Value;
                }
            }
            return propertyName;
        }
    }
}
