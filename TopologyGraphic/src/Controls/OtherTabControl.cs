/*
 * Keeps two device trees for a tab: All lists every device of the model, and NotAssigned lists
 * those not yet placed in a topology. Each tree is a TreeObservableCollection whose top level
 * holds five group nodes, and each device sits under the group tag that GetGroupTag picks for it.
 * Cut takes a device out of NotAssigned and returns a new block for it, Paste puts it back once no
 * topology block holds it, and RemoveDevice drops it from both trees. TreeObservableCollection
 * supplies recursive add, remove, search, select and filter over the nested SubItems, and its Add
 * refuses a value already present anywhere in its tree.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;

using IXNEREN.Translates;
using Serilog;
using ShareIxneren.Devices;
using ShareIxneren.Interfaces;

using TopologyGraphic.Global;

namespace TopologyGraphic.Controls
{
    public class OtherTabControl : ObservableCollection<OtherTabControlItem>
    {
        /// <summary>
        /// Cut does not read the model; Paste checks its device list and topologies.
        /// </summary>
        private Model _model;
        public OtherTabControlItem All { get; set; }
        public OtherTabControlItem NotAssigned { get; set; }

        public OtherTabControl(Model model)
        {
            _model = model;

            // Each item builds its own tree with the five groups, so All and NotAssigned never
            // share node collections.
            All = new(TM_Text.All);
            NotAssigned = new(TM_Text.NotAssigned);
            Add(All);
            Add(NotAssigned);

            // Zobrazeni zarizeni ve stromu
            if (model.Devices != null)
            {
                // AddDevice puts each device into both trees, so at start every device counts as
                // unassigned.
                foreach (IDevice device in model.Devices)
                {
                    AddDevice(device);
                }
            }
        }

        /// <summary>
        /// Vrati text podle daneho productu 
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        private string GetGroupTag(IDevice device)
        {
            if (device is null) throw new ArgumentNullException(nameof(device));

            // A product named "RING-IO" goes to controlUnits whatever its ProductType, so this
            // check must come before the switch.
            if (device.Product.Equals("RING-IO"))
            {
                return "controlUnits";
            }
            // The returned tags match the groups created in
            // OtherTabControlItem.PopulateCollection; a tag with no matching group would make
            // TreeObservableCollection.Add throw from Single.
            switch (device.ProductType)
            {
                case ProductType.Switch:
                return "switches";

                case ProductType.ControlUnits:
                return "controlUnits";

                case ProductType.CameraStatic:
                case ProductType.CameraDome:
                return "cameras";

                case ProductType.Mios:
                    return "mios";

                default:
                return "others";
            }
        }

        public void AddDevice(IDevice device)
        {
            // Unknown product types skip GetGroupTag and go straight to "others".
            if (device.ProductType == ProductType.Unknown)
            {
                // NotAssigned receives the device only when All accepted it, so a device already
                // in All is not added to NotAssigned a second time.
                if (All.TreeViewCollection.Add(new() { Value = device }, "others"))
                {
                    NotAssigned.TreeViewCollection.Add(new() { Value = device }, "others");
                }
            }
            else
            {
                var groupTag = GetGroupTag(device);
                if (All.TreeViewCollection.Add(new() { Value = device }, groupTag))
                {
                    NotAssigned.TreeViewCollection.Add(new() { Value = device }, groupTag);
                }
            }
        }

        public bool RemoveDevice(IDevice device)
        {
            try
            {
                if (device is null) return false;
                // Where here is the collection's own recursive method, because instance methods
                // take precedence over LINQ extensions, so it searches inside the group nodes;
                // SingleOrDefault throws if the device appears twice, and the catch then returns
                // false.
                var allItem = All.TreeViewCollection.Where(x => x.Value is not null && x.Value.Equals(device)).SingleOrDefault();
                // A missing device gives null, Remove returns false for it, and the method still
                // returns true.
                All.TreeViewCollection.Remove(allItem);

                var notAssignedItem = NotAssigned.TreeViewCollection.Where(x => x.Value is not null && x.Value.Equals(device)).SingleOrDefault();
                NotAssigned.TreeViewCollection.Remove(notAssignedItem);
            }
            catch (Exception e)
            {
                Log.Logger?.Fatal(e, "Nastala neosetrena chyba v OtherTabControl pri odebirani zarizeni z projektu."); return false;
            }
            return true;
        }

        public bool Paste(IDevice device)
        {
            // A device not in the model is refused.
            if (!_model.Devices.Contains(device)) return false;

            // Kontrola zda není zařízení v topologii
            foreach (var topology in _model.Topologies)
            {
                // Slave topologies and front blocks are ignored, so a device shown only there
                // still counts as free and can be pasted back.
                if (topology is Cfg_TopologySlaves) continue;
                foreach (Cfg_BlockDev block in topology.Blocks.OfType<Cfg_BlockDev>())
                {
                    if (block is Cfg_BlockDevFront) continue;
                    if (block.Device is not null && block.Device.Equals(device)) return false;
                }
            }

            // IP and slave devices are grouped by product; everything else goes to "others".
            // Slaves of a IDeviceIxneren go back into NotAssigned together with their parent.
            if (device is IDeviceIP || device is IDeviceSlave)
            {
                // Add refuses a device already anywhere in NotAssigned, so pasting twice leaves a
                // single entry.
                NotAssigned.TreeViewCollection.Add(new() { Value = device }, GetGroupTag(device));
                if ((device as IDeviceIxneren) is not null && (device as IDeviceIxneren).Slaves.Count() > 0)
                {
                    foreach (var otherDevice in (device as IDeviceIxneren).Slaves)
                    {
                        NotAssigned.TreeViewCollection.Add(new() { Value = otherDevice }, GetGroupTag(otherDevice));
                    }
                }
            }
            else
            {
                // Devices that are neither IP nor slave always land in "others", even when
                // GetGroupTag would choose another group for their product type.
                NotAssigned.TreeViewCollection.Add(new() { Value = device }, "others");
            }
            return true;
        }

        /// <summary>
        /// Vyjmuti zarizeni ze stromu 
        /// </summary>
        /// <param name="device"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public Cfg_BlockPhyDev Cut(IDevice device, Type type)
        {
            // Any exception is logged and ends in a null return, the same result as an unsupported
            // type.
            try
            {
                // A slave missing from All is added first; AddDevice puts it into NotAssigned too,
                // and the removal below takes it out again.
                if (device.IsSlave)
                    if (!All.TreeViewCollection.AnyInTree(i => i.Value is not null && i.Value.Equals(device)))
                        AddDevice(device);


                // Recursive Where, so the device is found under its group; finding it twice throws
                // and leads to the null return.
                var notAssignedDevice = NotAssigned.TreeViewCollection
                    .Where(x => x.Value is not null && x.Value.Equals(device)).SingleOrDefault();

                if (notAssignedDevice is not null) NotAssigned.TreeViewCollection.Remove(notAssignedDevice);


                // Slaves always get a slave block, whatever type was asked for.
                if (device.IsSlave) return new Cfg_BlockDevSlave(device);


                // Asking for the base Cfg_BlockPhyDev type also yields a mini block.
                if (type == typeof(Cfg_BlockDevMini) || type == typeof(Cfg_BlockPhyDev))
                {
                    var res = new Cfg_BlockDevMini(device);
                    if (device is IDeviceIxneren)
                    {
                        foreach (var item in (device as IDeviceIxneren).Slaves)
                        {
                            // The recursive call is only used to take each slave out of
                            // NotAssigned; the block it returns is discarded, and it is passed no
                            // type.
                            Cut(item, null);
                        }
                    }
                    return res;
                }

                if (type == typeof(Cfg_BlockDevMulti))
                {
                    var res = new Cfg_BlockDevMulti(device);
                    if (device is IDeviceIxneren)
                    {
                        foreach (var item in (device as IDeviceIxneren).Slaves)
                        {
                            Cut(item, null);
                        }
                    }
                    return res;
                }
            }
            catch (Exception e)
            {
                Log.Logger?.Fatal(e, "Nastala neosetrena chyba v OtherTabControl pri odebirani zarizeni ze stromu.");
            }

            // Reached for types other than mini, multi or base physical device, and after a logged
            // exception.
            return null;
        }

        /// <summary>
        /// Refills NotAssigned from All. Devices still present are refused by Add, so only the
        /// missing ones come back.
        /// </summary>
        public void ResetNonAssignedTree()
        {
            // Select walks every node of All, but group nodes have no Value, so their null results
            // are dropped and only devices are listed.
            foreach (IDevice device in All.TreeViewCollection.Select(x => x.Value))
            {
                if (device.ProductType != ProductType.Unknown)
                {
                    var groupTag = GetGroupTag(device);
                    NotAssigned.TreeViewCollection.Add(new() { Value = device }, groupTag);
                }
                else
                {
                    NotAssigned.TreeViewCollection.Add(new() { Value = device }, "others");
                }
            }
        }

        public Model Model
        {
            get { return _model; }
            set
            {
                _model = value;
            }
        }
    }

    /// <summary>
    /// One tab entry: a header and the grouped device tree shown under it.
    /// </summary>
    public class OtherTabControlItem : DependencyObject
    {
        // Headers
        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(string), typeof(OtherTabControlItem),
            new PropertyMetadata("Unknown"));

        // Collection
        public TreeObservableCollection<IDevice> TreeViewCollection
        {
            get { return (TreeObservableCollection<IDevice>)GetValue(TreeViewCollectionProperty); }
            set { SetValue(TreeViewCollectionProperty, value); }
        }

        /// <summary>
        /// The default instance in the metadata would be shared by every item, so the constructor
        /// replaces it with a new collection for each instance.
        /// </summary>
        public static readonly DependencyProperty TreeViewCollectionProperty =
            DependencyProperty.Register("TreeViewCollection", typeof(TreeObservableCollection<IDevice>), typeof(OtherTabControlItem),
            new PropertyMetadata(new TreeObservableCollection<IDevice>()));


        public OtherTabControlItem()
        {
            PopulateCollection();
        }

        public OtherTabControlItem(string header) : this()
        {
            Header = header;
        }

        /// <summary>
        /// AddGroup skips a tag that already exists, so calling this again does not duplicate
        /// groups; the mios header is shown in upper case.
        /// </summary>
        private void PopulateCollection()
        {
            TreeViewCollection = new();
            TreeViewCollection.AddGroup("switches", TM_Text.Switches);
            TreeViewCollection.AddGroup("controlUnits", TM_Text.ControlUnits);
            TreeViewCollection.AddGroup("mios", TM_Text.DeviceTree_Mios.ToUpper());
            TreeViewCollection.AddGroup("cameras", TM_Text.Cameras);
            TreeViewCollection.AddGroup("others", TM_Text.Others);
        }
    }

    /// <summary>
    /// Tree node that is either a group (Header and Tag set, no Value) or a device (Value set,
    /// Header bound to it), with children in SubItems.
    /// </summary>
    public class OtherTreeViewItemModel<T> : DependencyObject, INotifyPropertyChanged
    {
        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Header.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(string), typeof(OtherTreeViewItemModel<T>), new PropertyMetadata("N/A"));

        private T _value;

        public OtherTreeViewItemModel()
        {
            SubItems = new TreeObservableCollection<T>();
        }

        /// <summary>
        /// Binds Header to the given property of the current Value, replacing any Header set by
        /// hand, so the node text follows the device.
        /// </summary>
        private void SetHeaderDependencyProperty(string DependencyPropertyName)
        {
            Binding b = new Binding();
            b.Path = new PropertyPath(DependencyPropertyName);
            b.Source = Value;
            BindingOperations.SetBinding(this, HeaderProperty, b);
        }

        public TreeObservableCollection<T> SubItems { get; set; }

        public T Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                // Header is bound anew each time Value is set; group nodes never set Value, so
                // they keep the header they were given.
                SetHeaderDependencyProperty("UnformattedString");
                OnPropertyChanged("Value");
            }
        }

        public object Tag { set; get; }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string pn)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(pn));
        }
    }

    /// <summary>
    /// Collection whose methods search the nested SubItems depth-first, parent before children,
    /// instead of only the top level.
    /// </summary>
    public class TreeObservableCollection<T> : ObservableCollection<OtherTreeViewItemModel<T>>
    {
        /// <summary>
        /// With no group tag the item goes at the top level, next to the groups.
        /// </summary>
        public void Add(OtherTreeViewItemModel<T> newItem)
        {
            Add(newItem, groupTag: null);
        }

        protected bool RemoveItem(OtherTreeViewItemModel<T> item)
        {
            return base.Remove(item);
        }

        public bool Remove(OtherTreeViewItemModel<T> remItem)
        {
            return Remove(this, remItem);
        }

        /// <summary>
        /// Depth-first search that removes the first node equal to remItem at any depth and reports
        /// whether one was found.
        /// </summary>
        protected bool Remove(TreeObservableCollection<T> source, OtherTreeViewItemModel<T> remItem)
        {
            if (source == null || remItem == null) return false;

            foreach (var child in source)
            {
                if (child.Equals(remItem))
                {
                    // Returns right after removing, so the loop over source never continues after
                    // the collection has changed.
                    source.RemoveItem(child);
                    return true;
                }
                else
                {
                    if (Remove(child.SubItems, remItem)) return true;
                }
            }

            return false;
        }

        public bool Add(OtherTreeViewItemModel<T> newItem, object groupTag)
        {
            // Duplicate check across the whole tree by Value; group nodes have no Value and never
            // match.
            if (!AnyInTree(i => i.Value is not null && i.Value.Equals(newItem.Value)))
            {
                if (groupTag != null)
                {
                    // Single is LINQ over the top level only, so exactly one group with this tag
                    // must exist, otherwise it throws.
                    var groupItem = this.Single(i => i.Tag.Equals(groupTag));
                    groupItem.SubItems.Add(newItem);
                }
                else
                {
                    base.Add(newItem);
                }
                return true;
            }
            return false;
        }

        public void AddGroup(object tag, string header)
        {
            // Only the top level is checked; a tag that already exists is ignored.
            if (!this.Any(i => i.Tag.Equals(tag)))
                base.Add(new() { Header = header, Tag = tag });
        }

        /// <summary>
        /// Flattens the tree in pre-order: each node, then its own subtree (the recursive call is
        /// this same method on SubItems).
        /// </summary>
        public IList<OtherTreeViewItemModel<T>> ToList()
        {
            var list = new List<OtherTreeViewItemModel<T>>();

            foreach (var child in this)
            {
                list.Add(child);
                if (child.SubItems != null && child.SubItems.Count > 0)
                {
                    list.AddRange(child.SubItems.ToList());
                }
            }

            return list;
        }

        /// <summary>
        /// Tests the predicate on every node at any depth, groups included, and stops at the first
        /// match.
        /// </summary>
        public bool AnyInTree(Func<OtherTreeViewItemModel<T>, bool> predicate)
        {
            return AnyInTree(this, predicate);
        }

        private bool AnyInTree(IEnumerable<OtherTreeViewItemModel<T>> source, Func<OtherTreeViewItemModel<T>, bool> predicate)
        {
            if (source == null) return false;

            foreach (var child in source)
            {
                if (predicate.Invoke(child)) return true;
                if (AnyInTree(child.SubItems, predicate)) return true;
            }

            return false;
        }

        public IEnumerable<TResult> Select<TResult>(Func<OtherTreeViewItemModel<T>, TResult> selector)
        {
            return Select(this, selector);
        }

        protected IEnumerable<TResult> Select<TResult>(IEnumerable<OtherTreeViewItemModel<T>> source, Func<OtherTreeViewItemModel<T>, TResult> selector)
        {
            if (source == null) return null;

            var resultList = new List<TResult>();

            foreach (var child in source)
            {
                var result = selector.Invoke(child);
                // Null results are skipped, which is how group nodes with no Value drop out of a
                // device list.
                if (result != null) resultList.Add(result);

                resultList.AddRange(Select(child.SubItems, selector));
            }

            return resultList;
        }

        /// <summary>
        /// Returns matching nodes at any depth in pre-order.
        /// </summary>
        public IEnumerable<OtherTreeViewItemModel<T>> Where(Func<OtherTreeViewItemModel<T>, bool> predicate)
        {
            return Where(this, predicate);
        }

        /// <summary>
        /// Only the default collection view changes: true hides the top-level "mios" group and also
        /// any node with no Tag, false removes the filter.
        /// </summary>
        public bool FilterMios
        {
            set
            {
                var view = CollectionViewSource.GetDefaultView(this);
                if (value) view.Filter = o => ((OtherTreeViewItemModel<T>)o).Tag != null && !((OtherTreeViewItemModel<T>)o).Tag.Equals("mios");
                else view.Filter = null;
            }
        }

        protected IEnumerable<OtherTreeViewItemModel<T>> Where(IEnumerable<OtherTreeViewItemModel<T>> source, Func<OtherTreeViewItemModel<T>, bool> predicate)
        {
            if (source == null) return null;

            var resultList = new List<OtherTreeViewItemModel<T>>();

            foreach (var child in source)
            {
                if (predicate.Invoke(child)) resultList.Add(child);

                resultList.AddRange(Where(child.SubItems, predicate));
            }

            return resultList;
        }
    }
}
