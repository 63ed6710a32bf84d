using IXNEREN.Controls.Controls;
using IXNEREN.Share;
using IXNEREN.Share.MessageBox;
using IXNEREN.Translates;
using Serilog;
using ShareIxneren.Collections;
using ShareIxneren.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TopologyGraphic.Controls;
using TopologyGraphic.Delegates;
using TopologyGraphic.Extensions;
using TopologyGraphic.Images;
using Application = System.Windows.Application;
using MessageBoxResult = IXNEREN.Share.MessageBox.MessageBoxResult;
using MessageBoxImage = System.Windows.MessageBoxImage;
using MessageBoxButton = IXNEREN.Share.MessageBox.MessageBoxButton;
using Menu = System.Windows.Controls.Menu;

namespace TopologyGraphic.Global
{
    /// <summary>
    /// This is main class of TopologyGraphic. It is saved to and loaded from XML.
    /// In this class are implemented delegates for clicking on Blocks/Connections.
    /// </summary>
    public class Model : ISaveable
    {
        /// <summary>
        /// Backing field of Instance: created on first read, replaced by the Instance setter and by
        /// Destruct.
        /// </summary>
        [XmlIgnore] private static Model _instance;
        /// <summary>
        /// Shared counter read by the private constructor; the first Model gets InstanceID 0, the
        /// next 1, and so on.
        /// </summary>
        [XmlIgnore] private static int instanceCnt;
        [XmlIgnore] private string XMLSaveString { get; set; }

        /// <summary>
        /// View for the non-assigned devices, built on first read of OtherTabControl; ImportModel
        /// points its DataContext at the taken-over view model.
        /// </summary>
        private IXNEREN.Controls.Controls.Con_TopologyOtherTabControl _otherTabControl;
        private OtherTabControl _otherTabControl_Model;
        /// <summary>
        /// Dirty flag behind AnyChange. The collection and property handlers below only ever set it
        /// to true; clearing it is left to callers of the public setter.
        /// </summary>
        [XmlIgnore] private bool _anyChange;

        /// <summary>
        /// Single throws when there is no top topology or when there is more than one. The
        /// constructor and Clear each create exactly one, so the property is only valid while that
        /// holds.
        /// </summary>
        [XmlIgnore] public Cfg_TopologyTop TopTopology => Topologies.OfType<Cfg_TopologyTop>().Single();

        /// <summary>
        /// Lazily creates the shared model through the private constructor. Many methods below go
        /// through Instance rather than this, so on a second Model object those calls act on the
        /// shared one.
        /// </summary>
        [XmlIgnore]
        public static Model Instance
        {
            get => _instance ??= new Model();
            set => _instance = value;
        }

        /// <summary>
        /// Taken from instanceCnt in the private constructor and never changed afterwards, so each
        /// constructed Model has a distinct number within the process.
        /// </summary>
        public int InstanceID { get; private set; }

        private ObservableDictionary<IDevice, ICollection<Cfg_Topology>> _pairedTopologies = new();

        private ListId<Cfg_Topology> _topologies = new(true);

        /// <summary>
        /// Model-wide list of topologies. It is excluded from XML here and serialized separately by
        /// SaveToXML.
        /// </summary>
        [XmlIgnore]
        internal ListId<Cfg_Topology> Topologies
        {
            get => _topologies;
            // Replacing the list also moves IdLast to the highest id present, so ids issued
            // afterwards continue after the loaded ones. For example, loaded ids 1, 4 and 7 give
            // IdLast 7. An empty list leaves IdLast unchanged, because Max over an empty sequence
            // would throw.
            private set
            {
                _topologies = value;
                if (_topologies.Count > 0)
                    _topologies.IdLast = value.Max(x => x.Id);
            }
        }

        /// <summary>
        /// Hack for TopologyGraphic. Its only for avoiding exception while saving to XML.
        /// </summary>
        public IEnumerable<int> TopologiesId
        {
            // Exposes only the ids; the empty setter lets XmlSerializer accept the property on
            // load without changing the model.
            get => Topologies.Select(x => x.Id);

            // ReSharper disable once ValueParameterNotUsed
            set { }
        }

        private ListId<Cfg_Block> _blocks = new(true);

        /// <summary>
        /// Flat list of every block in every topology. It is kept in step by
        /// Blocks_CollectionChanged, and it is replaced wholesale by LoadFromXML; the setter aligns
        /// IdLast in the same way as Topologies.
        /// </summary>
        internal ListId<Cfg_Block> Blocks
        {
            get => _blocks;
            private set
            {
                _blocks = value;
                if (_blocks.Count > 0)
                    _blocks.IdLast = value.Max(x => x.Id);
            }
        }

        private ListId<Cfg_ConnBlock> _connections = new(true);

        /// <summary>
        /// Flat list of every connection in every topology. It is kept in step by
        /// Conns_CollectionChanged, and the setter aligns IdLast with the highest loaded id.
        /// </summary>
        internal ListId<Cfg_ConnBlock> Connections
        {
            get => _connections;
            private set
            {
                _connections = value;
                if (_connections.Count > 0)
                    _connections.IdLast = value.Max(x => x.Id);
            }
        }

        private ObservableCollection<IDevice> _devices = new();

        /// <summary>
        /// Devices of the project. AddDevice skips ids already present and also registers the
        /// device in OtherTabControl_Model; adding directly to this collection does neither.
        /// </summary>
        public ObservableCollection<IDevice> Devices => _devices;

        private HashSet<int> _rings = new();

        /// <summary>
        /// Ring ids that AddRing has already handled; AddRing uses it to decide between creating a
        /// ring block and checking an existing one.
        /// </summary>
        internal HashSet<int> Rings
        {
            get => _rings;
            private set => _rings = value;
        }

        private Dictionary<IDevice, Dictionary<string, PortInfo>> _portsOfDevices = new();

        internal Dictionary<IDevice, Dictionary<string, PortInfo>> PortsOfDevices => _portsOfDevices;

        private ImageCollections _userImages = new();

        /// <summary>
        /// Images keyed by device. The setter moves the CollectionChanged subscription from the old
        /// collection to the new one, so that image changes set AnyChange.
        /// </summary>
        internal ImageCollections UserImages
        {
            get => _userImages;
            private set
            {
                if (_userImages != null)
                    _userImages.CollectionChanged -= AnyPropertyChanged;
                _userImages = value;
                _userImages.CollectionChanged += AnyPropertyChanged;
            }
        }

        /// <summary>
        /// False after construction; LoadFromXML sets it to true only when it actually replaced the
        /// blocks and topologies.
        /// </summary>
        public bool IsLoaded { get; set; }

        /// <summary>
        /// Creates the view once and binds it to the shared model's OtherTabControl_Model, not
        /// necessarily to this instance's.
        /// </summary>
        public IXNEREN.Controls.Controls.Con_TopologyOtherTabControl OtherTabControl
        {
            get
            {
                if (_otherTabControl == null)
                    _otherTabControl = new IXNEREN.Controls.Controls.Con_TopologyOtherTabControl() { DataContext = Instance.OtherTabControl_Model };

                return _otherTabControl;
            }
        }

        /// <summary>
        /// The getter creates the view model on first use, bound to the shared Instance. The setter
        /// also stores this model in the view model's Model property, which is how ImportModel
        /// rebinds a view model taken over from another Model.
        /// </summary>
        public OtherTabControl OtherTabControl_Model
        {
            get { return _otherTabControl_Model ??= new OtherTabControl(Instance); }
            private set
            {
                _otherTabControl_Model = value;
                _otherTabControl_Model.Model = this;
            }
        }

        public bool AnyChange
        {
            get => _anyChange;
            set => _anyChange = value;
        }

        /// <summary>
        /// Replaced by the one from the imported model in ImportModel and cleared by Clear.
        /// </summary>
        private RingMemberManager _ringMembers = new();

        internal RingMemberManager RingMembers => _ringMembers;

        /// <summary>
        /// Creating the top topology here also subscribes Topologies_CollectionChanged, so every
        /// model starts with exactly one Cfg_TopologyTop and reports topology removals. instanceCnt
        /// is post-incremented, so the value it had before the call becomes this model's id.
        /// </summary>
        private Model()
        {
            CreateTopology(TopologyEnum.Top);
            IsLoaded = false;
            InstanceID = instanceCnt++;
        }

        /// <summary>
        /// Copies only the device list, adding straight to Devices rather than through AddDevice,
        /// so OtherTabControl_Model is not told about them. The new model otherwise has just its
        /// own fresh top topology.
        /// </summary>
        public Model(Model model) : this()
        {
            foreach (var device in model.Devices)
                Devices.Add(device);
        }

        /// <summary>
        /// Each of these events is raised only through its matching internal On... method below;
        /// with no subscribers, the ?. operator makes raising a no-op.
        /// </summary>
        public event BlockClickEventHandler BlockDoubleClick;
        public event BlockClickEventHandler BlockContextMenuClick;
        public event BlockClickEventHandler BlockConfigureClick;
        public event BlockClickEventHandler BlockStatusClick;
        public event BlockClickEventHandler BlockPropertiesClick;
        public event BlockClickEventHandler BlockDeviceRestartClick;
        public event BlockClickEventHandler TopologyRenameClick;
        public event TopologyRemovedEventHandler TopologyWasRemoved;
        public event EventHandler ModelLoaded;

