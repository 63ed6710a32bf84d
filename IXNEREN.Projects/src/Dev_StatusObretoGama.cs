/*
 * Builds the view-model tree that shows a device's status values and keeps a saveable DeviceStatus
 * for that device. The constructor first reads the values (tables through SnmpGetTable, then
 * everything through ReadAsync), and FillRoot later turns the device's status keys into nested
 * groups. It follows the CfgTree status layout and puts any key the layout does not claim under an
 * Unassigned group. AddVr, AddTable and AddDefCfg use reflection to make one item view-model per
 * property and record each one in devs.MapAny. AddTabRowLabel then relies on that map, so FillRoot
 * must set devs before any of these helpers run. Every group and item binds its ShowKeys to this
 * object's ShowKeys property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using IXNEREN.Devices;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.Devices.Resources;
using IXNEREN.Translates;

namespace IXNEREN.Projects
{
    /// <summary>
    /// Status page for a Cfg_DeviceIxnerenObretoGama device, built on Dev_StatusAny.
    /// </summary>
    public class Dev_StatusObretoGama : Dev_StatusAny
    {
        #region Constructors (1) 

        public Dev_StatusObretoGama(Cfg_DeviceIxnerenObretoGama device)
        {
            // Device must be assigned before CreateDs, because CreateDs reads the connection and
            // status collections through the Device property, not its parameter.
            Device = device;
            CreateDs(Device);
            // Ds is built only after the initial read, from the device's Dev object.
            Ds = new DeviceStatus(Device.Dev);
        }

        #endregion Constructors 
        public void CreateDs(Cfg_DeviceIxnerenObretoGama device)
        {
            try
            {
                // Table-typed status items are fetched with a table request first; the full status
                // collection is then read in one ReadAsync call.
                device.NewConfig.Connection.SnmpGetTable(Device.NewConfig.StatusEnumerable.OfType<RWTableItem>());
                device.NewConfig.Connection.ReadAsync(Device.NewConfig.StatusEnumerable);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Status snapshot created in the constructor; SaveStatusFile writes it.
        /// </summary>
        public DeviceStatus Ds;

        /// <summary>
        /// Backing field for ShowKeys; it is false until set.
        /// </summary>
        bool _ShowKeys;
        /// <summary>
        /// Source of the ShowKeys bindings of the groups built here.
        /// </summary>
        public bool ShowKeys
        {
            get
            {
                return _ShowKeys;
            }
            set
            {
                _ShowKeys = value;
                // Raising the notification updates every group and item whose ShowKeysProperty is
                // bound to this property, including groups already in the tree.
                DoPropertyChanged("ShowKeys");
            }
        }


        #region Methods (8) 

        // Public Methods (3) 

        public override void SaveStatusFile(string fileName)
        {
            // Calls SaveAsDefault on Ds and then SaveFileDefault with the given name, in that
            // order.
            Ds.SaveAsDefault();
            Ds.SaveFileDefault(fileName);
        }

        /// <summary>
        /// Re-reads the status values and passes each child group of g to
        /// Dev_ConfigObretoGama.ExportNewValues together with the device and d.
        /// </summary>
        public override void Read(VM_DeviceStatus d, VM_Val_Group g)
        {
            // A null group returns before any read is started.
            if (g == null)
                return;
            Device.NewConfig.Connection.ReadAsync(Device.NewConfig.StatusEnumerable);
            foreach (var gi in g.Groups)
            {
                Dev_ConfigObretoGama.ExportNewValues(Device, d, gi);
            }
        }

        public override void FillRoot(VM_DeviceStatus d)
        {
            // devs is shared state: AddDefCfg adds to devs.MapAny and AddTabRowLabel looks items
            // up in it, so it is stored before the tree is built.
            devs = d;
            // The map is cleared so that a second FillRoot does not keep entries for view-models
            // from the previous tree.
            devs.MapAny.Clear();
            List<IKey> bcs = new List<IKey>();
            bcs.AddRange(Device.NewConfig.Status);
            // ToArray takes a snapshot so that bcs can be changed while this loop runs; removing
            // from the list while OfType enumerates it directly would throw. All BaseStatus keys
            // are left out of the tree.
            foreach (BaseStatus check_me in bcs.OfType<BaseStatus>().ToArray())
                bcs.Remove(check_me);

            var v = devs.MyRoot;
            v.Groups.Clear();
            v.Permissions = Permissions;
            // The root binds ShowKeys too, so toggling ShowKeys reaches the whole tree.
            BindingOperations.SetBinding(v, PermissionsObject.ShowKeysProperty, new Binding(nameof(ShowKeys)) { Source = this });
            // AddCfgTreeItems removes every key it places, so bcs afterwards holds only the keys
            // that the status layout did not claim.
            AddCfgTreeItems(v, bcs, IXNEREN.Simuland4.Devices.Resources.CfgTree.TreeStatus);
            if (bcs.Count > 0)
            {
                var g = new VM_Val_Group();
                BindingOperations.SetBinding(g, PermissionsObject.ShowKeysProperty, new Binding(nameof(ShowKeys)) { Source = this });
                g.Permissions = Permissions;
                g.GroupText = TM_Text.Unassigned;
                v.Groups.Add(g);
                // Each pass takes the runtime type of the first remaining key and removes every
                // key assignable to it, so at least one key goes per pass and the loop ends. For
                // example, [A1, B1, A2] gives one group for A1 and A2, then one for B1.
                while (bcs.Count() > 0)
                {
                    var type = bcs[0].GetType();
                    AddVr(g, GetListAndRemove(bcs, type));
                }
            }
        }

        // Private Methods (5) 

        private bool LoadRWItems()
        {
            // Replaces the list with a new snapshot of the current status collection; it always
            // returns true.
            Downloaded_RWItems = new List<RWItem>();
            Downloaded_RWItems.AddRange(Device.NewConfig.StatusEnumerable);
            return true;
        }


        /// <summary>
        /// Walks the layout tree recursively in its own order, so the display order follows the
        /// layout, not bcs. Each key is removed from bcs when placed, so a key matched by two
        /// leaves appears only under the first.
        /// </summary>
        private void AddCfgTreeItems(VM_Val_Group v, List<IKey> bcs, List<CfgTreeItem> items)
        {
            // Leaf node: its Key names a status class in DevicesIxneren; Type.GetType returns null
            // when no such class exists, and GetListAndRemove then yields an empty array so
            // nothing is added.
            foreach (var i in items)
            {
                if (i.Group.Count == 0)
                {
                    var t = Type.GetType("IXNEREN.Simuland4.Devices." + i.Key + ", DevicesIxneren");
                    AddVr(v, GetListAndRemove(bcs, t));
                }
                else
                {
                    var g = new VM_Val_Group();
                    BindingOperations.SetBinding(g, PermissionsObject.ShowKeysProperty, new Binding(nameof(ShowKeys)) { Source = this });
                    g.Permissions = Permissions;

                    // The group title tries the TM_Text resources first, then
                    // Translate.GetConfigString, then the raw key.
                    g.GroupText = Translates.TM_Text.ResourceManager.GetString(i.Key)
                                 ?? Translate.GetConfigString(i.Key)
                                 ?? i.Key;
                    g.Key = i.Key;
                    AddCfgTreeItems(g, bcs, i.Group);
                    // A branch is kept only if something was placed under it, so layout branches
                    // with no matching status keys vanish.
                    if (g.Groups.Count > 0)
                        v.Groups.Add(g);
                }
            }
        }

        /// <summary>
        /// Shows a table-valued property of c as a group holding one table, with one child group
        /// and one table row per displayed entry.
        /// </summary>
        private void AddTable(VM_Val_Group v, IKey c, RWTableItem table, string tableName)
        {
            var g = new VM_Val_Group();
            BindingOperations.SetBinding(g, PermissionsObject.ShowKeysProperty, new Binding(nameof(ShowKeys)) { Source = this });
            g.Permissions = Permissions;
            // The title is the translated name of the property named tableName on c.
            g.GroupText = CfgTranslate.ConfigProperty(c, tableName);
            g.Key = c.Key;
            var t = AddTab(g);
            int iRows = 0;
            // eNo advances only for displayed entries, so hidden ones leave no gap: shown, hidden,
            // shown become "Entry 1" and "Entry 2".
            int eNo = 1;
            foreach (IKey cc in table)
            {
                var gg = new VM_Val_Group();
                BindingOperations.SetBinding(gg, PermissionsObject.ShowKeysProperty, new Binding(nameof(ShowKeys)) { Source = this });
                gg.Permissions = Permissions;
                // gg is also built for hidden entries but is then dropped without being added
                // anywhere.
                gg.Key = cc.Key;

                //Don't display the ValueDoNotDisplayAttribute
                if (!((cc.GetType().GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), true).Length > 0)))
                {
                    iRows++;
                    gg.GroupText = $"{"Entry"} {eNo++}";
                    gg.Tag = cc;
                    // AddDefCfg must fill gg.Items before AddTabRow, because the row's cells are
                    // made from those items.
                    AddDefCfg(gg, cc);
                    g.Groups.Add(gg);
                    AddTabRow(t, gg, cc);
                }
            }
            v.Groups.Add(g);
        }

        /// <summary>
        /// Places a set of same-type keys under v: a single plain key becomes an ordinary group;
        /// several keys, or any table, become a table.
        /// </summary>
        private void AddVr(VM_Val_Group v, IKey[] cc)
        {

            // An empty set (for example from an unknown layout key) adds nothing.
            if (cc.Length == 0)
                return;

            if (cc.Length == 1 && !(cc[0] is IForceTable) && !(cc[0] is RWTableItem))
            {
                var g = new VM_Val_Group();
                BindingOperations.SetBinding(g, PermissionsObject.ShowKeysProperty, new Binding(nameof(ShowKeys)) { Source = this });
                g.Permissions = Permissions;
                g.GroupText = CfgTranslate.Config(cc[0]);
                g.Key = cc[0].Key;
                AddDefCfg(g, cc[0]);
                v.Groups.Add(g);
                return;
            }
            // Each value becomes a row; a table contributes one row per entry.
            IEnumerable<IKey> ecs = cc.SelectMany(x => x is RWTableItem rt ? rt.Cast<IKey>() : new[] { x });
            // The test looks at the keys in cc, not the expanded entries; if every key's type is
            // marked not to display, no group is made.
            if (cc.All(x => x.GetType().GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), true).Length > 0)) return;
            var gt = new VM_Val_Group();
            BindingOperations.SetBinding(gt, PermissionsObject.ShowKeysProperty, new Binding(nameof(ShowKeys)) { Source = this });
            gt.Permissions = Permissions;
            gt.GroupText = CfgTranslate.ConfigGroup(cc);
            // The table group takes the key of the first element.
            gt.Key = cc[0].Key;
            var t = AddTab(gt);
            int iRows = 0;
            int eNo = 1;
            foreach (IKey ec in ecs)
            {
                var g = new VM_Val_Group();
                BindingOperations.SetBinding(g, PermissionsObject.ShowKeysProperty, new Binding(nameof(ShowKeys)) { Source = this });
                g.Permissions = Permissions;
                g.Key = ec.Key;

                //Don't display the ValueDoNotDisplayAttribute
                if (!((ec.GetType().GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), true).Length > 0)))
                {
                    iRows++;
                    // Numbering works as in AddTable, counting only the entries shown.
                    g.GroupText = $"{"Entry"} {eNo++}";
                    g.Tag = ec;
                    AddDefCfg(g, ec);
                    gt.Groups.Add(g);
                    AddTabRow(t, g, ec);
                }
            }
            v.Groups.Add(gt);
        }

        private VM_TableConfig AddTab(VM_Val_Group g)
        {
            // The table is wrapped in a VM_Val_Item added to g.Items. The returned instance is the
            // one that rows and columns are added to.
            var t = new VM_TableConfig();
            VM_Val_Item gi = new VM_Val_Item();
            gi.ItemVm = t;
            g.Items.Add(gi);
            return t;
        }

        private void AddTabRow(VM_TableConfig t, VM_Val_Group vv2, IKey c)
        {
            // A null table adds nothing.
            if (t == null)
                return;
            var r = new C_ValTab_Row();
            r.RowName = vv2.GroupText;
            // The new row is padded to the current column count before its own cells are placed.
            // AddTabColumn2 indexes r.Cells by column position.
            AddMissingCell(r, t);
            // The row joins t.Rows before the column loop, so when AddTabColumn2 adds a new column
            // and pads every row, this row gets its cell too.
            t.Rows.Add(r);
            foreach (var gi in vv2.Items)
                AddTabColumn(t, r, gi, c);
        }
        /// <summary>
        /// Appends unavailable cells until the row has one cell per column. With 1 cell and 3
        /// columns it adds 2; with as many cells as columns or more, it adds none.
        /// </summary>
        protected void AddMissingCell(C_ValTab_Row r, VM_TableConfig t)
        {
            for (int i = r.Cells.Count; i < t.Columns.Count; i++)
            {
                var na = new C_ValTab_Cell();
                na.IsAvailable = false;
                r.Cells.Add(na);
            }
        }

        /// <summary>
        /// Chooses the column for one item of a row, or creates it, and fills the row's cell there;
        /// items that fit no rule get no cell.
        /// </summary>
        protected void AddTabColumn(VM_TableConfig t, C_ValTab_Row r, VM_Val_Item gi, IKey c)
        {
            if (c != null)
                if (c is MiosActionTableConfig || c is MiosEventTableConfig)
                {
                    //Process MIOS entries
                    if (!(gi.ItemVm is VM_MiosSlotVal mi)) return;
                    // The row label is taken from the first item that reaches this point, because
                    // AddTabRowLabel keeps an existing label.
                    AddTabRowLabel(r, gi);
                    // The first MIOS item makes two new columns named MIOS and ROW. Later ones
                    // reuse columns 0 and 1, and both cells point to the same slot view-model.
                    if (t.Columns.Count() < 2)
                    {
                        //Add a MIOS and a MIOS Slot
                        AddTabColumn2(t, r, gi, null, c);
                        AddTabColumn2(t, r, gi, null, c);
                        t.Columns[0].ColName = "MIOS";
                        t.Columns[1].ColName = "ROW";
                        t.IsMiosSlotRow = true;
                    }
                    else
                    {
                        //MIOS already added so add only the Mios Slot only
                        AddTabColumn2(t, r, gi, t.Columns[0], c);
                        AddTabColumn2(t, r, gi, t.Columns[1], c);
                    }
                    return;
                }

            // Only these value view-model types get a labelled column. Of the rest, only event
            // values go into shared Input and Output columns; any other item is skipped and its
            // cell stays unavailable.
            if (!(gi.ItemVm is VM_BoolVal || gi.ItemVm is VM_IntVal
                || gi.ItemVm is VM_EnumVal || gi.ItemVm is VM_ComboBoxVal
                || gi.ItemVm is VM_StringVal || gi.ItemVm is VM_IpVal
                || gi.ItemVm is VM_MacVal))
            {
                if (!(gi.ItemVm is VM_EventVal ev)) return;
                t.IsEvent = true;
                AddTabRowLabel(r, gi);
                if (t.Columns.Count() < 2)
                {
                    AddTabColumn2(t, r, gi, null, c);
                    AddTabColumn2(t, r, gi, null, c);
                    t.Columns[0].ColName = TM_Text.Input;
                    t.Columns[1].ColName = TM_Text.Output;
                }
                else
                {
                    AddTabColumn2(t, r, gi, t.Columns[0], c);
                    AddTabColumn2(t, r, gi, t.Columns[1], c);
                }
                return;
            }

            // Columns are matched by label, so items with the same label in different rows share
            // one column.
            var Cols = (t.Columns.Where(w => w.ColName.Equals(gi.ItemVm.Label)).ToArray());
            var fg = Cols.Length > 0 ? Cols[0] : null;
            // For enum values the label alone is not enough. A matching column must also hold the
            // same EnumType; otherwise a new column is created even when the label matches.
            if (gi.ItemVm is VM_EnumVal)
            {
                fg = null;
                foreach (var en in Cols)
                {
                    VM_EnumVal evv = (VM_EnumVal)gi.ItemVm;
                    VM_EnumVal evc = (VM_EnumVal)en.VM;
                    if (evv.EnumType == evc.EnumType)
                    {
                        fg = en;
                        break;
                    }
                }

            }
            AddTabColumn2(t, r, gi, fg, c);
        }

        /// <summary>
        /// Takes out and returns every key in bcs whose runtime type is t or assignable to t; a
        /// null t gives an empty array and leaves bcs untouched.
        /// </summary>
        private IKey[] GetListAndRemove(List<IKey> bcs, Type t)
        {
            if (t == null)
            {
                IKey[] ga = new BaseConfig[0];
                return ga;
            }
            // ToArray snapshots the matches before removal, so the removal loop does not change a
            // sequence it is still enumerating.
            var l = bcs.Where(w => t.IsAssignableFrom(w.GetType())).ToArray();
            foreach (IKey bc in l)
                bcs.Remove(bc);
            return l;
        }

        /// <summary>
        /// Sets the row label once, from the label of the config behind the item, found through
        /// devs.MapAny.
        /// </summary>
        protected void AddTabRowLabel(C_ValTab_Row r, VM_Val_Item gi)
        {
            if (r.RowLabel != null)
                return;
            if (gi.ItemVm is VM_MiosSlotVal mi)
            {
                // MIOS slot items are matched by their VmId rather than by the view-model itself.
                // Single requires exactly one matching map entry.
                var di = (Dev_ItemIxneren)devs.MapAny.Where(w => w.Key.Equals((gi.ItemVm as VM_MiosSlotVal).VmId)).Single().Value;
                r.RowLabel = C_Label.GetLabel(Device.Labels, di.Config);
            }
            else
            {
                var di = (Dev_ItemIxneren)devs.MapAny.Where(w => w.Key.Equals(gi.ItemVm)).Single().Value;
                r.RowLabel = C_Label.GetLabel(Device.Labels, di.Config);
            }
        }
        /// <summary>
        /// Places gi in row r under column col, first creating the column from gi's settings when
        /// col is null.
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
                // Whenever the column's IsEditable, IsReadable or Visibility changes, the matching
                // override is set from the item that created the column.
                col.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == nameof(C_ValTab_Column.IsEditable))
                        col.OverrideIsEditable = gi.IsEditable;
                    if (e.PropertyName == nameof(C_ValTab_Column.IsReadable))
                        col.OverrideIsReadable = gi.IsReadable;
                    if (e.PropertyName == nameof(C_ValTab_Column.Visibility))
                        col.OverrideVisibility = gi.Visibility;
                };
                col.VM = gi.ItemVm;
                t.Columns.Add(col);
                // A new column lengthens every existing row by one unavailable cell, so
                // r.Cells[iCol] below always exists.
                foreach (var nr in t.Rows)
                    AddMissingCell(nr, t);
            }
            var iCol = t.Columns.IndexOf(col);
            var cell = r.Cells[iCol];
            // Marks the cell available and points it at the item's view-model.
            cell.IsAvailable = true;
            cell.VM = gi.ItemVm;
        }

        /// <summary>
        /// Turns each public property of c into a view-model item in g, using attributes to choose
        /// the control type and its limits.
        /// </summary>
        private void AddDefCfg(VM_Val_Group g, IKey c)
        {
            // Properties with an Order attribute come first, sorted by Order; the rest follow in
            // reflection order. Union joins the two sets, which never overlap.
            var propertisInOrder = c.GetType()
                .GetProperties()
                .Where(p => p.GetCustomAttributes(typeof(OrderAttribute), true).Length > 0)
                .OrderBy(p => ((OrderAttribute)p.GetCustomAttributes(typeof(OrderAttribute), true)[0]).Order);

            var propertisOutOfOrder = c.GetType()
                .GetProperties()
                .Where(p => p.GetCustomAttributes(typeof(OrderAttribute), true).Length == 0);

            foreach (var pi in propertisInOrder.Union(propertisOutOfOrder))
            {
                // A property whose type is a table becomes a nested table group instead of an
                // item.
                if (typeof(RWTableItem).IsAssignableFrom(pi.PropertyType))
                {
                    AddTable(g, c, (RWTableItem)pi.GetValue(c, null), pi.Name);
                    continue;
                }
                var gi = new VM_Val_Item();
                gi.Permissions = Permissions;
                var bs = BindingOperations.SetBinding(gi, PermissionsObject.ShowKeysProperty, new Binding(nameof(ShowKeys)) { Source = this });
                string gs = CfgTranslate.ConfigProperty(c, pi.Name);
                gi.ItemText = gs;
                // The key is the config type name and property name joined by an underscore, e.g.
                // type X, property Y gives "X_Y".
                gi.Key = $"{c.GetType().Name}_{pi.Name}";
                gs = gi.ItemText;
                Dev_ItemIxneren di = new Dev_ItemIxneren();
                di.Config = c;
                di.PropInfo = pi;
                object o; object d;
                Type t;
                // Button properties are handled before the do-not-display check. They take their
                // label from Translate.GetConfigPropertyString and are neither mapped in
                // devs.MapAny nor wired to ItemTextPropertyChanged.
                if (pi.GetCustomAttributes(typeof(ValueButtonAttribute), true).Length > 0)
                {
                    gs = Translate.GetConfigPropertyString(c.GetType().Name, pi.Name);
                    ValueButtonEnum ebe = ((ValueButtonAttribute)pi.GetCustomAttributes(typeof(ValueButtonAttribute), true)[0]).ButtonEnum;
                    VM_ButtonVal vm = new VM_ButtonVal { Label = gs, ButEnum = ebe };
                    gi.ItemVm = vm;
                    vm.IsEditable = pi.GetCustomAttributes(typeof(ValueReadOnlyAttribute), true).Length <= 0;
                    g.Items.Add(gi);
                    continue;
                }
                if (pi.GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), true).Length > 0)
                    continue;
                o = "";
                d = null;
                // Any failure here skips the property: a value that is not an RWItem, a null
                // value, or an RWItem type with no generic argument.
                try
                {
                    var wi = ((RWItem)pi.GetValue(c, null));
                    // The current value serves both as the shown value and as the default.
                    o = d = wi.Value;
                    // The value type is the first generic argument of the RWItem's runtime type;
                    // the chain below picks the view-model from it.
                    t = (wi.GetType()).GetGenericArguments()[0];
                }
                catch
                {

                    continue;
                }
                if (t.Equals(typeof(bool)))
                {
                    gi.ItemVm = new VM_BoolVal { Label = gs, Val = o, ValDef = d };
                }
                else if (t.Equals(typeof(MultiBools)))
                {
                    gi.ItemVm = new VM_BoolMultiVal { Label = gs, Val = o, ValDef = d };
                }
                else if (t.Equals(typeof(MultiEnums)))
                {
                    gi.ItemVm = new VM_VLANList { Label = gs, Val = o, ValDef = d };
                }
                else if (t.IsEnum)
                {
                    if (pi.GetCustomAttributes(typeof(ValueRadioButtonAttribute), true).Length > 0)
                        gi.ItemVm = new VM_RadioVal { Label = gs, EnumType = t, Val = o, ValDef = d };
                    else
                        gi.ItemVm = new VM_EnumVal { Label = gs, EnumType = t, Val = o, ValDef = d };
                }
                else if (t.Equals(typeof(string)))
                {
                    // A string property marked NumericValue is edited as an integer.
                    if (pi.GetCustomAttributes(typeof(NumericValue), true).Length > 0)
                    {
                        gi.ItemVm = new VM_IntVal { Label = gs, Val = o, ValDef = d };
                    }
                    else
                    {
                        VM_StringVal tm = new VM_StringVal { Label = gs, Val = o, ValDef = d };
                        gi.ItemVm = tm;
                        // Only the attributes present are applied; a missing one leaves that
                        // VM_StringVal setting at its default.
                        if (pi.GetCustomAttributes(typeof(TextValueControlMaxLength), true).Length > 0)
                        {
                            var ir = (TextValueControlMaxLength)pi.GetCustomAttributes(typeof(TextValueControlMaxLength), true)[0];
                            tm.MaxLength = ir.MaxLength;
                        }
                        if (pi.GetCustomAttributes(typeof(RegexAllowedCharsAttribute), true).Length > 0)
                        {
                            var ir = (RegexAllowedCharsAttribute)pi.GetCustomAttributes(typeof(RegexAllowedCharsAttribute), true)[0];
                            tm.RegexAllowedChars = ir.RegexAllowedChars;
                        }
                        if (pi.GetCustomAttributes(typeof(ValidationRegexAttribute), true).Length > 0)
                        {
                            var ir = (ValidationRegexAttribute)pi.GetCustomAttributes(typeof(ValidationRegexAttribute), true)[0];
                            tm.ValidationRegex = ir.ValidationRegex;
                        }
                    }
                }
                else if (t.Equals(typeof(IpAddr)))
                {
                    EIpMode eip = EIpMode.Any;
                    IPAddressRange ipr = null;
                    // Zeros are allowed unless an IpRange attribute forbids them or the value is
                    // an IpIxnerenConfig address.
                    bool zr = true;
                    // An IpRange attribute wins; then Unicast, then Multicast; a config that is an
                    // IpIxnerenConfig without any of these gets DeviceOnly mode and no zeros.
                    // Otherwise the mode stays Any.
                    object[] oRange = pi.GetCustomAttributes(typeof(IpRangeAttribute), true);
                    if (oRange.Length > 0)
                    {
                        eip = EIpMode.UserRange;
                        ipr = (oRange.First() as IpRangeAttribute).Range;
                        zr = (oRange.First() as IpRangeAttribute).AllowZeros;
                    }
                    else if (pi.GetCustomAttributes(typeof(UnicastIpAttribute), true).Length > 0)
                    {
                        eip = EIpMode.Unicast;
                    }
                    else if (pi.GetCustomAttributes(typeof(MulticastIpAttribute), true).Length > 0)
                    {
                        eip = EIpMode.Multicast;
                    }
                    else if (c is IpIxnerenConfig)
                    {
                        eip = EIpMode.DeviceOnly;
                        zr = false;
                    }
                    gi.ItemVm = new VM_IpVal { Label = gs, Val = o, ValDef = d, IpMode = eip, IpRange = ipr, AllowZeros = zr };
                }
                else if (t.Equals(typeof(IpMask)))
                {
                    gi.ItemVm = new VM_IpMaskVal { Label = gs, Val = o, ValDef = d };
                }
                else if (t.Equals(typeof(MacAddr)) || t.Equals(typeof(PhysicalAddress)))
                {
                    var v = new VM_MacVal { Label = gs, Val = o, ValDef = d };
                    // MAC values on a StaticMacBaseConfig also show the IP part.
                    if (c is StaticMacBaseConfig)
                        v.IpVisibility = Visibility.Visible;
                    gi.ItemVm = v;
                }
                else if (t.Equals(typeof(UInt32)) || t.Equals(typeof(Int32)) || t.Equals(typeof(Int64)))
                {
                    if (pi.GetCustomAttributes(typeof(DisplayTypeAttribute), true).Length > 0)
                    {
                        DisplayTypeAttribute vs = pi.GetCustomAttributes(typeof(DisplayTypeAttribute), true).OfType<DisplayTypeAttribute>().First();
                        BindingLabelAttribute blAtt = pi.GetCustomAttributes(typeof(BindingLabelAttribute), true).OfType<BindingLabelAttribute>().FirstOrDefault();

                        // With a DisplayType attribute only the combo box is handled; any other
                        // required type is skipped.
                        if (vs.RequiredType == typeof(VM_ComboBoxVal))
                        {
                            // With a DisplayType attribute only the combo box is built; any other
                            // required type skips the property.
                            var labelType = blAtt?.InterfaceLabel;
                            gi.ItemVm = new VM_ComboBoxVal { Label = gs, Val = o, ValDef = d };
                            if (labelType != null)
                            {
                                // The combo list holds one entry per config in Configs assignable
                                // to the label interface, and each entry's Value is its index in
                                // that list. Without a BindingLabel attribute the list stays
                                // empty.
                                var aa = Configs.Where(x => labelType.IsAssignableFrom(x.GetType())).ToArray();
                                for (int i = 0; i < aa.Length; i++)
                                {
                                    var newItem = new C_Enum_Translate { Value = i, Enabled = true, ReadOnly = false, DoNotDisplay = false };
                                    if (labelType != null)
                                    {
                                        C_Label c_label = C_Label.GetLabel(Device.Labels, (BaseConfig)aa[i]);
                                        var prefix = C_Label.GetPrefix(aa[i]);
                                        newItem.Label = $"{c_label.Text} [{prefix}]";

                                        // Changing a label's text rebuilds the entry text, keeping
                                        // the "text [prefix]" form.
                                        c_label.PropertyChanged += (sender, e) =>
                                        {
                                            if (e.PropertyName == nameof(C_Label.Text))
                                                newItem.Label = $"{c_label.Text} [{prefix}]";
                                        };
                                    }
                                    else
                                        newItem.Label = C_Label.GetPrefix(aa[i]);
                                    (gi.ItemVm as VM_ComboBoxVal).MyList.Add(newItem);
                                }
                            }
                        }
                        else
                            continue;
                    }
                    else
                    {
                        VM_IntVal im = new VM_IntVal { Label = gs, Val = o, ValDef = d };
                        if (t.Equals(typeof(int)) || t.Equals(typeof(Int64)))
                        {
                            im = new VM_IntVal { Label = gs, Val = o, ValDef = d };
                            if (pi.GetCustomAttributes(typeof(ValueMinValueAttribute), true).Length > 0)
                            {
                                ValueMinValueAttribute
                                        mm = (ValueMinValueAttribute)pi
                                            .GetCustomAttributes(typeof(ValueMinValueAttribute), true)[0];
                                im.MinVal = mm.MinValue;
                            }
                            if (pi.GetCustomAttributes(typeof(ValueMaxValueAttribute), true).Length > 0)
                            {
                                ValueMaxValueAttribute
                                        mm = (ValueMaxValueAttribute)pi
                                            .GetCustomAttributes(typeof(ValueMaxValueAttribute), true)[0];
                                im.MaxVal = mm.MaxValue;
                            }

                            // A sibling property named after this one plus "MaxValue" overrides
                            // the attribute maximum. For example, a property Y with YMaxValue
                            // returning 100 gets MaxVal 100 whatever the attribute says.
                            if (c.GetType().GetProperties().Where(x => x.Name == pi.Name + "MaxValue").Count() > 0)
                            {
                                im.MaxVal = (int)c.GetType().GetProperties().Where(x => x.Name == pi.Name + "MaxValue").SingleOrDefault().GetValue(c, null);
                            }
                        }
                        else if (t.Equals(typeof(UInt32)))
                        {
                            // Unsigned values use VM_UIntVal, with the attribute limits converted
                            // to uint.
                            im = new VM_UIntVal { Label = gs, Val = o, ValDef = d };
                            var im1 = (VM_UIntVal)im;
                            if (pi.GetCustomAttributes(typeof(ValueMinValueAttribute), true).Length > 0)
                            {
                                ValueMinValueAttribute
                                        mm = (ValueMinValueAttribute)pi
                                            .GetCustomAttributes(typeof(ValueMinValueAttribute), true)[0];
                                im1.MinValUInt = (uint)mm.MinValue;
                            }
                            if (pi.GetCustomAttributes(typeof(ValueMaxValueAttribute), true).Length > 0)
                            {
                                ValueMaxValueAttribute
                                        mm = (ValueMaxValueAttribute)pi
                                            .GetCustomAttributes(typeof(ValueMaxValueAttribute), true)[0];
                                im1.MaxValUInt = (uint)mm.MaxValue;
                            }
                            if (c.GetType().GetProperties().Where(x => x.Name == pi.Name + "MaxValue").Count() > 0)
                            {
                                im1.MaxValUInt = (uint)c.GetType().GetProperties().Where(x => x.Name == pi.Name + "MaxValue").SingleOrDefault().GetValue(c, null);
                            }
                        }

                        // The display settings below apply to both the signed and the unsigned
                        // view-models.
                        if (pi.GetCustomAttributes(typeof(ValueShowHexAttribute), true).Length > 0)
                        {
                            im.HexDisplay = true;
                        }
                        if (pi.GetCustomAttributes(typeof(ValueDecimalPointAttribute), true).Length > 0)
                        {
                            ValueDecimalPointAttribute
                                    d0 = (ValueDecimalPointAttribute)pi
                                        .GetCustomAttributes(typeof(ValueDecimalPointAttribute), true)[0];
                            im.DecPlaces = d0.DecimalPlaces;
                        }
                        if (pi.GetCustomAttributes(typeof(ValueIncValueAttribute), true).Length > 0)
                        {
                            ValueIncValueAttribute
                                    mc = (ValueIncValueAttribute)pi
                                        .GetCustomAttributes(typeof(ValueIncValueAttribute), true)[0];
                            im.IncVal = mc.IncValue;
                        }
                        if (pi.GetCustomAttributes(typeof(ValueStepAttribute), true).Length > 0)
                        {
                            ValueStepAttribute
                                    ms = (ValueStepAttribute)pi
                                        .GetCustomAttributes(typeof(ValueStepAttribute), true)[0];
                            im.StepVal = ms.StepValue;
                        }


                        gi.ItemVm = im;
                    }
                }
                else
                    continue;

                // Changes to the item's text are passed on to its view-model.
                gi.PropertyChanged += gi.ItemVm.ItemTextPropertyChanged;
                // Status values are shown read-only.
                gi.ItemVm.IsEditable = false;
                // This mapping from the view-model to its config and property is what
                // AddTabRowLabel later resolves.
                devs.MapAny.Add(gi.ItemVm, di);
                g.Items.Add(gi);
            }
        }

        #endregion Methods 

        #region Properties (2) 

        /// <summary>
        /// Groups, items and columns get this value by assignment when they are built, unlike
        /// ShowKeys which is bound; a newly assigned Permissions object reaches only trees built
        /// afterwards.
        /// </summary>
        public PermissionSettings Permissions
        {
            get { return _Permissions; }
            set
            {
                _Permissions = value;
                DoPropertyChanged(nameof(Permissions));
            }
        }


        /// <summary>
        /// Set by the constructor; CreateDs, FillRoot and the label lookups read the device through
        /// it.
        /// </summary>
        public Cfg_DeviceIxnerenObretoGama Device { get; set; }

        /// <summary>
        /// Filled only by LoadRWItems.
        /// </summary>
        public List<RWItem> Downloaded_RWItems { get; set; }

        #endregion Properties 
        /// <summary>
        /// View-model set by FillRoot; its MapAny links item view-models to their configs.
        /// </summary>
        private VM_DeviceStatus devs;


        private PermissionSettings _Permissions;
    }
}
