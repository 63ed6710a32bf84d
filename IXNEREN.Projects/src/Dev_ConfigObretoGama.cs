/*
 * Adapts a Gama-family device configuration to the generic device-config dialog. It builds a tree
 * of view-model groups and value editors from the device's configuration keys by reflection, and
 * moves values between those editors, the device's RWItem objects and a configurator's two caches.
 * FillRoot must run first, because it stores the dialog model in devc and fills its MapAny table,
 * which every import and export uses to find the RWItem behind an editor. CreateDc or Download
 * must run before saving, reading or checking for changes, since those go through the configurator
 * in Dc. Edits travel from the editors into each item's NewValue through ImportNewValues, the
 * caches are rebuilt from the items, and ExportNewValues copies values back so each editor has a
 * default and a current value; device reads and writes block on the connection's async calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.Devices.Resources;
using IXNEREN.Share;
using IXNEREN.Translates;
using Debug = System.Diagnostics.Debug;
using System.Net.NetworkInformation;
using Binding = System.Windows.Data.Binding;
using IXNEREN.Devices;

namespace IXNEREN.Projects
{
    public class Dev_ConfigObretoGama : Dev_ConfigIxneren
    {
        VM_EventCommon myEvCom;

        /// <summary>
        /// Configurator that holds the download cache and the working cache of pending changes; it
        /// is null until CreateDc runs, which IsConfigModified tolerates by catching the failure.
        /// </summary>
        Config.DeviceConfiguratorGama Dc;
        /// <summary>
        /// Dialog model stored by FillRoot; Save, TryLoadFile and AddDefCfg dereference it, so
        /// FillRoot must have run before any of them.
        /// </summary>
        VM_DeviceConfig devc;

        /// <summary>
        /// Both constructors store the device in the Device property declared below, which the rest
        /// of the class uses for items, connection, labels and file names.
        /// </summary>
        public Dev_ConfigObretoGama(Cfg_DeviceIxnerenObretoGama device)
            : base(device)
        {
            Device = device;
        }

        public Dev_ConfigObretoGama(Cfg_DeviceIxnerenObretoGama device, bool isFile, bool isNonProject)
            : base(device, isFile, isNonProject)
        {
            Device = device;
        }

        /// <summary>
        /// Reads the current values of the download items from the device, then rebuilds the
        /// configurator with loadFromDevice true so the caches are not taken from a saved file. The
        /// item list is built once and reused on later downloads.
        /// </summary>
        public override void Download()
        {
            if (Downloaded_RWItems == null) CreateDownloaded_RWItems();
            // Blocks until the read finishes, so CreateDc below runs after it; the returned result
            // itself is discarded.
            _ = Device.NewConfig.Connection.ReadAsync(Downloaded_RWItems).Result;
            CreateDc((Cfg_DeviceIxneren)Device, true);
        }

        public override void CreateDc(Cfg_DeviceIxneren d)
        {
            CreateDc(d, false);
        }
        /// <summary>
        /// Replaces Dc with a fresh configurator and fills both caches. The saved download file is
        /// used only when it exists and loadFromDevice is false; Download passes true, so even an
        /// existing file is ignored. A false return from either update throws, and Dc is left
        /// holding the new, partly filled configurator.
        /// </summary>
        public void CreateDc(Cfg_DeviceIxneren d, bool loadFromDevice)
        {
            // The cast throws InvalidCastException when d is not a Gama device configuration.
            Dc = new Config.DeviceConfiguratorGama((Cfg_DeviceIxnerenObretoGama)(object)d);
            var useFile = File.Exists(d.ConfigDownloadFilenameFull) && !loadFromDevice;
            if (!Dc.UpdateDownloadCache(useFile))
                throw new InvalidOperationException("Cannot load from file.");
            if (!Dc.UpdateWorkingCache(useFile))
                throw new InvalidOperationException("Cannot load from file.");
        }

        /// <summary>
        /// Drops every pending edit by setting NewValue to null, so each item keeps only its Value;
        /// Read uses this before reading so no earlier edits remain on the items.
        /// </summary>
        internal static void RevertChanges(IEnumerable<RWItem> configuration)
        {
            foreach (var x in configuration)
                x.NewValue = null;
        }

        /// <summary>
        /// Fills the download item list with all items of the device's configuration and always
        /// returns true.
        /// </summary>
        private bool CreateDownloaded_RWItems()
        {
            Downloaded_RWItems = new List<RWItem>();
            Downloaded_RWItems.AddRange(Device.NewConfig);
            return true;
        }



        /// <summary>
        /// The cast throws when the configuration's connection is not a Connection.
        /// </summary>
        public override void Connect(bool fast)
        {
            ((Connection)Device.NewConfig.Connection).Connect(null);
        }

        public override void Disconnect()
        {
            ((Connection)Device.NewConfig.Connection).Disconnect();
        }

        /// <summary>
        /// Any entry in the working cache counts as a modification. Before CreateDc has run, Dc is
        /// null, the lookup throws, and the catch reports false.
        /// </summary>
        public override bool IsConfigModified()
        {
            try
            {
                return Dc.WorkingCache.Count > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override void IsLocalConfigModified(bool isModified)
        {
            this.dm.IsLocalConfigModified = isModified;
        }

        /// <summary>
        /// Pushes all dialog edits into the items, rebuilds both caches from the items, writes them
        /// to disk through SaveDef, then refreshes the description and the modified flag. Over USB
        /// nothing happens and false is returned; otherwise true is returned even when the cache
        /// rebuild threw.
        /// </summary>
        public override bool Save()
        {
            if (IsUsb) return false;
            var x = false;
            foreach (var g in devc.MyRoot.Groups)
                ImportNewValues(devc, g);

            try
            {
                // Both caches are rebuilt from the items rather than from the file, after the
                // import above, so they hold the dialog's edits.
                Dc.UpdateDownloadCache(false);
                Dc.UpdateWorkingCache(false);
            }
            catch (Exception)
            {
                // A cache failure stops in the debugger when one is attached and is otherwise
                // ignored, so the files are still written from whatever the caches hold.
                if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
            }
            SaveDef();

            RefreshDeviceInfo();

            // Recomputed after the caches are rebuilt, so the flag follows whatever is left in the
            // working cache.
            Device.IsLocalConfigModified = IsConfigModified();

            x = true;
            return x;
        }

        /// <summary>
        /// Writes the working cache to the main configuration file and the download cache to the
        /// download file, which CreateDc reads later when it exists. Nothing is written over USB.
        /// </summary>
        public override void SaveDef()
        {
            if (IsUsb) return;
            Dc.SaveFileWorking(Device.ConfigFilenameFull);
            Dc.SaveFileDefault(Device.ConfigDownloadFilenameFull);
        }

        /// <summary>
        /// Writes a complete configuration: a new cache is filled from the download cache, and the
        /// working cache is then copied onto it with CopyFromUpdate. Dialog edits count only once
        /// they have been imported into the items, because the caches are rebuilt from the items
        /// first.
        /// </summary>
        public override void SaveFile(string fname)
        {
            Dc.UpdateDownloadCache(false);
            Dc.UpdateWorkingCache(false);
            var c = new ConfigCache();
            c.CopyFrom(Dc.DownloadCache);
            c.CopyFromUpdate(Dc.WorkingCache);
            Dc.SaveToFile(fname, c);
        }

        /// <summary>
        /// Only group g and its subgroups are imported before saving, so edits in other groups
        /// reach the file only if they were imported earlier.
        /// </summary>
        public override void SaveFile(string fname, VM_DeviceConfig d, VM_Val_Group g)
        {
            ImportNewValues(d, g);
            SaveFile(fname);
        }

        /// <summary>
        /// Loads the file into the working items as Load does; SendToDevice sets the items'
        /// NewValue only and nothing goes over the connection.
        /// </summary>
        public override void LoadFile(string fname)
        {
            TryLoadFile(fname);
        }
        /// <summary>
        /// The working description wins when present; otherwise the description falls back to the
        /// downloaded one.
        /// </summary>
        protected override void RefreshDeviceInfo()
        {
            if (Dc.Description_working != null)
            {
                // Assigning only on a real difference keeps the Device.Description setter from
                // running for an unchanged value.
                if (!string.Equals(Device.Description, Dc.Description_working))
                    Device.Description = Dc.Description_working;
            }
            else if (!string.Equals(Device.Description, Dc.Description_download))
                Device.Description = Dc.Description_download;
        }

        public override void RefreshDeviceConnections()
        {
        }

        #region Dialog fill
        /// <summary>
        /// The device's configuration keys; AddDefCfg searches them to fill combo-box lists.
        /// </summary>
        public override IEnumerable<IKey> Configs
        {
            get { return Device.NewConfig.Config; }
        }

        /// <summary>
        /// Rebuilds the dialog tree from scratch. Status keys are dropped, the configured tree
        /// places the keys it names, security keys are discarded, and whatever remains is shown
        /// under an Unassigned group, one subgroup or table per type. Keys are removed from the
        /// working list as they are placed, so each key appears at most once.
        /// </summary>
        public override void FillRoot(VM_DeviceConfig d)
        {
            var root = d.MyRoot;
            devc = d;
            // Clearing the map drops editors from an earlier fill; AddDefCfg adds one entry for
            // each new value editor.
            devc.MapAny.Clear();
            var bcs = new List<IKey>();
            bcs.AddRange(Device.NewConfig.Config);
            // ToArray takes a snapshot so the list can be changed while it is iterated.
            foreach (var x in bcs.OfType<BaseStatus>().ToArray())
                bcs.Remove(x);


            root.Groups.Clear();
            root.Permissions = Permissions;

            // Every group and item binds ShowKeys to this object, so changing it here updates the
            // whole tree.
            BindingOperations.SetBinding(root, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });

            AddCfgTreeItems(root, bcs, CfgTree.Tree);

            // Unassigned
            GetListAndRemove(bcs, typeof(SecurityBaseConfig));
            // Security keys that the tree did not place were just removed and are not listed as
            // unassigned. Each loop pass takes the first remaining key and removes every key
            // assignable to that key's type, so the list shrinks by at least one and the loop
            // ends; for keys typed A, B, A, the first pass groups both A keys and the second pass
            // the B key.
            if (bcs.Count > 0)
            {
                var gc = new VM_Val_Group();
                BindingOperations.SetBinding(gc, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });
                gc.Permissions = Permissions;
                gc.GroupText = TM_Text.Unassigned;
                root.Groups.Add(gc);
                while (bcs.Count() > 0)
                {
                    var bbc = bcs[0];
                    var vv = GetListAndRemove(bcs, bbc.GetType());
                    AddVr(gc, vv);
                }
            }
        }

        /// <summary>
        /// Reads every item from the device, but only group g and its subgroups are refreshed in
        /// the dialog. A null group does nothing, not even the read.
        /// </summary>
        public override void Read(VM_DeviceConfig d, VM_Val_Group g)
        {
            if (g == null)
                return;

            // Snapshot of the download cache before anything changes; it is restored below.
            var ddcSave = Dc.SaveSMLConfigDefault();
            RevertChanges(Device.NewConfig);
            // Blocks until the read completes, so the download cache taken next includes the
            // values read from the device.
            _ = Device.NewConfig.Connection.ReadAsync(Device.NewConfig).Result;
            Dc.UpdateDownloadCache(false);
            var ddcReadFromDevice = Dc.SaveSMLConfigDefault();
            // The earlier snapshot goes back in as the download cache, and the values read from
            // the device go into the working cache, so the device's values show as changes against
            // the previous download.
            Dc.UpdateDownloadCache(ddcSave);
            Dc.UpdateWorkingCache(ddcReadFromDevice);

            ExportNewValues(Dc, d, g);
        }

        /// <summary>
        /// When IsEnabledWriteDefault is false, the edits in g's subgroups are imported, all items
        /// are written to the device, and those subgroups are refreshed from the items. Items
        /// placed directly in g, and not in a subgroup, are neither imported nor refreshed.
        /// </summary>
        public override void Write(VM_DeviceConfig d, VM_Val_Group g)
        {
            if (g == null)
                return;

            if (!IsEnabledWriteDefault)
            {
                foreach (var gg in g.Groups)
                    ImportNewValues(d, gg);
                // Blocks until the write completes, so the export below shows the values the
                // device accepted and write errors reach the caller.
                Device.NewConfig.Connection.WriteAsync(Device.NewConfig).GetAwaiter().GetResult();

                foreach (var gg in g.Groups)
                    ExportNewValues(Device, d, gg);
            }
            else
            {
                // With IsEnabledWriteDefault set nothing is sent here: the download cache is
                // rebuilt from the items and the working cache is emptied, after which
                // IsConfigModified reports false.
                Dc.UpdateDownloadCache(false);
                Dc.WorkingCache.Clear();
            }
        }

        /// <summary>
        /// Sets each editor's default from the download cache and its current value from the
        /// working cache. The lookup uses the section named by the group's Key and the entry named
        /// by the editor's property. Subgroups are handled recursively.
        /// </summary>
        internal static void ExportNewValues(Config.DeviceConfiguratorGama dc, IVM_DeviceCommon d, VM_Val_Group g)
        {
            if (g == null)
                return;

            foreach (var v in g.Items)
            {
                try
                {
                    var dit = (Dev_ItemIxneren)d.MapAny[v.ItemVm];
                    // First throws when the section has no entry for the property; the empty catch
                    // then leaves the editor's values as they were and moves on to the next item.
                    v.ItemVm.ValDef = dc.DownloadCache[g.Key].Where(x => x.Key == dit.PropInfo.Name).First().Value;
                    v.ItemVm.Val = dc.WorkingCache[g.Key].Where(x => x.Key == dit.PropInfo.Name).First().Value;
                }
                catch (Exception)
                {
                }
            }
            foreach (var gg in g.Groups)
                ExportNewValues(dc, d, gg);
        }

        /// <summary>
        /// Copies item state to the editors: the default becomes the item's Value, and the current
        /// value becomes NewValue, or the default when no edit is pending. With Value 5, a null
        /// NewValue gives both 5, and a NewValue of 7 gives current 7. Unlike the cache overload,
        /// failures are rethrown.
        /// </summary>
        internal static void ExportNewValues(Cfg_DeviceIxnerenObretoGama device, IVM_DeviceCommon d, VM_Val_Group g)
        {
            var configs = device.NewConfig.Config;
            if (g == null)
            {
                return;
            }

            foreach (var v in g.Items)
            {
                try
                {
                    var dit = (Dev_ItemIxneren)d.MapAny[v.ItemVm];
                    // The key's property holds the RWItem whose Value and NewValue feed the
                    // editor.
                    var cc = dit.PropInfo.GetValue(dit.Config) as RWItem;
                    // Comparing before assigning skips setting a value that is already equal.
                    if (!object.Equals(cc.Value, v.ItemVm.ValDef))
                    {
                        v.ItemVm.ValDef = cc.Value;
                    }
                    if (cc.NewValue == null)
                    {
                        v.ItemVm.Val = v.ItemVm.ValDef;
                    }
                    else if (!object.Equals(cc.NewValue, v.ItemVm.Val))
                    {
                        v.ItemVm.Val = cc.NewValue;
                    }
                }
                catch (Exception)
                {
                    throw;

                }
            }
            foreach (var gg in g.Groups)
                ExportNewValues(device, d, gg);
        }

        /// <summary>
        /// Does the reverse of the item overload of ExportNewValues. An editor flagged as changed
        /// stores its value as NewValue; an unchanged editor clears a NewValue that differs from
        /// Value. For example, Value 5, NewValue 7 and IsChanged false give a null NewValue. A
        /// group with null Items is skipped along with its subgroups.
        /// </summary>
        void ImportNewValues(VM_DeviceConfig d, VM_Val_Group g)
        {
            if (g == null || g.Items == null)
                return;
            foreach (var v in g.Items)
            {
                try
                {
                    var dit = (Dev_ItemIxneren)d.MapAny[v.ItemVm];
                    var cc = dit.PropInfo.GetValue(dit.Config) as RWItem;
                    if (v.IsChanged)
                    {
                        if (cc.NewValue == null || !cc.NewValue.Equals(v.ItemVm.Val))
                            cc.NewValue = v.ItemVm.Val;
                    }
                    else
                    {
                        if (!v.IsChanged && cc.NewValue != null && !cc.NewValue.Equals(cc.Value))
                        {
                            cc.NewValue = null;
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            foreach (var gg in g.Groups)
                ImportNewValues(d, gg);
        }
        /// <summary>
        /// Removes and returns every key whose runtime type is t or derives from or implements it,
        /// so later callers no longer see those keys. A null type returns an empty array and leaves
        /// the list unchanged.
        /// </summary>
        IKey[] GetListAndRemove(List<IKey> bcs, Type t)
        {
            if (t == null)
                return new BaseConfig[] { };
            var found = bcs.Where(w => t.IsAssignableFrom(w.GetType())).ToArray();
            foreach (var x in found)
                bcs.Remove(x);
            return found;
        }
        /// <summary>
        /// Walks the configured tree depth-first. A leaf names a type in the DevicesIxneren
        /// assembly and places all remaining keys of that type. A branch becomes a group titled
        /// from resources, then translations, then the raw key, and is kept only if something was
        /// placed beneath it. Because keys are consumed, an earlier leaf whose type is a base of a
        /// later leaf's type takes those keys first.
        /// </summary>
        void AddCfgTreeItems(VM_Val_Group v, List<IKey> bcs, List<CfgTreeItem> items)
        {
            foreach (var item in items)
            {
                if (item.Group.Count == 0)
                {
                    // Type.GetType returns null when the name does not resolve, and
                    // GetListAndRemove turns that into an empty result.
                    var t = Type.GetType("IXNEREN.Simuland4.Devices." + item.Key + ", DevicesIxneren");
                    var found = GetListAndRemove(bcs, t);
                    AddVr(v, found);
                }
                else
                {
                    var vt = new VM_Val_Group();
                    BindingOperations.SetBinding(vt, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });
                    vt.Permissions = Permissions;
                    vt.GroupText = TM_Text.ResourceManager.GetString(item.Key) ?? Translate.GetConfigString(item.Key) ?? item.Key;
                    vt.Key = item.Key;
                    AddCfgTreeItems(vt, bcs, item.Group);
                    if (vt.Groups.Count > 0)
                        v.Groups.Add(vt);
                }
            }
        }
        /// <summary>
        /// Places the keys of one type under v. A single key that is not an IForceTable gets its
        /// own group listing its properties directly. Several keys, or a table-forced key, get a
        /// parent group with a table, plus one subgroup and one table row per displayed key.
        /// Nothing is added when every key's type carries ValueDoNotDisplay.
        /// </summary>
        void AddVr(VM_Val_Group v, IKey[] cc)
        {
            if (cc.Length == 0)
                return;
            if (cc.Length == 1 && !(cc[0] is IForceTable))
            {
                var vv = new VM_Val_Group();
                BindingOperations.SetBinding(vv, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });
                vv.Permissions = Permissions;
                vv.GroupText = cc[0].Config();
                vv.Key = cc[0].Key;
                AddDefCfg(vv, cc[0]);
                v.Groups.Add(vv);
                return;
            }
            if (cc.All(x => x.GetType().GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), true).Length > 0))
                return;

            var vp = new VM_Val_Group();
            BindingOperations.SetBinding(vp, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });
            vp.Permissions = Permissions;
            vp.GroupText = cc.ConfigGroup();
            vp.Key = cc[0].Key;

            // AddTab creates the table for the parent group, and AddTabRow is then called once for
            // each displayed key.
            var table = AddTab(vp);

            // ix counts displayed keys only, starting at 1, and numbers the IP watch titles. The
            // second displayed watch with port name P1 is titled with its config text followed by
            // "2 (P1)", and without a port name just by "2".
            int ix = 0;
            foreach (var cAny in cc)
            {
                var vv = new VM_Val_Group();
                BindingOperations.SetBinding(vv, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });
                vv.Permissions = Permissions;
                vv.Key = cAny.Key;
                // Hidden keys still get a subgroup object here, but it is never added to the
                // parent.
                if (cAny.GetType().GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), true).Length == 0)
                {
                    ix++;
                    var groupText = cAny.Key;
                    // A key that is both a port and an IP watch takes the port name, because the
                    // port test comes first.
                    if (cAny is IPortConfig)
                        groupText = ((IPortConfig)cAny).PortName;
                    else if (cAny is IpWatchBaseConfig)
                    {
                        var igp = (IpWatchBaseConfig)cAny;
                        if (igp.PortName != null && igp.PortName.Length > 0)
                            groupText = string.Format("{0} {1} ({2})", cAny.Config(), ix, igp.PortName);
                        else
                            groupText = string.Format("{0} {1}", cAny.Config(), ix);
                    }
                    else
                    {

                        // Other keys are titled by their user label; the handler keeps the
                        // subgroup title in step when the label text changes later.
                        var label = C_Label.GetLabel(Device.Labels, cAny);
                        label.PropertyChanged += (sender, e) =>
                        {
                            if (e.PropertyName == nameof(label.Text))
                                vv.GroupText = label.Text;
                        };
                        groupText = label.Text;
                        vv.GroupUserLabel = label;
                    }
                    vv.GroupText = groupText;
                    vv.Tag = cAny;
                    AddDefCfg(vv, cAny);
                    vp.Groups.Add(vv);
                    AddTabRow(table, vv, cAny);
                }
            }

            v.Groups.Add(vp);
        }
        /// <summary>
        /// Creates one editor item per public property of key c. Properties with OrderAttribute
        /// come first in ascending Order, then the rest. Button properties become button editors.
        /// Other displayed properties must hold an RWItem whose generic argument picks the editor
        /// type; properties that cannot be read, have an unhandled type or an unhandled display
        /// type are skipped. Each value editor is mapped to its key and property in devc.MapAny.
        /// </summary>
        void AddDefCfg(VM_Val_Group g, IKey c)
        {
            var ti = c
                .GetType()
                .GetProperties()
                .Where(p => p.GetCustomAttributes(typeof(OrderAttribute), true).Length > 0)
                .OrderBy(p =>
                    ((OrderAttribute)p.GetCustomAttributes(typeof(OrderAttribute), true)[0]).Order
                    );
            var tt = c
                .GetType()
                .GetProperties()
                .Where(p => p.GetCustomAttributes(typeof(OrderAttribute), true).Length == 0);
            // Union keeps the ordered properties first; the two sequences cannot overlap, since
            // they split on the same attribute.
            foreach (PropertyInfo pi in ti.Union(tt))
            {
                var i = new VM_Val_Item();
                i.Permissions = Permissions;
                var bs = BindingOperations.SetBinding(i, PermissionsObject.ShowKeysProperty, new Binding("ShowKeys") { Source = this });
                string x;
                try
                {
                    // The renamed property name is tried first; any exception from the rename or
                    // the lookup falls back to the plain property name.
                    var newPropName = RenamePropertyName(Device, c, pi.Name);
                    x = c.ConfigProperty(newPropName);
                }
                catch (Exception)
                {
                    x = c.ConfigProperty(pi.Name);
                }

                i.ItemText = x;
                // The item key joins the key's type name and the property name, so property P on
                // type T gives T_P.
                i.Key = string.Concat(c.GetType().Name, "_", pi.Name);
                x = i.ItemText;

                var dit = new Dev_ItemIxneren();
                dit.Config = c;
                dit.PropInfo = pi;

                if (pi.GetCustomAttributes(typeof(ValueButtonAttribute), true).Length > 0)
                {
                    x = Translates.Translate.GetConfigPropertyString(c.GetType().Name, pi.Name);
                    var bat = (ValueButtonAttribute)pi.GetCustomAttributes(typeof(ValueButtonAttribute), true)[0];
                    // Button editors carry the translated label and the attribute's button value,
                    // and read-only properties make them non-editable.
                    var vmbut = new VM_ButtonVal() { Label = x, ButEnum = bat.ButtonEnum };

                    i.ItemVm = vmbut;
                    vmbut.IsEditable = pi.GetCustomAttributes(typeof(ValueReadOnlyAttribute), true).Length == 0;
                    g.Items.Add(i);
                }
                else if (pi.GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), true).Length == 0)
                {
                    object val = "", defaultVal = null;
                    Type objType;
                    try
                    {
                        var vhp = (RWItem)pi.GetValue(c);
                        // A pending edit is shown only when it differs from the current Value,
                        // which is always the default. A null property value, a value that is not
                        // an RWItem, or a non-generic item throws, and the catch skips the
                        // property.
                        if (vhp.NewValue != null && !object.Equals(vhp.Value, vhp.NewValue))
                            val = vhp.NewValue;
                        else
                            val = vhp.Value;
                        defaultVal = vhp.Value;
                        objType = vhp.GetType().GetGenericArguments()[0];
                    }
                    catch { continue; }
                    if (objType.Equals(typeof(bool)) || objType.Equals(typeof(bool?)))
                        i.ItemVm = new VM_BoolVal() { Label = x, Val = val, ValDef = defaultVal };
                    else if (objType.Equals(typeof(MultiBools)))
                        i.ItemVm = new VM_BoolMultiVal() { Label = x, Val = val, ValDef = defaultVal };
                    else if (objType.Equals(typeof(MultiEnums)))
                        i.ItemVm = new VM_VLANList() { Label = x, Val = val, ValDef = defaultVal };
                    else if (objType.IsEnum)
                    {
                        if (pi.GetCustomAttributes(typeof(ValueRadioButtonAttribute), true).Length > 0)
                            i.ItemVm = new VM_RadioVal() { Label = x, EnumType = objType, Val = val, ValDef = defaultVal };
                        else
                            i.ItemVm = new VM_EnumVal() { Label = x, EnumType = objType, Val = val, ValDef = defaultVal };
                    }
                    else if (objType.Equals(typeof(string)))
                    {
                        // Strings marked NumericValue are edited with the integer editor.
                        if (pi.GetCustomAttributes(typeof(NumericValue), true).Length > 0)
                            i.ItemVm = new VM_IntVal() { Label = x, Val = val, ValDef = defaultVal };
                        else
                        {
                            var wrn = string.Empty;
                            var war = pi.GetCustomAttributes(typeof(TextWarningTranslateKeyAttribute), true);
                            // A warning is looked up only when exactly one warning attribute is
                            // present; lookup failures leave the warning empty.
                            if (war.Length == 1)
                            {
                                try
                                {
                                    wrn = TM_Text.ResourceManager.GetString(((TextWarningTranslateKeyAttribute)war[0]).WarningTranslateKey, System.Globalization.CultureInfo.CurrentCulture);
                                }
                                catch (Exception)
                                {
                                }
                            }
                            var vsv = new VM_StringVal() { Label = x, Val = val, ValDef = defaultVal, Warning = wrn };
                            i.ItemVm = vsv;

                            if (pi.GetCustomAttributes(typeof(TextValueControlMaxLength), true).Length > 0)
                            {
                                var ss = (TextValueControlMaxLength)pi.GetCustomAttributes(typeof(TextValueControlMaxLength), true)[0];
                                vsv.MaxLength = ss.MaxLength;
                            }
                            if (pi.GetCustomAttributes(typeof(RegexAllowedCharsAttribute), true).Length > 0)
                            {
                                var se = (RegexAllowedCharsAttribute)pi.GetCustomAttributes(typeof(RegexAllowedCharsAttribute), true)[0];
                                vsv.RegexAllowedChars = se.RegexAllowedChars;
                            }
                            if (pi.GetCustomAttributes(typeof(ValidationRegexAttribute), true).Length > 0)
                            {
                                var vra = (ValidationRegexAttribute)pi.GetCustomAttributes(typeof(ValidationRegexAttribute), true)[0];
                                vsv.ValidationRegex = vra.ValidationRegex;
                            }
                        }
                    }
                    else if (objType.Equals(typeof(IpAddr)))
                    {
                        var mode = EIpMode.Any;
                        IPAddressRange ipr = null;
                        var allowZeros = true;
                        var hiprr = pi.GetCustomAttributes(typeof(IpRangeAttribute), true);
                        // The IP mode is chosen in order: an explicit range with its own zero
                        // rule, then unicast, then multicast, then DeviceOnly without zeros for
                        // IpIxnerenConfig keys, otherwise Any with zeros allowed.
                        if (hiprr.Length > 0)
                        {
                            mode = EIpMode.UserRange;
                            ipr = (hiprr.First() as IpRangeAttribute).Range;
                            allowZeros = (hiprr.First() as IpRangeAttribute).AllowZeros;
                        }
                        else if (pi.GetCustomAttributes(typeof(UnicastIpAttribute), true).Length > 0)
                            mode = EIpMode.Unicast;
                        else if (pi.GetCustomAttributes(typeof(MulticastIpAttribute), true).Length > 0)
                            mode = EIpMode.Multicast;
                        else if (c is IpIxnerenConfig)
                        {
                            mode = EIpMode.DeviceOnly;
                            allowZeros = false;
                        }
                        i.ItemVm = new VM_IpVal() { Label = x, Val = val, ValDef = defaultVal, IpMode = mode, IpRange = ipr, AllowZeros = allowZeros };
                    }
                    else if (objType.Equals(typeof(IpMask)))
                    {
                        i.ItemVm = new VM_IpMaskVal() { Label = x, Val = val, ValDef = defaultVal };

                    }
                    else if (objType.Equals(typeof(MacAddr)) || objType.Equals(typeof(PhysicalAddress)))
                    {
                        var vm = new VM_MacVal() { Label = x, Val = val, ValDef = defaultVal };
                        // MAC editors show the IP field only for static MAC keys.
                        if (c is StaticMacBaseConfig)
                        {
                            vm.IpVisibility = Visibility.Visible;
                        }

                        i.ItemVm = vm;
                    }
                    else if (objType.Equals(typeof(uint)) || objType.Equals(typeof(int)) || objType.Equals(typeof(long)))
                    {
                        if (pi.GetCustomAttributes(typeof(DisplayTypeAttribute), true).Length > 0)
                        {
                            var attpi = pi.GetCustomAttributes(typeof(DisplayTypeAttribute), true).OfType<DisplayTypeAttribute>().First();
                            var attLabel = pi.GetCustomAttributes(typeof(BindingLabelAttribute), true).OfType<BindingLabelAttribute>().FirstOrDefault();
                            // Only the combo-box display type is handled; any other display type
                            // skips the property through the continue below.
                            if (attpi.RequiredType == typeof(VM_ComboBoxVal))
                            {
                                var labelType = attLabel?.InterfaceLabel;

                                i.ItemVm = new VM_ComboBoxVal() { Label = x, Val = val, ValDef = defaultVal };

                                if (labelType != null)
                                {
                                    // Each matching key becomes one entry whose Value is its index
                                    // in this array, so the stored integer selects the j-th key of
                                    // that type in Configs order; three matching keys give values
                                    // 0, 1 and 2. Entries read as label text plus the prefix in
                                    // brackets and follow later label renames. Without a
                                    // BindingLabelAttribute the list stays empty.
                                    var finded1 = this.Configs.Where(key => labelType.IsAssignableFrom(key.GetType())).ToArray();
                                    for (int j = 0; j < finded1.Length; j++)
                                    {
                                        C_Enum_Translate newItem = new C_Enum_Translate { Value = j, Enabled = true, ReadOnly = false, DoNotDisplay = false };
                                        if (labelType != null)
                                        {
                                            var c_label = C_Label.GetLabel(this.Device.Labels, finded1[j]);
                                            var prefix = C_Label.GetPrefix(finded1[j]);
                                            newItem.Label = string.Format("{0} [{1}]", c_label.Text, prefix);

                                            c_label.PropertyChanged += (sender, e) => { if (e.PropertyName == nameof(c_label.Text)) newItem.Label = string.Format("{0} [{1}]", c_label.Text, prefix); };
                                        }
                                        else
                                            newItem.Label = C_Label.GetPrefix(finded1[j]);

                                        ((VM_ComboBoxVal)i.ItemVm).MyList.Add(newItem);
                                    }
                                }
                            }
                            else
                                continue;
                        }
                        else
                        {
                            if (objType.Equals(typeof(int)) || objType.Equals(typeof(long)))
                            {
                                i.ItemVm = new VM_IntVal() { Label = x, Val = val, ValDef = defaultVal };
                                var intVm = (VM_IntVal)i.ItemVm;
                                if (pi.GetCustomAttributes(typeof(ValueMinValueAttribute), true).Length > 0)
                                {
                                    var vmin = (ValueMinValueAttribute)pi.GetCustomAttributes(typeof(ValueMinValueAttribute), true)[0];
                                    intVm.MinVal = vmin.MinValue;
                                }
                                if (pi.GetCustomAttributes(typeof(ValueMaxValueAttribute), true).Length > 0)
                                {
                                    var vmax = (ValueMaxValueAttribute)pi.GetCustomAttributes(typeof(ValueMaxValueAttribute), true)[0];
                                    intVm.MaxVal = vmax.MaxValue;
                                }
                                // A sibling property named with the MaxValue suffix, for example
                                // PMaxValue for property P, overrides the attribute maximum with
                                // its current value, cast to int.
                                if (c.GetType().GetProperties().Where(prop => prop.Name == pi.Name + "MaxValue").Count() > 0)
                                {
                                    intVm.MaxVal = (int)c.GetType().GetProperties().Where(prop => prop.Name == pi.Name + "MaxValue").SingleOrDefault().GetValue(c);
                                }
                            }
                            else if (objType.Equals(typeof(uint)))
                            {
                                var vmm = new VM_UIntVal() { Label = x, Val = val, ValDef = defaultVal };
                                i.ItemVm = vmm;
                                if (pi.GetCustomAttributes(typeof(ValueMinValueAttribute), true).Length > 0)
                                {
                                    var vmin = (ValueMinValueAttribute)pi.GetCustomAttributes(typeof(ValueMinValueAttribute), true)[0];
                                    vmm.MinValUInt = (uint)vmin.MinValue;
                                }
                                if (pi.GetCustomAttributes(typeof(ValueMaxValueAttribute), true).Length > 0)
                                {
                                    var vmax = (ValueMaxValueAttribute)pi.GetCustomAttributes(typeof(ValueMaxValueAttribute), true)[0];
                                    vmm.MaxValUInt = (uint)vmax.MaxValue;
                                }
                                if (c.GetType().GetProperties().Where(prop => prop.Name == pi.Name + "MaxValue").Count() > 0)
                                {
                                    // Same sibling-property rule as for int, with the value cast
                                    // to uint.
                                    vmm.MaxValUInt = (uint)c.GetType().GetProperties().Where(prop => prop.Name == pi.Name + "MaxValue").SingleOrDefault().GetValue(c);
                                }
                            }
                            else
                                throw new NotImplementedException(string.Concat("File: ", new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileName(), "\r\nLine: ", new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileLineNumber().ToString()));

                            if (pi.GetCustomAttributes(typeof(ValueShowHexAttribute), true).Length > 0)
                            {
                                ((VM_IntVal)i.ItemVm).HexDisplay = true;
                            }
                            if (pi.GetCustomAttributes(typeof(ValueDecimalPointAttribute), true).Length > 0)
                            {
                                var vd = (ValueDecimalPointAttribute)pi.GetCustomAttributes(typeof(ValueDecimalPointAttribute), true)[0];
                                ((VM_IntVal)i.ItemVm).DecPlaces = vd.DecimalPlaces;
                            }
                            if (pi.GetCustomAttributes(typeof(ValueIncValueAttribute), true).Length > 0)
                            {
                                var vi = (ValueIncValueAttribute)pi.GetCustomAttributes(typeof(ValueIncValueAttribute), true)[0];
                                ((VM_IntVal)i.ItemVm).IncVal = vi.IncValue;
                            }
                            // One step attribute sets a single step. Several build step ranges,
                            // one per attribute, and each of them needs MinValue and MaxValue set,
                            // because .Value throws on null.
                            if (pi.GetCustomAttributes(typeof(ValueStepAttribute), true).Length == 1)
                            {
                                var vi = (ValueStepAttribute)pi.GetCustomAttributes(typeof(ValueStepAttribute), true)[0];
                                ((VM_IntVal)i.ItemVm).StepVal = vi.StepValue;
                            }
                            else if (pi.GetCustomAttributes(typeof(ValueStepAttribute), true).Length > 1)
                            {
                                for (int j = 0; j < pi.GetCustomAttributes(typeof(ValueStepAttribute), true).Length; j++)
                                {
                                    var vi = (ValueStepAttribute)pi.GetCustomAttributes(typeof(ValueStepAttribute), true)[j];
                                    if (((VM_IntVal)i.ItemVm).MultiStepRanges is null)
                                        ((VM_IntVal)i.ItemVm).MultiStepRanges = new MultiRangesStep<double>();

                                    ((VM_IntVal)i.ItemVm).MultiStepRanges.AddRange(vi.MinValue.Value, vi.MaxValue.Value, vi.StepValue);
                                }
                            }

                        }
                    }
                    else
                        continue;
                    // Every value editor that reaches this point is editable unless its property
                    // is read-only, is mapped for import and export, and is added to the group;
                    // unmatched types left earlier through continue.
                    i.PropertyChanged += i.ItemVm.ItemTextPropertyChanged;
                    i.ItemVm.IsEditable = pi.GetCustomAttributes(typeof(ValueReadOnlyAttribute), true).Length == 0;
                    devc.MapAny.Add(i.ItemVm, dit);
                    g.Items.Add(i);
                }
            }
        }
        #endregion

        /// <summary>
        /// Applies a configuration file on top of the current state. Dialog edits are imported into
        /// the items, the caches are rebuilt from the items, the file's values are copied onto the
        /// working cache and passed to SendToDevice, and the dialog is then refreshed from the
        /// items. It always returns null, and it needs FillRoot and CreateDc to have run, since it
        /// uses devc and Dc.
        /// </summary>
        public override BaseError[] TryLoadFile(string fname)
        {
            foreach (var g in devc.MyRoot.Groups)
                ImportNewValues(devc, g);
            try
            {
                Dc.UpdateDownloadCache(false);
                Dc.UpdateWorkingCache(false);
            }
            catch (Exception)
            {
                // As in Save, a cache failure only breaks into an attached debugger, and loading
                // goes on.
                if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
            }
            var cc = DeviceConfigurator.LoadFromFile(fname);
            // The loaded values are copied onto the working cache with CopyFromUpdate, and the
            // merged working cache is what SendToDevice receives.
            Dc.WorkingCache.CopyFromUpdate(cc);
            Dc.SendToDevice(Dc.WorkingCache);
            // The dialog is refreshed from the items rather than from the caches.
            foreach (var g in devc.MyRoot.Groups)
                ExportNewValues(Device, devc, g);
            return null;
        }

        /// <summary>
        /// The device as the Gama configuration type; both constructors set it.
        /// </summary>
        public Cfg_DeviceIxnerenObretoGama Device { get; set; }
        /// <summary>
        /// Items that Download reads, built once from NewConfig on first use.
        /// </summary>
        public List<RWItem> Downloaded_RWItems { get; set; }
    }

}
