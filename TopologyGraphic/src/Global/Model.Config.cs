using IXNEREN.Share;
using IXNEREN.Translates;
using ShareIxneren.Collections;
using ShareIxneren.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace TopologyGraphic.Global
{
    /// <summary>
    /// The serializer must know every concrete topology kind, because lists of the abstract base
    /// are written and read as XML.
    /// </summary>
    [XmlInclude(typeof(Cfg_TopologyTop))]
    [XmlInclude(typeof(Cfg_TopologyMiddle))]
    [XmlInclude(typeof(Cfg_TopologyFront))]
    [XmlInclude(typeof(Cfg_TopologyTemp))]
    [XmlInclude(typeof(Cfg_TopologySlaves))]
    public abstract class Cfg_Topology : ShareIxneren.Interfaces.IId, INotifyPropertyChanged
    {

        /// <summary>
        /// Compares topologies by the per-type rule in EqualsSimple rather than by reference, so
        /// two separately built objects describing the same ring or device count as equal.
        /// </summary>
        protected class EqualityComparer : IEqualityComparer<Cfg_Topology>
        {

            #region IEqualityComparer<Cfg_Topology>

            bool IEqualityComparer<Cfg_Topology>.Equals(Cfg_Topology x, Cfg_Topology y)
            {
                // Two nulls are equal; a null against a non-null is not.
                if (x == null)
                {
                    if (y == null) return true;
                    return false;
                }

                return x.EqualsSimple(y);
            }

            int IEqualityComparer<Cfg_Topology>.GetHashCode(Cfg_Topology obj)
            {
                if (obj == null) return 0;
                return obj.GetHashCodeSimple();
            }

            #endregion
        }


        public abstract bool EqualsSimple(object obj);
        #region Fields
        private string _label;
        #endregion

        #region Field XML
        /// <summary>
        /// Список индентификаторов блоков
        /// </summary>
        private ListId<Cfg_Block> _blocks = new ListId<Cfg_Block>(false);
        /// <summary>
        /// Список индентификаторов блоков
        /// </summary>
        private List<int> _blocksXML = new List<int>();
        /// <summary>
        /// Список индентификаторов соединений между блоками
        /// </summary>
        private ListId<Cfg_ConnBlock> _Conns = new ListId<Cfg_ConnBlock>(false);
        /// <summary>
        /// Список индентификаторов соединений между блоками
        /// </summary>
        private List<int> _connsXML = new List<int>();
        /// <summary>
        /// Список нововведённых индентификаторов блоков
        /// </summary>
        private ListId<Cfg_Block> _newBlocks = new ListId<Cfg_Block>(false);
        /// <summary>
        /// Список нововведённых индентификаторов блоков
        /// </summary>
        private List<int> _newBlocksXML = new List<int>();
        /// <summary>
        /// Список нововведённых соединений между блоками
        /// </summary>
        private ListId<Cfg_ConnBlock> _newConns = new ListId<Cfg_ConnBlock>(false);
        /// <summary>
        /// Список нововведённых соединений между блоками
        /// </summary>
        private List<int> _newConnsXML = new List<int>();

        #endregion

        #region Constructors
        public Cfg_Topology()
        {
            // Subclass constructors run after this one and replace the manager with their own
            // kind, so the base manager is only kept by kinds that do not set one.
            TopologyManager = new TopologyManager(this);
            Blocks.CollectionChanged += Blocks_CollectionChanged;
            Conns.CollectionChanged += Conns_CollectionChanged;
            // The saved and the newly entered lists share the same handlers, so the duplicate
            // removal and the clearing on emptying apply to both.
            NewBlocks.CollectionChanged += Blocks_CollectionChanged;
            NewConns.CollectionChanged += Conns_CollectionChanged;
            // A value of -1 marks a topology that has no identifier assigned yet.
            Id = -1;
        }

        #endregion

        #region IConfig

        public string Label
        {
            get { return _label; }
            set { _label = value; OnPropertyChanged(nameof(Label)); }
        }
        public int Id { get; set; }

        #region Blocks

        /// <summary>
        /// Список индентификаторов блоков
        /// </summary>
        [XmlIgnore]
        public ShareIxneren.Collections.ListId<Cfg_Block> Blocks
        {
            get { return _blocks; }
        }

        /// <summary>
        /// Список индентификаторов блоков
        /// </summary>
        /// <remarks> при копировании объектов, используем выделяем объекты из исходных, так как новые разъятся </remarks>
        [Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public List<int> BlocksXML
        {
            get
            {
                // The cached id list is rebuilt only when live blocks exist; with no blocks the
                // ids read from XML are returned unchanged, so loaded ids survive until the blocks
                // are resolved.
                if (Blocks.Count > 0)
                {
                    _blocksXML = new List<int>(_blocks.Select(x => x.Id));
                }

                return _blocksXML;
            }
            set
            {
                _blocksXML = value;
            }
        }

        #endregion


        #region Conns

        /// <summary>
        /// Список индентификаторов соединений между блоками
        /// </summary>
        [XmlIgnore]
        public ShareIxneren.Collections.ListId<Cfg_ConnBlock> Conns
        {
            get { return _Conns; }
        }

        /// <summary>
        /// Список индентификаторов соединений между блоками
        /// </summary>
        /// <remarks> при копировании объектов, используем выделяем объекты из исходных, так как новые разъятся </remarks>
        [Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public List<int> ConnsXML
        {
            get
            {
                // Same rule as BlocksXML: an empty live list leaves the ids from XML untouched.
                if (Conns.Count() > 0)
                {
                    _connsXML = new List<int>(Conns.Select(x => x.Id));
                }

                return _connsXML;
            }
            set
            {
                _connsXML = value;
            }
        }

        #endregion

        #region NewBlocks

        /// <summary>
        /// Список нововведённых индентификаторов блоков
        /// </summary>
        [XmlIgnore]
        public ShareIxneren.Collections.ListId<Cfg_Block> NewBlocks
        {
            get { return _newBlocks; }
        }

        /// <summary>
        /// Список нововведённых индентификаторов блоков
        /// </summary>
        /// <remarks> при копировании объектов, используем выделяем объекты из исходных, так как новые разъятся </remarks>
        [Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public List<int> NewBlocksXML
        {
            get
            {
                // Same rule as BlocksXML: an empty live list leaves the ids from XML untouched.
                if (NewBlocks.Count > 0)
                {
                    _newBlocksXML = new List<int>(_newBlocks.Select(x => x.Id));
                }

                return _newBlocksXML;
            }
            set
            {
                _newBlocksXML = value;
            }
        }

        #endregion

        #region NewConns

        /// <summary>
        /// Список нововведённых соединений между блоками
        /// </summary>
        [XmlIgnore]
        public ShareIxneren.Collections.ListId<Cfg_ConnBlock> NewConns
        {
            get { return _newConns; }
        }

        /// <summary>
        /// Список нововведённых соединений между блоками
        /// </summary>
        /// <remarks> при копировании объектов, используем выделяем объекты из исходных, так как новые разъятся </remarks>
        [Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public List<int> NewConnsXML
        {
            get
            {
                // Same rule as BlocksXML: an empty live list leaves the ids from XML untouched.
                if (NewConns.Count() > 0)
                {
                    _newConnsXML = new List<int>(NewConns.Select(x => x.Id));
                }

                return _newConnsXML;
            }
            set
            {
                _newConnsXML = value;
            }
        }

        #endregion


        #endregion

        #region Methods

        protected virtual void Conns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // При интерактивном редактировании при удалении соединения почему-то не чистился список "NewConnsXML"
                // Если убрать все связи, то чистим сразу
                // При редактировании через XML такой проблемы нет и "NewConnsXML" чиститься
                if (ReferenceEquals(sender, NewConns))
                {
                    if (NewConns.Count() == 0) _newConnsXML.Clear();
                }
                else if (Conns.Count() == 0)
                {
                    _connsXML.Clear();
                }
            }
        }

        /// <summary>
        /// Удалить по условию дублируюшие устройства добавленные при добавлении новых
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void Blocks_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The sender is whichever block list raised the event, so the removal acts on that
            // same list.
            IList source = (IList)sender;

            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (e.NewItems != null)
                {
                    foreach (var block in e.NewItems.OfType<Cfg_BlockDevTemp>())
                    {
                        // A temporary device block is dropped when the list already holds another
                        // temporary block with the same Device. The list cannot change while it
                        // raises this event to several handlers, so the drop is queued.
                        if (source.OfType<Cfg_BlockDevTemp>().Any(x => !ReferenceEquals(x, block) && object.Equals(x.Device, block.Device)))
                        {
                            //если уже есть устройство то удалим его
                            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => source.Remove(block)));
                        }
                    }
                }

            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // При интерактивном редактировании при удалении блока почему-то не чистился список "NewBlocksXML"
                // Если убрать все блоки, то чистим сразу
                // При редактировании через XML такой проблемы нет и "NewBlocksXML" чиститься

                if (ReferenceEquals(sender, NewBlocks))
                {
                    if (NewBlocks.Count() == 0) _newBlocksXML.Clear();
                }
                else if (Blocks.Count() == 0)
                {
                    _blocksXML.Clear();
                }
            }

        }

        /// <summary>
        /// Поиск блока описывающего устройство
        /// </summary>
        /// <param name="device">устройство</param>
        public Cfg_BlockDev FindDevice(IDevice device)
        {
            // SingleOrDefault throws when two device blocks describe the same device, so the list
            // must hold at most one block per device.
            return Blocks.OfType<Cfg_BlockDev>().SingleOrDefault(x => x.Device.Equals(device));
        }

        [XmlIgnore]
        public TopologyManager TopologyManager { get; protected set; }

        /// <summary>
        /// Сравнить список блоков
        /// </summary>
        public virtual bool CompareBlocks()
        {
            // Quick exit on differing counts; after it every saved block has to consume one
            // distinct new block.
            if (Blocks.Count() != NewBlocks.Count()) return false;

            var newBlocks = new List<Cfg_Block>(NewBlocks);
            foreach (var block in Blocks)
            {
                // ToArray lets a matched block be removed from the list while iterating it, and
                // break keeps one saved block from consuming two new blocks.
                foreach (var newBlock in newBlocks.ToArray())
                {
                    if (Cfg_Block.EqualityComparerSimple.Equals(block, newBlock))
                    {
                        newBlocks.Remove(newBlock);
                        break;
                    }
                }
            }

            // Equal counts with no new block left over means every block found a match.
            if (newBlocks.Count == 0) return true;
            else return false;
        }

        /// <summary>
        /// Сравнить список связей
        /// </summary>
        public virtual bool CompareConnections()
        {
            //быстрое сравнение
            if (Conns.Count() != NewConns.Count()) return false;

            var newConns = new List<Cfg_ConnBlock>(NewConns);
            foreach (var conn in Conns)
            {
                foreach (var newConn in newConns.ToArray())
                {
                    // Any CompareTo result other than -1 is taken as a match.
                    if (conn.CompareTo(newConn) != -1)
                    {
                        newConns.Remove(newConn);
                        break;
                    }
                }
            }

            if (newConns.Count == 0) return true;
            else return false;
        }

        /// <summary>
        /// Получение бинарного индентификатора 
        /// </summary>
        /// <returns></returns>
        protected virtual int GetHashCodeSimple()
        {
            int hashCode = 0;
            foreach (var block in Blocks)
            {
                // The score depends only on block kinds and the link count; kinds that compare
                // by device, ring or endpoints, and the top level, override this method.
                if (block is Cfg_BlockDevMini)
                    hashCode += 5;
                else if (block is Cfg_BlockDevMini)
                    hashCode += 10;
                else if (block is Cfg_BlockDevMulti)
                    hashCode += 15;
                else if (block is Cfg_BlockDevTemp)
                    hashCode += 20;
                else
                    hashCode++;
            }
            // Example: two blocks of an unlisted kind and three links give 1 + 1 + 3 = 5.
            hashCode += Conns.Count();
            
            return hashCode;
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
        #region ..comparers

        /// <summary>
        /// A new comparer is created on every access.
        /// </summary>
        [XmlIgnore]
        public static IEqualityComparer<Cfg_Topology> EqualityComparerSimple { get { return new EqualityComparer(); } }



        #endregion
    }


    public class Cfg_TopologyFront : Cfg_Topology
    {
        #region Fields

        /// <summary>
        /// Индентификатор устройства
        /// </summary>
        int _deviceId;
        #endregion

        #region Constructors
        public Cfg_TopologyFront()
        {
            // Replaces the base manager so a device front view uses the device detail deletion
            // rules.
            TopologyManager = new TopologyManager_DeviceDetail(this);
        }

        #endregion


        [XmlIgnore]
        public IDevice Device { get; set; }

        public int DeviceId
        {
            get
            {
                // While a device is attached its id wins over the stored one, so the saved
                // DeviceId always matches the live device.
                if (Device != null) _deviceId = Device.Id;

                return _deviceId;
            }
            set
            {
                _deviceId = value;
            }
        }

        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            // Device must be set before calling; it is dereferenced without a null check.
            if (!string.IsNullOrEmpty(Device.Description)) { sb.Append(Device.Description); }
            if (Device is IDeviceIP ip) { sb.AppendLine($" [{ip.IpString}]"); }
            sb.Append(Device.Product);

            return sb.ToString();
        }

        public override bool EqualsSimple(object obj)
        {
            // Equal only when both describe the same device; a candidate without a device never
            // matches.
            if (obj is Cfg_TopologyFront && (obj as Cfg_TopologyFront).Device != null &&
                (obj as Cfg_TopologyFront).Device.Equals(Device))
                return true;
            else return false;
        }

        protected override int GetHashCodeSimple()
        {
            return Device != null ? Device.Id : 0;
        }
    }
    /// <summary>
    /// Логическая топология кольцевых связей
    /// </summary>
    public class Cfg_TopologyMiddle : Cfg_Topology
    {
        #region Constructors
        public Cfg_TopologyMiddle()
        {
            TopologyManager = new TopologyManager_Ring(this);
            // RingID -1 means no ring number, which is shown as RSTP and never equals another
            // topology.
            RingID = -1;
            Version = RingVersion.v2;
        }

        #endregion

        public override bool EqualsSimple(object obj)
        {
            // The ring number and the protocol version must both match.
            if (obj is Cfg_TopologyMiddle &&
                (obj as Cfg_TopologyMiddle).RingID != -1 &&
                (obj as Cfg_TopologyMiddle).RingID.Equals(RingID) &&
                (obj as Cfg_TopologyMiddle).Version.Equals(Version))
                return true;
            else return false;
        }

        protected override int GetHashCodeSimple()
        {
            return RingID.GetHashCode() ^ Version.GetHashCode();
        }

        public override string ToString()
        {
            string label="";
            if (RingID != -1)
            {
                if (!string.IsNullOrWhiteSpace(Label))
                    label= $"{Label} ";
               return $"{label}[{Translate.GetConfigString("RingBaseConfig")} {RingID}]";
            }
            if (!string.IsNullOrWhiteSpace(Label))
                return $"{Label} [RSTP]";
            return "RSTP";
        }

        /// <summary>
        /// Версия протокола рупп на кольце
        /// </summary>
        public RingVersion Version { get; set; }

        /// <summary>
        /// Индентификатор кольца
        /// </summary>
        public int RingID { get; set; }

        /// <summary>
        /// Получить участников кольца 
        /// </summary>
        internal IEnumerable<Global.RingMember> Members
        {
            get { return Model.Instance.RingMembers.FindMember(RingID); }
        }

        /// <summary>
        /// Получить одиночных участников кольца
        /// </summary>
        internal IEnumerable<Global.SingleRingMember> SingleMembers
        {
            // The exact type check leaves out members of derived types.
            get { return Members.OfType<SingleRingMember>().Where(x => x.GetType() == typeof(SingleRingMember)); }
        }

        /// <summary>
        /// Получить участников в линии кольца
        /// </summary>
        internal IEnumerable<Global.MultiRingMember> MultiMembers
        {
            get { return Members.OfType<MultiRingMember>().Where(x => x.GetType() == typeof(MultiRingMember)); }
        }

    }

    /// <summary>
    /// Связь устройств не Mios
    /// </summary>
    public class Cfg_TopologySlaves : Cfg_Topology
    {
        #region Fields

        /// <summary>
        /// Устройство
        /// </summary>
        IDevice _device;

        /// <summary>
        /// Индентификатор устройства
        /// </summary>
        int _deviceId;
        #endregion

        #region Constructors
        public Cfg_TopologySlaves()
            : base()
        {
            // Runs before the two-argument constructor assigns the real bus type.
            BusType = Global.BusType.Unknown;
        }

        public Cfg_TopologySlaves(Global.BusType busType, IDevice device)
            : this()
        {
            BusType = busType;
            // Setting Device also adds that device's block to the topology through the manager, so
            // assign it once.
            Device = device;
        }
        public override string ToString()
        {
            return TM_Text.DevicesMios;
        }

        #endregion

        public override bool EqualsSimple(object obj)
        {
            // Equal only for the same device on the same bus type.
            if (obj is Cfg_TopologySlaves && (obj as Cfg_TopologySlaves).Device != null &&
                (obj as Cfg_TopologySlaves).Device.Equals(Device) &&
                (obj as Cfg_TopologySlaves).BusType == BusType)
                return true;
            else return false;
        }

        protected override int GetHashCodeSimple()
        {
            return (Device != null ? Device.Id : 0) ^ BusType.GetHashCode();
        }

        [XmlIgnore]
        public IDevice Device
        {
            get { return _device; }
            // Every assignment adds a block, including assignments of null and repeated
            // assignments of the same device.
            set { _device = value; TopologyManager.AddBlock(Model.Instance.GetBlockDevMini(value)); }
        }

        public int DeviceId
        {
            get
            {
                if (Device != null) _deviceId = Device.Id;

                return _deviceId;
            }
            set
            {
                _deviceId = value;
            }
        }

        /// <summary>
        /// Используемая шина данных
        /// </summary>
        public BusType BusType { get; set; }
    }
}