        internal void OnTopologyRenameClick(object sender, BlockClickEventArgs e) => TopologyRenameClick?.Invoke(sender, e);
        internal void OnBlockDoubleClick(object sender, BlockClickEventArgs e) => BlockDoubleClick?.Invoke(sender, e);
        internal void OnBlockContextMenuClick(object sender, BlockClickEventArgs e) => BlockContextMenuClick?.Invoke(sender, e);
        internal void OnBlockConfigureClick(object sender, BlockClickEventArgs e) => BlockConfigureClick?.Invoke(sender, e);
        internal void OnBlockStatusClick(object sender, BlockClickEventArgs e) => BlockStatusClick?.Invoke(sender, e);
        internal void OnBlockPropertiesClick(object sender, BlockClickEventArgs e) => BlockPropertiesClick?.Invoke(sender, e);
        internal void OnModelLoaded(object sender, EventArgs e) => ModelLoaded?.Invoke(sender, e);
        /// <summary>
        /// Passes this model as sender and the removed topology as the argument.
        /// </summary>
        internal void OnTopologyWasRemoved(object topology) => TopologyWasRemoved?.Invoke(this, topology);

        /// <summary>
        /// Only Remove actions are reported, and only for the first removed item. Any other action,
        /// such as Add or Reset, produces no TopologyWasRemoved.
        /// </summary>
        private void Topologies_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action != NotifyCollectionChangedAction.Remove)
                return;

            OnTopologyWasRemoved(e.OldItems[0]);
        }

        internal void OnBlockDeviceRestartClick(object sender, BlockClickEventArgs e) => BlockDeviceRestartClick?.Invoke(sender, e);

        /// <summary>
        /// Kdyz se pridava nebo odebira, tak se musi pridat pres AddDevice metodu!
        /// </summary>
        /// <param name="device"></param>
        public void AddDevice(IDevice device)
        {
            if (device == null)
                return;

            if (!Devices.Any(x => x.Id.Equals(device.Id)))
            {
                Devices.Add(device);
                OtherTabControl_Model.AddDevice(device);
            }
        }

        /// <summary>
        /// A null sequence is ignored; null items inside it are skipped by the single-device
        /// overload.
        /// </summary>
        public void AddDevice(IEnumerable<IDevice> devices)
        {
            if (devices == null)
                return;

            foreach (var device in devices)
                AddDevice(device);
        }

        /// <summary>
        /// Builds an empty topology of the requested kind and subscribes the model to its four
        /// block and connection collections. Only the Top case adds the new topology to Topologies
        /// here; for the other kinds that is left to the caller or to the code it calls.
        /// </summary>
        internal Cfg_Topology CreateTopology(TopologyEnum type)
        {
            Cfg_Topology topology;
            switch (type)
            {
                case TopologyEnum.Top:
                    topology = new Cfg_TopologyTop();
                    // Unsubscribing before subscribing keeps a single handler when Clear calls
                    // this method again on the same Topologies list.
                    Topologies.CollectionChanged -= Topologies_CollectionChanged;
                    Topologies.CollectionChanged += Topologies_CollectionChanged;
                    Topologies.Add(topology); // musi byt pridana pred tim nez se tohle registruju jinak by se mi prvni topologie nepridala do Topologies
                    break;

                case TopologyEnum.Ring:
                    topology = new Cfg_TopologyMiddle();
                    break;

                case TopologyEnum.FrontPanel:
                    topology = new Cfg_TopologyFront();
                    break;

                case TopologyEnum.Temp:
                    topology = new Cfg_TopologyTemp();
                    break;

                case TopologyEnum.Slaves:
                    topology = new Cfg_TopologySlaves();
                    break;

                // Any enum value without a case ends here; the message carries the source file and
                // line of this frame.
                default: throw new NotImplementedException($"File: {new StackTrace(true).GetFrame(0).GetFileName()}\r\nLine: {new StackTrace(true).GetFrame(0).GetFileLineNumber()}");
            }
            // Blocks and NewBlocks share one handler, as do Conns and NewConns, so items added to
            // either the current or the pending collection are mirrored into the model-wide lists.
            topology.Blocks.CollectionChanged += Blocks_CollectionChanged;
            topology.Conns.CollectionChanged += Conns_CollectionChanged;
            topology.NewBlocks.CollectionChanged += Blocks_CollectionChanged;
            topology.NewConns.CollectionChanged += Conns_CollectionChanged;
            return topology;
        }

        /// <summary>
        /// Goes to projects block and moves one device to the other (=stays only one device in project, and port topology was changed)
        /// </summary>
        internal void MoveToOther(IDevice devBlock) => OtherTabControl_Model.Paste(devBlock);

        internal Cfg_TopologyFront GetFrontTopology(IDevice device)
        {
            // Finds the front-panel topology of the device or creates one. SingleOrDefault throws
            // if two front topologies refer to the same device. A new topology is added to
            // Topologies and given a Cfg_BlockDevFront for the device; adding that block runs
            // Blocks_CollectionChanged, which records it in the model-wide Blocks.
            var frontTopology = Topologies.OfType<Cfg_TopologyFront>().SingleOrDefault(x => x.Device != null && x.Device.Equals(device));
            if (frontTopology is null)
            {
                frontTopology = (Cfg_TopologyFront)CreateTopology(TopologyEnum.FrontPanel);
                Topologies.Add(frontTopology);
                frontTopology.Device = device;
                frontTopology.Blocks.Add(new Cfg_BlockDevFront(device));
            }
            return frontTopology;
        }

        internal Cfg_TopologySlaves GetSlaveTopology(IDevice masterDevice)
        {
            // Finds or creates the slave topology of a master device. Unlike GetFrontTopology, a
            // new one is not added to Topologies here. Its first block is taken from the
            // non-assigned devices through GetBlockDevMini.
            var result = Topologies.OfType<Cfg_TopologySlaves>().SingleOrDefault(x => x.Device != null && x.Device.Equals(masterDevice));
            if (result is null)
            {
                result = (Cfg_TopologySlaves)CreateTopology(TopologyEnum.Slaves);
                result.Device = masterDevice;
                result.TopologyManager.AddBlock(GetBlockDevMini(masterDevice));
            }
            return result;
        }

        internal Cfg_TopologyTemp GetTempToplogy(IDevice device)
        {
            // Returns the first temporary topology that holds any device block of the device, so
            // several matches are allowed. Otherwise it creates a new one on the shared Instance
            // and puts the device into it.
            var res = Instance.Topologies.OfType<Cfg_TopologyTemp>().FirstOrDefault(x => x.Blocks.OfType<Cfg_BlockDev>().Any(y => Equals(y.Device, device)));
            if (res is null)
            {
                res = (Cfg_TopologyTemp)Instance.CreateTopology(TopologyEnum.Temp);

                res.AddDevice(device);
            }

            return res;
        }

        internal Cfg_Topology GetTopology(Cfg_Block block)
        {
            // Returns null when no topology contains the block.
            return Instance.Topologies.FirstOrDefault(x => x.Blocks.Contains(block));
        }

        internal Cfg_TopologyMiddle GetMiddleTopology()
        {
            // Ring id -1 selects the middle topology that belongs to no ring.
            return GetMiddleTopology(-1);
        }

        internal Cfg_TopologyMiddle GetMiddleTopology(int ringId)
        {
            // SingleOrDefault throws if two middle topologies share the ring id. A newly created
            // one is only given its RingID here and is not added to Topologies.
            var topology = Topologies.OfType<Cfg_TopologyMiddle>().SingleOrDefault(x => x.RingID.Equals(ringId));
            if (topology == null)
            {
                topology = (Cfg_TopologyMiddle)CreateTopology(TopologyEnum.Ring);
                topology.RingID = ringId;
            }
            return topology;
        }

        /// <summary>
        /// Mirrors block changes from every subscribed topology into the model-wide Blocks list.
        /// Added blocks are recorded and watched for property changes. Removed blocks are dropped,
        /// their topology goes too when the block was the last one in it, and a removed device
        /// block returns its device to the non-assigned side through MoveToOther.
        /// </summary>
        private void Blocks_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var item in e.NewItems.OfType<Cfg_Block>())
                    {
                        Blocks.Add(item);
                        // Unsubscribing first keeps a single handler when the same block reaches
                        // this branch again, for example from both Blocks and NewBlocks.
                        item.AnyChangeEvent -= AnyPropertyChanged;
                        item.AnyChangeEvent += AnyPropertyChanged;
                    }
                    break;

                case NotifyCollectionChangedAction.Remove:

                    foreach (var item in e.OldItems.OfType<Cfg_Block>())
                    {
                        // POkud se jedna o posledni block v topologii a odebiram ho, je potreba odebrat i topologii
                        if (item.Topology != null && item.Topology.TopologyManager.IsLastInModel())
                        {
                            // Empties the topology before removing it; the removal then runs
                            // Topologies_CollectionChanged, which raises TopologyWasRemoved.
                            item.Topology.TopologyManager.RemoveAll();
                            Topologies.Remove(item.Topology);
                        }

                        item.AnyChangeEvent -= AnyPropertyChanged;

                        Blocks.Remove(item);

                        if (item is Cfg_BlockDev dev)
                            Instance.MoveToOther(dev.Device);
                    }
                    break;
            }

            // Every action marks the model as changed, including Replace, Move and Reset, which
            // are otherwise ignored.
            AnyChange = true;
        }

        /// <summary>
        /// Handles AnyChangeEvent of blocks and connections: any property change marks the model
        /// dirty.
        /// </summary>
        private void AnyPropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            AnyChange = true;
        }

        /// <summary>
        /// Handles CollectionChanged of UserImages: any change to the image collection marks the
        /// model dirty.
        /// </summary>
        private void AnyPropertyChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

            AnyChange = true;
        }

        /// <summary>
        /// Mirrors connection changes into the model-wide Connections list in the same way as
        /// Blocks_CollectionChanged, without removing topologies or returning devices.
        /// </summary>
        private void Conns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:

                    foreach (var item in e.NewItems.OfType<Cfg_ConnBlock>())
                    {
                        Connections.Add(item);
                        // Unsubscribing first keeps a single handler when the same connection is
                        // added from both Conns and NewConns.
                        item.AnyChangeEvent -= AnyPropertyChanged;
                        item.AnyChangeEvent += AnyPropertyChanged;
                    }
                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (var item in e.OldItems.OfType<Cfg_ConnBlock>())
                    {
                        item.AnyChangeEvent -= AnyPropertyChanged;
                        Connections.Remove(item);
                    }
                    break;
            }

            AnyChange = true;
        }

        /// <summary>
        /// Leaves this object as it is and installs a fresh Model as the shared Instance; later
        /// reads of Instance return the new one, which has the next InstanceID.
        /// </summary>
        public void Destruct()
        {
            _instance = new Model();
        }

        /// <summary>
        /// Remove all data in this class (but don't destruct the class!)
        /// </summary>
        public void Clear()
        {
            // Topologies is emptied before the other lists, and a new top topology is created at
            // the end so that TopTopology keeps finding exactly one. Devices and UserImages are
            // not touched.
            Topologies.Clear();
            Blocks.Clear();
            Connections.Clear();
            Rings.Clear();
            RingMembers.Clear();
            OtherTabControl_Model.ResetNonAssignedTree();

            CreateTopology(TopologyEnum.Top);
        }

        /// <summary>
        /// Removes every connection not marked InsertedManually from every topology. ToList takes a
        /// snapshot so the inner loop can remove from topology.Conns while iterating; each removal
        /// also updates the model-wide Connections through Conns_CollectionChanged.
        /// </summary>
        public void RemoveAutoConnections()
        {
            foreach (var topology in Topologies)
                foreach (var conn in topology.Conns.ToList())
                {
                    if (!conn.InsertedManually)
                        topology.Conns.Remove(conn);
                }
        }

        /// <summary>
        /// Removes the device's blocks and their connections from every topology, then takes the
        /// device out of the view model, its user image (only for IDeviceIP devices) and Devices.
        /// Failures in the block phase are logged, and the remaining steps still run. The return
        /// value is Devices.Remove's: false when the device was not in the list. A null device
        /// returns false with no changes.
        /// </summary>
        public bool RemoveDevice(IDevice device)
        {
            if (device == null)
                return false;

            try
            {
                Cfg_BlockDev[] blockDevs = Blocks.OfType<Cfg_BlockDev>().Where(x => x.Device != null && x.Device.Equals(device)).ToArray();
                Cfg_ConnBlock[] conns = null;
                foreach (var blockDev in blockDevs)
                    conns = Connections.Where(x => (x.BlockHead != null && x.BlockHead.Equals(blockDev)) || (x.BlockTail != null && x.BlockTail.Equals(blockDev))).ToArray();

                // ToArray lets the loop continue while RemoveBlock may remove a topology that
                // becomes empty.
                foreach (var topology in Topologies.ToArray())
                {
                    if (blockDevs != null)
                        foreach (var blockDev in blockDevs)
                            topology.TopologyManager.RemoveBlock(blockDev, false);

                    if (conns != null)
                        foreach (var conn in conns)
                            topology.TopologyManager.RemoveConnectionFromAll(conn, false);
                }

            }
            catch (Exception ex)
            {
                Log.Logger?.Fatal(ex, "Nastala neosetrena chyba v Topologiie pri odebirani zarizeni z projektu.");
            }


            OtherTabControl_Model.RemoveDevice(device);
            if (device is IDeviceIP && UserImages.ContainsKey(device))
                UserImages.Remove(device);
            return Devices.Remove(device);
        }

        /// <summary>
        /// Ensures one ring block per ring id on the top topology. For a new id, a Cfg_BlockRing is
        /// created and added; if the top topology refuses it, the failure is logged with every top
        /// block attached, and the id is still recorded in Rings. For a known id, the existing
        /// block is looked up and an error text is added to it when the versions differ. The result
        /// is null when the id is in Rings but no matching ring block is on the top topology.
        /// </summary>
        public Cfg_BlockRing AddRing(IxnerenRing ring)
        {
            Cfg_BlockRing blockRing = null;
            if (!Rings.Any(x => x.Equals(ring.RingID)))
            {
                blockRing = new Cfg_BlockRing(ring.RingID)
                {
                    InsertAutomatically = true,
                    Version = ring.RingVersion
                };
                if (!TopTopology.TopologyManager.AddBlock(blockRing))
                {
                    var ex = new Exception("Ring se nepodarilo pridat");
                    // The exception's Data maps positions 0 to n-1 to the top topology's blocks,
                    // so the log shows what was there when the add failed.
                    for (int i = 0; i < TopTopology.TopologyManager.BlocksAll.Count(); i++)
                        ex.Data.Add(i, TopTopology.TopologyManager.BlocksAll.ElementAt(i));

                    Log.Logger?.Fatal(ex, ex.Data.DictionaryToString());
                }

                Rings.Add(ring.RingID);
            }
            else
            {
                blockRing = TopTopology.Blocks.OfType<Cfg_BlockRing>().SingleOrDefault(x => x.RingID.Equals(ring.RingID));
                if (blockRing != null)
                {
                    if (!blockRing.Version.Equals(ring.RingVersion))
                    {
                        blockRing.Errors.Add(IXNEREN.Translates.TM_Text.DifferentRingVersion);
                    }
                }
            }
            return blockRing;
        }

        /// <summary>
        /// Only the ring id is forgotten; the block stays where it is. The temporary IxnerenRing
        /// just carries the id to the private overload.
        /// </summary>
        public bool RemoveRing(Cfg_BlockRing blockRing)
        {
            IxnerenRing ring = new IxnerenRing();
            ring.RingID = blockRing.RingID;
            ring.RingVersion = blockRing.Version;

            return RemoveRing(ring);
        }

        /// <summary>
        /// Returns whether an id was removed from Rings. An exception is swallowed, breaking into
        /// an attached debugger, and yields false.
        /// </summary>
        private bool RemoveRing(IxnerenRing ring)
        {
            try
            {
                var id = Rings.SingleOrDefault(x => x.Equals(ring.RingID));
                return Rings.Remove(id);
            }
            catch (Exception)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return false;
        }

        /// <summary>
        /// Reuses the single RSTP block on the top topology or creates one marked as automatic.
        /// AddBlock is called in both cases and its result is ignored; SingleOrDefault throws if
        /// the top topology holds two RSTP blocks.
        /// </summary>
        public Cfg_BlockRstp AddRstp()
        {
            var blockRstp = TopTopology.Blocks.OfType<Cfg_BlockRstp>().SingleOrDefault();
            if (blockRstp == null)
                blockRstp = new Cfg_BlockRstp() { InsertAutomatically = true };

            TopTopology.TopologyManager.AddBlock(blockRstp);

            return blockRstp;
        }

        /// <summary>
        /// For each device whose protocol list consists only of IxnerenRing entries, each enabled
        /// ring gets a ring block on the top topology (AddRing), and the device's mini block is
        /// added to that ring block's topology. Mini blocks come from the non-assigned devices, so
        /// a device already taken out of there produces null and is skipped.
        /// </summary>
        public void CreateRings(Dictionary<IDevice, TopologyProtocol[]> deviceRingPairInfo)
        {
            var deviceTopologyPair = GetDeviceTopologiesPair();

            foreach (var pair in deviceRingPairInfo)
            {
                try
                {
                    // A device is skipped unless every protocol in its list is a IxnerenRing; a
                    // device with mixed protocols gets no ring.
                    if (pair.Value.Any(x => !(x is IxnerenRing)))
                        continue;

                    // An empty array passes the check above, because Any is false on no elements,
                    // and is stopped here.
                    if (pair.Value.Count() > 0)
                    {
                        foreach (var ringInfo in pair.Value.OfType<IxnerenRing>().Where(x => x.RingEnabled))
                        {
                            // The device joins the topology that owns the ring block returned by
                            // AddRing.
                            var topologyRing = Instance.AddRing(ringInfo).Topology;
                            var blockDev = Instance.GetBlockDevMini(pair.Key);
                            if (blockDev != null)
                            {
                                blockDev.InsertAutomatically = true;
                                topologyRing.TopologyManager.AddBlock(blockDev);

                                // Indexing throws KeyNotFoundException for a device missing from
                                // Devices, since GetDeviceTopologiesPair only maps those.
                                deviceTopologyPair[pair.Key].Add(topologyRing);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception breaks into an attached debugger and is otherwise thrown on,
                    // stopping the loop.
                    if (Debugger.IsAttached) Debugger.Break();
                    else throw ex;
                }
            }
        }

        /// <summary>
        /// All devices with exactly one enabled RstpProtocol share a single RSTP block. Each one's
        /// mini block is added to that block's topology, and the device is listed as an RstpMember.
        /// Lists with any other protocol type, empty lists and lists with more than one entry are
        /// skipped.
        /// </summary>
        public void CreateRstp(Dictionary<IDevice, TopologyProtocol[]> deviceRingPairInfo)
        {
            var deviceTopologyPair = GetDeviceTopologiesPair();

            foreach (var pair in deviceRingPairInfo)
            {
                if (pair.Value.Any(x => !(x is RstpProtocol)))
                    continue;

                // The cast is covered by the check above, which ensures every entry is an
                // RstpProtocol.
                if (pair.Value.Count() == 1 && ((RstpProtocol)pair.Value[0]).Enabled)
                {
                    var rstpBlock = Instance.AddRstp();
                    var topologyRstp = rstpBlock.Topology;

                    var blockDev = Instance.GetBlockDevMini(pair.Key);
                    if (blockDev != null)
                    {
                        blockDev.InsertAutomatically = true;
                        topologyRstp.TopologyManager.AddBlock(blockDev);

                        deviceTopologyPair[pair.Key].Add(topologyRstp);

                        rstpBlock.Members.Add(new RstpMember(pair.Key));
                    }
                }
            }
        }

        /// <summary>
        /// Maps each device in Devices to the set of topologies holding a device block for it; a
        /// device without blocks maps to an empty set. Because HashSet ignores duplicates, callers
        /// may add the same topology again without effect.
        /// </summary>
        private Dictionary<IDevice, ICollection<Cfg_Topology>> GetDeviceTopologiesPair()
        {
            var result = new Dictionary<IDevice, ICollection<Cfg_Topology>>();
            foreach (var dev in Devices)
            {
                if (!result.ContainsKey(dev)) result[dev] = new HashSet<Cfg_Topology>();
                foreach (var top in Topologies)
                    if (top.Blocks.OfType<Cfg_BlockDev>().Any(x => Equals(x.Device, dev))) result[dev].Add(top);
            }
            return result;
        }

        /// <summary>
        /// Groups devices that a physical link joins but no shared non-front topology covers into
        /// temporary topologies. Each connection either reuses the free temporary topology of one
        /// endpoint, merges the two endpoints' topologies, or starts a new one. An endpoint that
        /// sits in a ring the other does not share is represented inside that ring by a
        /// Cfg_BlockDevTemp placeholder for the opposite device and is registered as an endpoint of
        /// the temporary topology. Any other endpoint is put into the temporary topology directly.
        /// The local device-to-topology map is updated as it goes, so later connections see earlier
        /// results.
        /// </summary>
        public void CreateTemps(IEnumerable<Connection> connections)
        {
            var deviceTopologyPair = GetDeviceTopologiesPair();

            // A null connection list throws ArgumentNullException before any work is done.
            if (connections == null || deviceTopologyPair == null)
                throw new ArgumentNullException("Ve funkci CreateTemps jsou predavany nulove parametry.");

            foreach (var connection in connections)
            {
                // Front-panel topologies are ignored, so two devices that each only have their own
                // front panel do not count as sharing a topology. Devices missing from Devices
                // cause KeyNotFoundException here.
                var endpoint1_toplogies = deviceTopologyPair[connection.Head].Where(x => x.GetType() != typeof(Cfg_TopologyFront)).ToArray();
                var endpoint2_toplogies = deviceTopologyPair[connection.Tail].Where(x => x.GetType() != typeof(Cfg_TopologyFront)).ToArray();

                // A shared topology means the link is already represented. For example, after A-B
                // puts A and B into temporary topology T, a later B-A or A-B connection is skipped
                // here.
                if (endpoint1_toplogies.Intersect(endpoint2_toplogies).Count() != 0)
                    continue;

                try
                {
                    Cfg_TopologyTemp temp = null;
                    bool bAdded = false;

                    // An endpoint's temporary topology is reusable only while the device is not
                    // one of its registered endpoints; SingleOrDefault throws if two such
                    // topologies qualify.
                    var firstDevice_Temp = endpoint1_toplogies.OfType<Cfg_TopologyTemp>().SingleOrDefault(x => !x.EndPoints.Contains(connection.Head));
                    var secondDevice_Temp = endpoint2_toplogies.OfType<Cfg_TopologyTemp>().SingleOrDefault(x => !x.EndPoints.Contains(connection.Tail));

                    // pokud neexistuje ani jeden z nich
                    if (firstDevice_Temp == null && secondDevice_Temp == null)
                        temp = (Cfg_TopologyTemp)CreateTopology(TopologyEnum.Temp);
                    else if (firstDevice_Temp == null && secondDevice_Temp != null)
                    {
                        temp = secondDevice_Temp;
                        bAdded = true;
                    }
                    else if (firstDevice_Temp != null && secondDevice_Temp == null)
                    {
                        temp = firstDevice_Temp;
                        bAdded = true;
                    }
                    else if (firstDevice_Temp != null && secondDevice_Temp != null)
                    {
                        // After a merge, the map is rebuilt because topology membership has
                        // changed.
                        temp = firstDevice_Temp.Join(secondDevice_Temp);
                        deviceTopologyPair = GetDeviceTopologiesPair();
                        bAdded = true;
                    }
                    else
                        throw new NotImplementedException($"File: {new StackTrace(true).GetFrame(0).GetFileName()}\r\nLine: {new StackTrace(true).GetFrame(0).GetFileLineNumber()}");


                    // head je v ringu
                    var headInRing = endpoint1_toplogies.OfType<Cfg_TopologyMiddle>().Where(x => x.Blocks.Any(y => y is Cfg_BlockDevMini &&
                    ((y as Cfg_BlockDevMini).Device).Equals(connection.Head))).Except(endpoint2_toplogies.OfType<Cfg_TopologyMiddle>());
                    // Rings that contain the head's mini block but not the tail.
                    if (headInRing.Count() > 0)
                    {
                        foreach (var item in headInRing)
                        {
                            // The tail is shown inside the ring as a placeholder that points to
                            // the temporary topology, and the temporary topology records the head
                            // as its link into that ring.
                            var tempBlock = new Cfg_BlockDevTemp(connection.Tail, temp) { InsertAutomatically = true };
                            temp.AddEndpoint(connection.Head, item);
                            deviceTopologyPair[connection.Head].Add(temp);

                            item.TopologyManager.AddBlock(tempBlock);

                            deviceTopologyPair[connection.Tail].Add(item);
                        }
                        bAdded = true;
                    }
                    else
                    {
                        // A head outside such rings joins the temporary topology as an ordinary
                        // device.
                        temp.AddDevice(connection.Head);
                        deviceTopologyPair[connection.Head].Add(temp);
                    }


                    // tail je v ringu
                    var tailInRing = endpoint2_toplogies.OfType<Cfg_TopologyMiddle>().Where(x => x.Blocks.Any(y => y is Cfg_BlockDevMini &&
                    ((y as Cfg_BlockDevMini).Device).Equals(connection.Tail))).Except(endpoint1_toplogies.OfType<Cfg_TopologyMiddle>());
                    // Mirror of the head case: rings that contain the tail's mini block but not
                    // the head.
                    if (tailInRing.Count() > 0)
                    {
                        foreach (var item in tailInRing)
                        {
                            var tempBlock = new Cfg_BlockDevTemp(connection.Head, temp) { InsertAutomatically = true };
                            temp.AddEndpoint(connection.Tail, item);
                            deviceTopologyPair[connection.Tail].Add(temp);

                            item.TopologyManager.AddBlock(tempBlock);

                            deviceTopologyPair[connection.Head].Add(item);
                        }
                        bAdded = true;
                    }
                    else
                    {
                        temp.AddDevice(connection.Tail);
                        deviceTopologyPair[connection.Tail].Add(temp);
                    }

                    // bAdded stays false only for a newly created temporary topology whose
                    // endpoints both joined it directly. Only then are summary blocks for it
                    // generated and placed on the top topology. For example, the first link A-B,
                    // with neither device in a ring, creates T and adds its summary to the top; a
                    // later B-C reuses T and adds nothing to the top.
                    if (!bAdded)
                    {
                        var topoBlocks = Cfg_BlockTopology.Generate(temp);
                        TopTopology.TopologyManager.AddBlock(topoBlocks);
                    }

                }
                catch (Exception ex)
                {
                    // The exception is thrown on unchanged, so one failing connection aborts the
                    // rest.
                    throw ex;
                }
            }
        }

        /// <summary>
        /// For each link between two devices that both have a front-panel topology, adds to each
        /// panel a multi block for the opposite device, tagged with the opposite device's port. For
        /// example, A (port 1) to B (port 3) puts B with port 3 on A's panel and A with port 1 on
        /// B's panel. An existing block with the same device and port is kept instead of adding a
        /// duplicate. A null port is compared as an empty string. Links with a missing panel are
        /// skipped.
        /// </summary>
        public void CreateNeighbors(IEnumerable<Connection> connections)
        {
            foreach (var connection in connections)
            {
                // SingleOrDefault throws if a device has two front-panel topologies.
                var frontHead = Topologies.OfType<Cfg_TopologyFront>().Where(x => x.Device.Equals(connection.Head)).SingleOrDefault();
                var frontTail = Topologies.OfType<Cfg_TopologyFront>().Where(x => x.Device.Equals(connection.Tail)).SingleOrDefault();
                if (frontHead != null && frontTail != null)
                {

                    if (!frontHead.Blocks.OfType<Cfg_BlockDevMulti>().Any(x => Equals(x.Device, connection.Tail) && string.Equals(x.DevicePort, connection.TailPort ?? "")))
                    {
                        frontHead.TopologyManager.AddBlock(new Cfg_BlockDevMulti(connection.Tail) { DevicePort = connection.TailPort });
                    }

                    if (!frontTail.Blocks.OfType<Cfg_BlockDevMulti>().Any(x => Equals(x.Device, connection.Head) && string.Equals(x.DevicePort, connection.HeadPort ?? "")))
                    {
                        frontTail.TopologyManager.AddBlock(new Cfg_BlockDevMulti(connection.Head) { DevicePort = connection.HeadPort });
                    }
                }
            }
        }

        /// <summary>
        /// Builds the top-level view in three passes. Temporary placeholders found in middle
        /// topologies are copied to the top topology when their device is in no ring or RSTP block
        /// there. Every multi member of each top ring block gets a mini block on the top topology,
        /// connected to the ring. A topology summary block is then removed from the top topology as
        /// soon as any other block in the model refers to the same topology.
        /// </summary>
        public void CreateTop()
        {
            var middles = Topologies.OfType<Cfg_TopologyMiddle>();
            foreach (var middle in middles)
            {
                foreach (var tempBlock in middle.Blocks.OfType<Cfg_BlockDevTemp>())
                {
                    if (tempBlock.Device != null && !TopTopology.Blocks.OfType<Cfg_BlockRing>().Any(x => x.Members.Any(y => y.Device != null && y.Device.Equals(tempBlock.Device))) &&
                        tempBlock.Device != null && !TopTopology.Blocks.OfType<Cfg_BlockRstp>().Any(x => x.Members.Any(y => y.Device != null && y.Device.Equals(tempBlock.Device))))
                    {
                        // The copy points at the same topology as the placeholder it came from.
                        Cfg_BlockDevTemp firstDevBlock = new Cfg_BlockDevTemp(tempBlock.Device, tempBlock.Topology);
                        TopTopology.TopologyManager.AddBlock(firstDevBlock);
                    }
                }
            }

            // The ToArray snapshot keeps the enumeration stable while blocks and connections are
            // added to the top topology.
            foreach (var ringBlocks in TopTopology.Blocks.OfType<Cfg_BlockRing>().ToArray())
            {
                foreach (var ringMember in ringBlocks.MultiMembers)
                {
                    // Reuses an existing top mini block for the member; SingleOrDefault throws if
                    // there are two. Otherwise one is taken from the non-assigned devices.
                    var devMini = TopTopology.Blocks.OfType<Cfg_BlockDevMini>().SingleOrDefault(x => x.Device != null && x.Device.Equals(ringMember.Device));
                    if (devMini == null)
                    {
                        devMini = Instance.GetBlockDevMini(ringMember.Device);
                        TopTopology.TopologyManager.AddBlock(devMini);
                    }

                    TopTopology.TopologyManager.AddConnection(new Cfg_ConnBlock { BlockHead = ringBlocks, BlockTail = devMini });
                }
            }

            // Snapshot, because RemoveBlock changes the top topology's Blocks while this loop
            // runs.
            var topoBlocks = TopTopology.Blocks.OfType<Cfg_BlockTopology>().ToArray();
            foreach (var item in topoBlocks)
            {
                foreach (var block in Blocks.Where(x => Equals(x.Topology, item.Topology)).ToArray())
                {
                    if (!block.Equals(item))
                        TopTopology.TopologyManager.RemoveBlock(item, false);
                }
            }
        }

        /// <summary>
        /// Places every device still in the non-assigned tree, except slave devices, on the top
        /// topology as an automatic mini block. ToArray is needed because GetBlockDevMini takes
        /// each device out of that same tree during the loop.
        /// </summary>
        private void AddNonAssignedToTop()
        {
            var notAssigned = OtherTabControl_Model.NotAssigned.TreeViewCollection.Select(x => x.Value);

            var slaves = notAssigned.Where(x => x is IDeviceSlave);
            foreach (var item in notAssigned.Except(slaves).ToArray())
            {
                var tempBlock = Instance.GetBlockDevMini(item);
                tempBlock.InsertAutomatically = true;
                TopTopology.TopologyManager.AddBlock(tempBlock);
            }
        }

        /// <summary>
        /// Writes each device's protocol settings to the device. Each entry first resets the device
        /// to NoneProtocol. Ring entries are applied only for IDeviceIxneren devices with a RingID
        /// other than -1, together with the ports GetPortsForProtocol returns. RSTP entries are
        /// applied without ports. Devices with an empty array are left unchanged.
        /// </summary>
        public void SavePortInfo(Dictionary<IDevice, TopologyProtocol[]> deviceRingPairInfo)
        {
            foreach (var item in deviceRingPairInfo)
            {
                for (int i = 0; i < item.Value.Count(); i++)
                {
                    item.Key.SetProtocol(new NoneProtocol());
                    if (item.Value[i] is IxnerenRing)
                    {
                        if (((IxnerenRing)item.Value[i]).RingID != -1 && item.Key is IDeviceIxneren)
                            item.Key.SetProtocol(item.Value[i], IxnerenRing.GetPortsForProtocol((IDeviceIxneren)item.Key, ((IxnerenRing)item.Value[i])));
                    }
                    else if (item.Value[i] is RstpProtocol)
                        item.Key.SetProtocol(item.Value[i]);
                }
            }
        }

        /// <summary>
        /// Adds each physical link to the diagram in turn; see AddConnection.
        /// </summary>
        public void AddConnections(IEnumerable<Connection> connections)
        {
            foreach (var conn in connections)
                AddConnection(conn);
        }

        /// <summary>
        /// Turns one physical link into diagram connections. On the top topology, each endpoint is
        /// represented by its device blocks; if either endpoint has no device block there, the ring
        /// and RSTP blocks it belongs to are used as well. Groups that contain both endpoints are
        /// dropped, so a link inside one ring does not connect the ring to itself. Inside every
        /// other topology that holds both devices, device blocks are connected directly. All
        /// connections created for the link are finally listed as each other's SameLines.
        /// </summary>
        private void AddConnection(Connection connection)
        {
            if (connection == null || connection.Head == null || connection.Tail == null)
                return;

            // Null input, a missing endpoint or a link from a device to itself creates nothing.
            if (connection.Head.Equals(connection.Tail))
                return;

            List<Cfg_ConnBlock> newConns = new List<Cfg_ConnBlock>();
            IEnumerable<Cfg_BlockRing> ringHeads = new Cfg_BlockRing[] { };
            IEnumerable<Cfg_BlockRing> ringTails = new Cfg_BlockRing[] { };
            IEnumerable<Cfg_BlockRstp> rstpHeads = new Cfg_BlockRstp[] { };
            IEnumerable<Cfg_BlockRstp> rstpTails = new Cfg_BlockRstp[] { };

            if (!TopTopology.Blocks.OfType<Cfg_BlockDev>().Any(x => x.Device != null && x.Device.Equals(connection.Head)) ||
                !TopTopology.Blocks.OfType<Cfg_BlockDev>().Any(x => x.Device != null && x.Device.Equals(connection.Tail)))
            {
                ringHeads = TopTopology.Blocks.OfType<Cfg_BlockRing>().Where(x => x.Members.Any(y => y.Device != null && y.Device.Equals(connection.Head)));
                ringTails = TopTopology.Blocks.OfType<Cfg_BlockRing>().Where(x => x.Members.Any(y => y.Device != null && y.Device.Equals(connection.Tail)));
                rstpHeads = TopTopology.Blocks.OfType<Cfg_BlockRstp>().Where(x => x.Members.Any(y => y.Device != null && y.Device.Equals(connection.Head)));
                rstpTails = TopTopology.Blocks.OfType<Cfg_BlockRstp>().Where(x => x.Members.Any(y => y.Device != null && y.Device.Equals(connection.Tail)));
            }

            var mulDeviceHeads = TopTopology.Blocks.OfType<Cfg_BlockDev>().Where(x => x.Device != null && x.Device.Equals(connection.Head));
            var mulDeviceTails = TopTopology.Blocks.OfType<Cfg_BlockDev>().Where(x => x.Device != null && x.Device.Equals(connection.Tail));

            // Except<Cfg_Block> widens the ring and RSTP sequences so that they can be united with
            // device blocks. Every head candidate is later paired with every tail candidate; for
            // example, two head blocks and one tail block give two connections.
            var heads = (ringHeads.Except<Cfg_Block>(ringTails)).Union(rstpHeads.Except<Cfg_Block>(rstpTails)).Union(mulDeviceHeads.Except(mulDeviceTails));
            var tails = (ringTails.Except<Cfg_Block>(ringHeads)).Union(rstpTails.Except<Cfg_Block>(rstpHeads)).Union(mulDeviceTails.Except(mulDeviceHeads));
            foreach (var head in heads)
            {
                foreach (var tail in tails)
                {
                    var conn = new Cfg_ConnBlock() { BlockHead = head, BlockTail = tail };
                    // Ports are set only on device ends; ring and RSTP ends keep no port.
                    if (head is Cfg_BlockDev)
                        conn.PortHead = connection.HeadPort;

                    if (tail is Cfg_BlockDev)
                        conn.PortTail = connection.TailPort;

                    // Only connections that the top topology accepts are collected for SameLines.
                    if (TopTopology.TopologyManager.AddConnection(conn))
                        newConns.Add(conn);
                }
            }

            // Topologies that contain a device block for both endpoints; the top topology was
            // handled above and is skipped inside the loop.
            foreach (var topology in Topologies.Where(x => (x.Blocks.OfType<Cfg_BlockDev>().Any(y => y.Device != null && y.Device.Equals(connection.Head))) && (x.Blocks.OfType<Cfg_BlockDev>().Any(z => z.Device != null && z.Device.Equals(connection.Tail)))))
            {
                if (!(topology is Cfg_TopologyTop))
                {
                    try
                    {
                        var headBlocks = topology.Blocks.OfType<Cfg_BlockDev>().Where(x => x.Device.Equals(connection.Head));
                        var tailBlocks = topology.Blocks.OfType<Cfg_BlockDev>().Where(x => x.Device.Equals(connection.Tail));
                        Cfg_BlockDev headblock;
                        Cfg_BlockDev tailblock;

                        // With several blocks for one device, the multi block whose DevicePort
                        // matches the link's port is chosen. No match, several matches or a null
                        // DevicePort make Single throw, which leaves null and leads to fan-out
                        // over all of that device's blocks below.
                        if (headBlocks.Count() == 1) headblock = headBlocks.First();
                        else
                        {
                            try { headblock = headBlocks.OfType<Cfg_BlockDevMulti>().Single(x => x.DevicePort.Equals(connection.HeadPort)); }
                            catch (Exception) { headblock = null; }
                        }

                        if (tailBlocks.Count() == 1) tailblock = tailBlocks.First();
                        else
                        {
                            try { tailblock = tailBlocks.OfType<Cfg_BlockDevMulti>().Single(x => x.DevicePort.Equals(connection.TailPort)); }
                            catch (Exception) { tailblock = null; }
                        }

                        // Both ends resolved gives one connection; a resolved end with an
                        // unresolved one gives one connection per block of the unresolved device;
                        // neither resolved gives the full cross product.
                        if (headblock != null && tailblock != null)
                        {
                            var conn = new Cfg_ConnBlock() { BlockHead = headblock, PortHead = connection.HeadPort, BlockTail = tailblock, PortTail = connection.TailPort };
                            topology.Conns.Add(conn);
                            newConns.Add(conn);
                        }
                        else if (headblock == null && tailblock != null)
                        {
                            foreach (var item in headBlocks)
                            {
                                var conn = new Cfg_ConnBlock() { BlockHead = item, PortHead = connection.HeadPort, BlockTail = tailblock, PortTail = connection.TailPort };
                                topology.Conns.Add(conn);
                                newConns.Add(conn);
                            }
                        }
                        else if (headblock != null && tailblock == null)
                        {
                            foreach (var item in tailBlocks)
                            {
                                var conn = new Cfg_ConnBlock() { BlockHead = headblock, PortHead = connection.HeadPort, BlockTail = item, PortTail = connection.TailPort };
                                topology.Conns.Add(conn);
                                newConns.Add(conn);
                            }
                        }
                        else
                        {
                            foreach (var item1 in headBlocks)
                            {
                                foreach (var item2 in tailBlocks)
                                {
                                    var conn = new Cfg_ConnBlock() { BlockHead = item1, PortHead = connection.HeadPort, BlockTail = item2, PortTail = connection.TailPort };
                                    topology.Conns.Add(conn);
                                    newConns.Add(conn);
                                }
                            }
                        }
                    }
                    catch (Exception) { }
                }
            }

            // Each new connection also lists itself, so n connections produce n entries in each
            // SameLines. For example, two connections A and B each end with SameLines A, B.
            foreach (var conn in newConns)
            {
                foreach (var item in newConns)
                    conn.SameLines.Add(item);
            }
        }

        /// <summary>
        /// Merges a refreshed model into this one. Topologies matched by EqualsSimple receive only
        /// their differing blocks and connections; new topologies are taken over with their own,
        /// block and connection ids reset to -1 so fresh ids are assigned, and their collections
        /// report to this model; topologies missing from the new model are removed before the user
        /// is asked.
        /// </summary>
        public void ImportModel(Model newModel)
        {
            List<Cfg_Topology> justAddedTopologies = new List<Cfg_Topology>();
            List<Cfg_Topology> equalTopos = new List<Cfg_Topology>();

            bool anyChanges = false;
            foreach (var topology in newModel.Topologies.ToArray())
            {
                // SingleOrDefault throws if two existing topologies match the incoming one.
                var equal = Topologies.SingleOrDefault(x => x.EqualsSimple(topology));
                if (equal != null)
                {
                    equalTopos.Add(equal);
                    // The two comparison counts are summed; any difference in blocks or
                    // connections triggers the import.
                    if (equal.TopologyManager.CompareBlocks(topology.Blocks) + equal.TopologyManager.CompareConnections(topology.Conns) > 0)
                    {
                        equal.TopologyManager.ImportBlocks(this, topology.Blocks);
                        equal.TopologyManager.ImportConnections(topology.Conns);
                        anyChanges = true;
                    }
                }
                else
                {
                    topology.Id = -1;
                    Topologies.Add(topology);
                    justAddedTopologies.Add(topology);
                    // Moving the subscriptions stops later changes from also landing in newModel's
                    // lists and routes them through this model's handlers instead.
                    topology.Blocks.CollectionChanged -= newModel.Blocks_CollectionChanged;
                    topology.Blocks.CollectionChanged += Blocks_CollectionChanged;
                    topology.Conns.CollectionChanged -= newModel.Conns_CollectionChanged;
                    topology.Conns.CollectionChanged += Conns_CollectionChanged;
                    topology.NewBlocks.CollectionChanged -= newModel.Blocks_CollectionChanged;
                    topology.NewBlocks.CollectionChanged += Blocks_CollectionChanged;
                    topology.NewConns.CollectionChanged -= newModel.Conns_CollectionChanged;
                    topology.NewConns.CollectionChanged += Conns_CollectionChanged;

                    foreach (var block in topology.Blocks)
                    {
                        block.Id = -1;
                        Blocks.Add(block);
                    }

                    foreach (var conn in topology.Conns)
                    {
                        conn.Id = -1;
                        Connections.Add(conn);
                    }

                    anyChanges = true;
                }
            }

            // Blocks in adopted topologies may still refer to topology objects of newModel. Each
            // such reference is replaced by the matching topology of this model; a topology that
            // is not found leaves the reference unchanged, and a lookup that throws only breaks
            // into an attached debugger.
            foreach (var tempTopology in justAddedTopologies)
            {
                foreach (var block in tempTopology.Blocks.Where(x => !justAddedTopologies.Contains(x.Topology, Cfg_Topology.EqualityComparerSimple)))
                {
                    try
                    {
                        var match = Topologies.SingleOrDefault(x => x.EqualsSimple(block.Topology));
                        if (match != null)
                            block.Topology = match;
                    }
                    catch (Exception)
                    {
                        if (Debugger.IsAttached) Debugger.Break();
                    }
                }
            }

            // Each removal runs Topologies_CollectionChanged, so TopologyWasRemoved is raised for
            // every dropped topology.
            foreach (var topology in Topologies.ToArray().Except(equalTopos).Except(justAddedTopologies))
                Topologies.Remove(topology);


            if (anyChanges)
            {
                // Declining removes the adopted topologies again and discards every pending
                // NewBlocks and NewConns entry, so the switch below finds nothing left to apply.
                if (IXNEREN.Share.MessageBox.WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.TopologyChangeAfterRefresh, TM_Text.TopologyIsModified, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) != MessageBoxResult.Yes)
                {
                    foreach (var topology in justAddedTopologies)
                        Topologies.Remove(topology);

                    foreach (var topology in Topologies.ToArray())
                    {
                        topology.NewBlocks.Clear();
                        topology.NewConns.Clear();
                    }
                }
            }
            else
            {
                IXNEREN.Share.MessageBox.WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.TopologyNoChange, TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.Yes);
            }

            // Applies pending changes only in topologies that still have new blocks or
            // connections.
            foreach (var topology in Topologies.ToArray())
            {
                if (topology.NewBlocks.Count > 0 || topology.NewConns.Count > 0)
                {
                    topology.TopologyManager.SwitchFromOldToNewTopology();
                }
            }

            // Taking over the view model through the setter also points its Model back at this
            // instance; the existing view is then bound to it.
            OtherTabControl_Model = newModel.OtherTabControl_Model;
            _otherTabControl.DataContext = _otherTabControl_Model;
            _ringMembers = newModel.RingMembers;

            // The event is raised on newModel, with this model as sender; subscribers of this
            // model's ModelLoaded are not called.
            newModel.OnModelLoaded(this, new EventArgs());
        }

        /// <summary>
        /// Finds pairs of temporary topologies in which a mini block of one refers to a device that
        /// the other also holds, and joins each pair. Each unordered pair is recorded once; for
        /// example, T1 and T2 both holding device D give the single pair (T1, T2) and one Join.
        /// </summary>
        public void RefreshRouting()
        {
            List<KeyValuePair<Cfg_TopologyTemp, Cfg_TopologyTemp>> related = new List<KeyValuePair<Cfg_TopologyTemp, Cfg_TopologyTemp>>();
            foreach (var tempTopology in Topologies.OfType<Cfg_TopologyTemp>())
            {
                foreach (var blockMini in tempTopology.Blocks.OfType<Cfg_BlockDevMini>())
                {
                    foreach (var tempTopology2 in Topologies.OfType<Cfg_TopologyTemp>())
                    {
                        if (tempTopology2 != tempTopology && tempTopology2.FindDevice(blockMini.Device) != null &&
                            !related.Any(x => x.Key.Equals(tempTopology2) && x.Value.Equals(tempTopology)) &&
                            !related.Any(x => x.Key.Equals(tempTopology) && x.Value.Equals(tempTopology2)))
                        {
                            related.Add(new KeyValuePair<Cfg_TopologyTemp, Cfg_TopologyTemp>(tempTopology, tempTopology2));
                        }
                    }
                }
            }

            foreach (var item in related)
                item.Key.Join(item.Value);
        }

        /// <summary>
        /// The block comes from OtherTabControl_Model.Cut with the requested block type, which
        /// takes the device out of the non-assigned side; the result is cast to Cfg_BlockDevMini.
        /// </summary>
        public Cfg_BlockDevMini GetBlockDevMini(IDevice device)
        {
            return (Cfg_BlockDevMini)OtherTabControl_Model.Cut(device, typeof(Cfg_BlockDevMini));
        }

        /// <summary>
        /// The same as GetBlockDevMini, but asks Cut for a slave block and casts the result to
        /// Cfg_BlockDevSlave.
        /// </summary>
        public Cfg_BlockDevSlave GetBlockDevSlave(IDevice device)
        {
            return (Cfg_BlockDevSlave)OtherTabControl_Model.Cut(device, typeof(Cfg_BlockDevSlave));
        }

        /// <summary>
        /// The same as GetBlockDevMini, but asks Cut for a physical-device block; the result is
        /// returned without a cast.
        /// </summary>
        public Cfg_BlockPhyDev GetBlockPhyDev(IDevice device)
        {
            return OtherTabControl_Model.Cut(device, typeof(Cfg_BlockPhyDev));
        }

        /// <summary>
        /// The same as GetBlockDevMini, but asks Cut for a multi block and casts the result to
        /// Cfg_BlockDevMulti.
        /// </summary>
        public Cfg_BlockDevMulti GetBlockDevMulti(IDevice device)
        {
            return (Cfg_BlockDevMulti)OtherTabControl_Model.Cut(device, typeof(Cfg_BlockDevMulti));
        }

        /// <summary>
        /// Serializes blocks, connections, topologies and user images one at a time into indented
        /// XML fragments without declarations. It then wraps them raw into a Model element with the
        /// child elements BlockWriter, ConnectionWriter, TopologyWriter and UserImagesWriter, which
        /// LoadFromXML reads by name. Any exception is logged and null is returned.
        /// </summary>
        public string SaveToXML()
        {
            try
            {
                XmlSerializer ser;
                string blocks = "";
                string conns = "";
                string topologies = "";
                string userImagesStr = "";
                for (int i = 0; i < 4; i++)
                {
                    Type type;
                    IEnumerable obj = null;

                    switch (i)
                    {
                        case 0:
                            type = typeof(ListId<Cfg_Block>);
                            obj = Blocks;
                            break;
                        case 1:
                            type = typeof(ListId<Cfg_ConnBlock>);
                            obj = Connections;
                            break;
                        case 2:
                            type = typeof(ListId<Cfg_Topology>);
                            obj = Topologies;
                            break;
                        case 3:
                            // Images are keyed by device Id, because IDevice itself is not
                            // written. The serializer type is taken from the runtime array type;
                            // XmlSerializer gives arrays and List<T> the same ArrayOf root
                            // element, which lets LoadFromXML read this section as a List.
                            obj = UserImages.Select(kv => new KeyValuePairSerializable<int, ImageItem>(kv.Key.Id, kv.Value)).ToArray();
                            type = obj.GetType();
                            break;
                        default: throw new NotImplementedException($"File: {new StackTrace(true).GetFrame(0).GetFileName()}\r\nLine: {new StackTrace(true).GetFrame(0).GetFileLineNumber()}");
                    }
                    ser = new XmlSerializer(type);
                    using (var stringwriter = new StringWriter())
                    {
                        using (var writer = XmlWriter.Create(stringwriter, new XmlWriterSettings() { OmitXmlDeclaration = true, Indent = true }))
                            ser.Serialize(writer, obj);

                        switch (i)
                        {
                            case 0: blocks = stringwriter.ToString(); break;
                            case 1: conns = stringwriter.ToString(); break;
                            case 2: topologies = stringwriter.ToString(); break;
                            case 3: userImagesStr = stringwriter.ToString(); break;
                            default: throw new NotImplementedException($"File: {new StackTrace(true).GetFrame(0).GetFileName()}\r\nLine: {new StackTrace(true).GetFrame(0).GetFileLineNumber()}");
                        }
                    }
                }
                using (StringWriter myWriter = new StringWriter())
                {
                    // ConformanceLevel.Auto lets the writer accept the raw fragments inside the
                    // wrapper elements.
                    XmlWriterSettings set = new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Auto, OmitXmlDeclaration = true };
                    using (XmlWriter w = XmlWriter.Create(myWriter, set))
                    {
                        w.WriteStartElement("Model");
                        w.WriteStartElement("BlockWriter"); w.WriteRaw(blocks); w.WriteEndElement();
                        w.WriteStartElement("ConnectionWriter"); w.WriteRaw(conns); w.WriteEndElement();
                        w.WriteStartElement("TopologyWriter"); w.WriteRaw(topologies); w.WriteEndElement();
                        w.WriteStartElement("UserImagesWriter"); w.WriteRaw(userImagesStr); w.WriteEndElement();
                        w.WriteEndElement();
                    }
                    return myWriter.ToString();
                }
            }
            catch (Exception ex)
            {
                Log.Logger?.Fatal(ex, "TopologyGraphic");
                return null;
            }
        }

        /// <summary>
        /// Loads a document written by SaveToXML in three phases. First it parses the four sections
        /// into temporary lists. Then it resolves devices, block endpoints and topology references
        /// from their stored ids, dropping items that fail. Finally it fills each topology by its
        /// stored ids and, only if at least one block and one topology were loaded, replaces the
        /// model's lists. It returns false only when setting up or reading the XML fails; otherwise
        /// it returns true even if nothing was replaced.
        /// </summary>
        public bool LoadFromXML(string xmlString)
        {
            var tempBlocks = new ListId<Cfg_Block>();
            var tempConns = new ListId<Cfg_ConnBlock>();
            var tempTopologies = new ListId<Cfg_Topology>();
            var tempUserImages = new List<KeyValuePairSerializable<int, ImageItem>>();
            try
            {
                StringReader myreader = new StringReader(xmlString);
                XmlReaderSettings set = new XmlReaderSettings() { IgnoreWhitespace = true, CheckCharacters = false };

                using (XmlReader r = XmlReader.Create(myreader, set))
                {
                    while (r.Read())
                    {
                        try
                        {
                            var name = "";
                            // ReadInnerXml moves the reader past the section it consumes, onto the
                            // next node. The inner loop therefore handles that node too instead of
                            // letting the outer Read skip it. For example, after BlockWriter is
                            // read, the reader sits on ConnectionWriter, whose name differs, so
                            // the loop continues; it stops once a pass leaves the reader on the
                            // node it started with.
                            while (!name.Equals(r.Name))
                            {
                                name = r.Name;
                                if (r.IsStartElement())
                                {
                                    switch (r.Name)
                                    {
                                        case "BlockWriter":
                                            XmlSerializer ser1 = new XmlSerializer(typeof(ListId<Cfg_Block>));
                                            tempBlocks = (ListId<Cfg_Block>)ser1.Deserialize(new StringReader(r.ReadInnerXml()));
                                            break;

                                        case "ConnectionWriter":
                                            XmlSerializer ser2 = new XmlSerializer(typeof(ListId<Cfg_ConnBlock>));
                                            tempConns = (ListId<Cfg_ConnBlock>)ser2.Deserialize(new StringReader(r.ReadInnerXml()));
                                            break;

                                        case "TopologyWriter":
                                            XmlSerializer ser3 = new XmlSerializer(typeof(ListId<Cfg_Topology>));
                                            tempTopologies = (ListId<Cfg_Topology>)ser3.Deserialize(new StringReader(r.ReadInnerXml()));
                                            break;

                                        case "UserImagesWriter":
                                            XmlSerializer ser4 = new XmlSerializer(typeof(List<KeyValuePairSerializable<int, ImageItem>>));
                                            tempUserImages = (List<KeyValuePairSerializable<int, ImageItem>>)ser4.Deserialize(new StringReader(r.ReadInnerXml()));
                                            break;
                                    }
                                }
                            }
                        }
                        catch { }
                    }
                }
            }
            catch
            {
                return false;
            }

            // Copy taken before failing front and slave topologies are removed; the id lookups
            // below use this copy.
            var tempArray = tempTopologies.Copy();
            // treba v projektech neni Device hlavni v topologii nastavena. Musi se tady dodatecne dodelat.
            foreach (dynamic topo in tempTopologies.Where(x => x is Cfg_TopologyFront || x is Cfg_TopologySlaves).ToArray())
            {
                try
                {
                    // A front or slave topology whose device lookup throws is dropped from the
                    // load.
                    if (topo.DeviceId != null)
                        topo.Device = Properties.Settings.Default.GetDeviceInstanceCallback(topo.DeviceId);
                }
                catch (Exception)
                {
                    tempTopologies.Remove(topo);
                }
            }

            // Replacing Topologies here also moves its IdLast to the highest loaded id.
            if (tempBlocks.Count > 0 && tempTopologies.Count > 0)
            {
                Topologies = tempTopologies;
            }

            // Without a device lookup callback, the load cannot resolve devices and throws, and
            // this exception is not caught.
            if (Properties.Settings.Default.GetDeviceInstanceCallback != null)
            {
                foreach (var blockDev in tempBlocks.OfType<Cfg_BlockDev>().ToArray())
                {
                    try
                    {
                        // DeviceId -1 means no device; a lookup that throws drops the block.
                        if (blockDev.DeviceId != -1)
                            blockDev.Device = Properties.Settings.Default.GetDeviceInstanceCallback.Invoke(blockDev.DeviceId);
                    }
                    catch
                    {
                        tempBlocks.Remove(blockDev);
                    }
                }
            }
            else
            {
                throw new NotImplementedException($"Graphic model nema prirazen funkci pro ziskani instance zarizeni na zaklade ID.");
            }

            // Restores connection endpoints from BlockHeadId and BlockTailId, where -1 means no
            // block. Single throws when an id is missing or duplicated, which drops the
            // connection. SameLines ids that resolve to nothing are ignored.
            foreach (var conn in tempConns.ToArray())
            {
                try
                {
                    if (conn.BlockHeadId != -1)
                        conn.BlockHead = tempBlocks.Single(x => x.Id.Equals(conn.BlockHeadId));

                    if (conn.BlockTailId != -1)
                        conn.BlockTail = tempBlocks.Single(x => x.Id.Equals(conn.BlockTailId));

                    if (conn.SameLinesXml != null)
                    {
                        foreach (var connId in conn.SameLinesXml)
                        {
                            var val = tempConns.SingleOrDefault(x => x.Id.Equals(connId));
                            if (val != null)
                                conn.SameLines.Add(val);
                        }
                    }
                }
                catch (Exception)
                {
                    tempConns.Remove(conn);
                }
            }

            // Topology summary blocks are relinked through the copy taken above.
            foreach (var block in tempBlocks.OfType<Cfg_BlockTopology>())
            {
                if (block.TopologyId != -1)
                    block.Topology = tempArray.Single(x => x.Id.Equals(block.TopologyId));
            }

            // Fills each topology with its stored blocks and connections. At this point the model
            // is not yet subscribed to these collections, so the additions do not reach the
            // model-wide lists; those lists are replaced by the temporary ones later.
            foreach (var topo in tempTopologies.ToArray())
            {
                var blockIds = tempArray.Single(x => x.Id.Equals(topo.Id)).BlocksXML.ToArray();
                var connIds = tempArray.Single(x => x.Id.Equals(topo.Id)).ConnsXML.ToArray();

                if (blockIds != null)
                {
                    foreach (var blockId in blockIds)
                    {
                        try
                        {
                            var block = tempBlocks.Single(x => x.Id.Equals(blockId));
                            // When the topology refuses a loaded block and holds exactly one
                            // similar block with Id -1, that block takes over the loaded data.
                            // Connections and the temporary list are redirected to it. For
                            // example, loaded block 12 is refused; the similar block gets its
                            // data, and connections with BlockHeadId 12 now point to it.
                            if (!topo.TopologyManager.AddBlock(block))
                            {
                                var similarBlocks = topo.TopologyManager.FindSimilarBlocks(block);
                                if (similarBlocks.Count() == 1 && similarBlocks.First().Id == -1)
                                {
                                    similarBlocks.First().CopyFrom(block);
                                    // All with a lambda that always returns true serves as a loop
                                    // over every matching connection.
                                    tempConns.Where(x => x.BlockHeadId == block.Id).All(x => { x.BlockHead = similarBlocks.First(); return true; });
                                    tempConns.Where(x => x.BlockTailId == block.Id).All(x => { x.BlockTail = similarBlocks.First(); return true; });

                                    var index = tempBlocks.IndexOf(block);
                                    tempBlocks[index] = similarBlocks.First();
                                }


                            }

                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                if (connIds != null)
                {
                    foreach (var connId in connIds)
                    {
                        try
                        {
                            var conn = tempConns.Single(x => x.Id.Equals(connId));
                            if (!topo.TopologyManager.AddConnection(conn))
                            {
                                var similarConns = topo.TopologyManager.FindSimilarConnection(conn);
                                // A refused connection is merged only into a single similar
                                // connection with Id -1; failures for a single id are swallowed.
                                if (similarConns.Count() == 1 && similarConns.First().Id == -1)
                                {
                                    similarConns.First().CopyFrom(conn);
                                }

                            }

                        }
                        catch (Exception)
                        {

                        }

                    }
                }

                // Subscribed only after filling, so that later edits update the model-wide lists
                // and AnyChange.
                topo.Blocks.CollectionChanged += Blocks_CollectionChanged;
                topo.Conns.CollectionChanged += Conns_CollectionChanged;
                topo.NewBlocks.CollectionChanged += Blocks_CollectionChanged;
                topo.NewConns.CollectionChanged += Conns_CollectionChanged;

            }
            tempTopologies.CollectionChanged += Topologies_CollectionChanged;

            // With no blocks or no topologies, the current model stays in place and IsLoaded is
            // not set.
            if (tempBlocks.Count > 0 && tempTopologies.Count > 0)
            {
                Blocks = tempBlocks;
                Connections = tempConns;
                if (Properties.Settings.Default.GetDeviceInstanceCallback != null)
                {
                    UserImages.Clear();
                    // Image keys stored as device ids are turned back into devices through the
                    // same callback.
                    UserImages.AddRange(tempUserImages.ToDictionary(k => Properties.Settings.Default.GetDeviceInstanceCallback.Invoke(k.Key), v => v.Value));
                }
                _blocks.IdWriteEnabled = true;
                _connections.IdWriteEnabled = true;
                _topologies.IdWriteEnabled = true;
                // Blocks is now the same list as tempBlocks, so a block dropped here for an
                // unknown TopologyId also leaves the model.
                foreach (var block in tempBlocks.ToArray())
                {
                    try
                    {
                        if (block.TopologyId != -1)
                            block.Topology = tempTopologies.Single(x => x.Id.Equals(block.TopologyId));

                        block.AnyChangeEvent += AnyPropertyChanged;
                    }
                    catch (Exception)
                    {
                        tempBlocks.Remove(block);
                    }
                }

                foreach (var conn in tempConns.ToArray())
                {
                    conn.AnyChangeEvent += AnyPropertyChanged;
                }

                // Devices that already have a block are taken out of the non-assigned side.
                foreach (var blockDev in Blocks.OfType<Cfg_BlockDev>().ToArray())
                {
                    if (blockDev.Device != null)
                        OtherTabControl_Model.Cut(blockDev.Device, null);
                }

                IsLoaded = true;
            }

            return true;
        }

        /// <summary>
        /// XOR of the hash codes of all blocks and connections, so the result does not depend on
        /// their order. Topologies are not included, and equal hash codes cancel: two items hashing
        /// to 5 contribute 0.
        /// </summary>
        public int GetMyHashCode()
        {
            int ret = 0;
            for (int i = 0; i < Blocks.Count; i++)
            {
                ret ^= Blocks[i].GetHashCode();
            }
            foreach (var item in Connections)
            {
                ret ^= item.GetHashCode();
            }

            return ret;
        }

        /// <summary>
        /// Builds a label from TM_Text.Unknown and the smallest positive number not used by any
        /// labelled temporary topology. The number is read from the second space-separated word of
        /// each topology's ToString. For example, used numbers 1, 2 and 4 give 3; none used gives
        /// 1. Any exception, such as a ToString without a space, returns the bare TM_Text.Unknown
        /// text.
        /// </summary>
        public string GenerateNextUnknownString()
        {
            try
            {
                List<int> usedNumbers = new List<int>();
                foreach (var temp in Instance.Topologies.OfType<Cfg_TopologyTemp>().Where(x => !string.IsNullOrEmpty(x.Label)))
                {
                    string numSt = temp.ToString().Split(' ').ElementAt(1);
                    if (!string.IsNullOrEmpty(numSt) && int.TryParse(numSt, out int num))
                        usedNumbers.Add(num);
                }

                int nextNum = 0;
                for (int i = 1; i < int.MaxValue; i++)
                    if (!usedNumbers.Contains(i))
                    {
                        nextNum = i;
                        break;
                    }

                return $"{TM_Text.Unknown} {nextNum.ToString()}";
            }
            catch (Exception)
            {
                if (Debugger.IsAttached) Debugger.Break();
                return TM_Text.Unknown;
            }
        }
    }
}
