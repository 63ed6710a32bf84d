/*
 * Device blocks tie a diagram node to an IDevice, take their display text from the device and
 * treat two blocks as equal when they have the same runtime type and equal devices. The concrete
 * subclasses differ in how they obtain a topology when the device is set. The front block collects
 * slaves into a slave topology and mirrors later changes to the slave list, while the mini and
 * multi blocks fetch a front topology from Model.Instance. The temporary block creates or receives
 * a temp topology. Device setters ignore null, so a device can be replaced but never cleared.
 */
using IXNEREN.Share;
using ShareIxneren.Interfaces;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;

namespace TopologyGraphic.Global
{
    using ShareIxneren.Collections;
    using System.Xml.Serialization;

    #region Devices

    /// <summary>
    /// Reprezentuje prvek na Diagramu ukazující zařízení.
    /// Reprezentuje uzel v grafu.
    /// Třída je primárně určená pro xml serializaci.
    /// </summary>
    [XmlInclude(typeof(Cfg_BlockPhyDev))]
    [XmlInclude(typeof(Cfg_BlockVirtualDev))]
    public abstract class Cfg_BlockDev : Cfg_Block
    {
        public Cfg_BlockDev() : base()
        {
        }

        /// <summary>
        /// Assigning through the virtual Device property runs the most derived override, even
        /// during construction.
        /// </summary>
        public Cfg_BlockDev(IDevice device) : this()
        {
            Device = device;
        }

        /// <summary>
        /// Zařízení, které daný block reprezentuje.
        /// </summary>
        [XmlIgnore]
        public virtual IDevice Device
        {
            get => _device;
            set
            {
                // Each non-null assignment stores the device and subscribes to its property
                // changes so that display text refreshes.
                if (value != null)
                {
                    _device = value;

                    Device.PropertyChanged += Device_PropertyChanged;
                }
            }
        }
        protected IDevice _device;

        /// <summary>
        /// Any change on the device may change its formatted text, so both display properties are
        /// re-announced.
        /// </summary>
        protected void Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DisplayNameChanged();
        }

        int _DeviceId = -1;
        public virtual int DeviceId
        {
            // While a device is set, its Id replaces the stored value. Unlike TopologyId,
            // assigning an id does not detach the device.
            get
            {
                if (Device != null)
                {
                    _DeviceId = Device.Id;
                }

                return _DeviceId;
            }
            set
            {
                _DeviceId = value;
            }
        }

        /// <summary>
        /// Falls back to the translated "unknown" text when no device is set.
        /// </summary>
        protected override FormattedText GetFormattedString()
        {
            if (Device != null)
            {
                return Device.FormattedString;
            }
            else
            {
                return GetFormattedString(IXNEREN.Translates.TM_Text.Unknown);
            }
        }

        public override bool EqualsSimple(object obj)
        {
            // Blocks are unequal when the other object is null, of a different runtime type, or
            // has no device. Two blocks without devices are never equal.
            if (obj == null ||
                obj.GetType() != GetType() ||
                (obj as Cfg_BlockDev).Device == null ||
                !(obj as Cfg_BlockDev).Device.Equals(Device))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCodeSimple()
        {
            if (Device != null)
            {
                return Device.GetHashCode();
            }

            // Blocks without a device all hash to 0.
            return 0;
        }
    }

    /// <summary>
    /// Front block: the constructors set its offsets to 0, so IsInserted is true from the start.
    /// </summary>
    public class Cfg_BlockDevFront : Cfg_BlockPhyDev
    {
        public Cfg_BlockDevFront() : base()
        {
            OffsetX = 0.0;
            OffsetY = 0.0;
        }

        /// <summary>
        /// The base constructor chain runs this class's Device override, including slave
        /// collection, before the offsets below are set.
        /// </summary>
        public Cfg_BlockDevFront(IDevice device) : base(device)
        {
            OffsetX = 0.0;
            OffsetY = 0.0;
        }       

        /// <summary>
        /// Front zarizeni.
        /// </summary>
        [XmlIgnore]
        public override IDevice Device
        {
            get => _device;
            set
            {
                // base.Device stores the device and subscribes to its property changes before
                // slaves are examined.
                if (value != null)
                {
                    // Nastaveni zarizeni
                    base.Device = value;

                    // Slave - pouze pokud je zarizeni Ixneren.
                    if (Device is IDeviceIxneren && (Device as IDeviceIxneren).Slaves != null)
                    {
                        // Pokud existuji jiz slave u zarizeni
                        if ((Device as IDeviceIxneren).Slaves.Count() > 0)
                        {
                            // Pridani stavajicich slavu.
                            foreach (var slave in (Device as IDeviceIxneren).Slaves)
                            {
                                // Adds the slaves the device already has, since SlaveChanged
                                // reports only changes made after subscription.
                                AddSlave(slave);
                            }
                        }

                        // Odebrani handleru
                        (Device as IDeviceIxneren).SlaveChanged -= Cfg_BlockDevFront_SlaveChanged;

                        // Dodatecne generovani bloku s Slave zarizeni.
                        (Device as IDeviceIxneren).SlaveChanged += Cfg_BlockDevFront_SlaveChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Fetches this device's slave topology from the model when the first slave arrives.
        /// Assigning it through the base setter also copies its label and registers it. The result
        /// is whatever the topology manager reports.
        /// </summary>
        bool AddSlave(IDeviceSlave slave)
        {
            if (Topology == null)
            {
                Topology = Model.Instance.GetSlaveTopology(Device);
            }

            return Topology.TopologyManager.AddSlave(slave);
        }

        /// <summary>
        /// Returns true whenever a topology exists, whatever the manager did; without a topology no
        /// slave was ever added, so there is nothing to remove.
        /// </summary>
        bool RemoveSlave(IDeviceSlave slave)
        {
            if (Topology != null)
            {
                Topology.TopologyManager.RemoveSlave(slave);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Promítá změny seznamu slave zařízení do topologie.
        /// </summary>
        protected void Cfg_BlockDevFront_SlaveChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Add and Remove are forwarded item by item, and Reset clears every slave without
            // creating a topology. Replace and Move change nothing.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var item in e.NewItems.OfType<IDeviceSlave>())
                    {
                        AddSlave(item);
                    }
                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (var item in e.OldItems.OfType<IDeviceSlave>())
                    {
                        RemoveSlave(item);
                    }
                    break;

                case NotifyCollectionChangedAction.Reset:
                    if (Topology != null)
                    {
                        Topology.TopologyManager.RemoveAllSlaves();
                    }
                    break;

                case NotifyCollectionChangedAction.Replace:
                    break;

                case NotifyCollectionChangedAction.Move:
                    break;
            }
        }       
    }

    /// <summary>
    /// Mini block: its Device setter stores the device itself and attaches the device's front
    /// topology only if no topology is set yet.
    /// </summary>
    public class Cfg_BlockDevMini : Cfg_BlockPhyDev
    {
        public Cfg_BlockDevMini() : base()
        {
        }

        public Cfg_BlockDevMini(IDevice device) : this()
        {
            Device = device;
        }

        [XmlIgnore]
        public override IDevice Device
        {
            get => _device;
            set
            {
                if (value != null)
                {
                    _device = value;

                    if (Topology == null)
                    {
                        Topology = Model.Instance.GetFrontTopology(value);
                    }

                    Device.PropertyChanged += Device_PropertyChanged;
                }
            }
        }
    }

    /// <summary>
    /// Multi block: the same device may appear several times, told apart by DevicePort.
    /// </summary>
    public class Cfg_BlockDevMulti : Cfg_BlockPhyDev
    {
        /// <summary>
        /// One list instance is reused and refilled by every read of Devices.
        /// </summary>
        protected ListId<IDevice> _devices = new ListId<IDevice>();
        string _devicePort = string.Empty;

        public Cfg_BlockDevMulti() : base()
        {
            DevicePort = "";
        }
        public Cfg_BlockDevMulti(IDevice device) : this()
        {
            Device = device;
        }

        /// <summary>
        /// Copies every readable and writable public property of the source's runtime type through
        /// reflection, then sets Device through this class's own setter. A failure on any property
        /// is swallowed so the rest still copy, for example a property declared on a sibling
        /// subclass that cannot be applied here.
        /// </summary>
        public Cfg_BlockDevMulti(Cfg_BlockDev copy) : base()
        {
            
            // Copy properties
            foreach (var prop in copy.GetType().GetProperties())
            {
                try
                {
                    object result = prop.GetValue(copy, null);
                    if (prop.CanWrite)
                    {
                        // Copy property value.
                        prop.SetValue(this, result, null);
                    }
                }
                catch (Exception) { }
            }
            
            Device = copy.Device;
        }

        public override bool EqualsSimple(object obj)
        {
            if (base.EqualsSimple(obj))
            {
                // The base check already guarantees that obj is a Cfg_BlockDevMulti with an equal
                // device. Null and empty ports count as the same, so null and "" match, "P1"
                // matches "P1", and "P1" does not match "P2".
                if (string.IsNullOrEmpty((obj as Cfg_BlockDevMulti).DevicePort) && string.IsNullOrEmpty(DevicePort))
                {
                    return true;
                }
                else if (string.Equals((obj as Cfg_BlockDevMulti).DevicePort, DevicePort))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Seznam zarizeni.
        /// </summary>
        [XmlIgnore]
        public ListId<IDevice> Devices
        {
            get
            {
                // Returns the shared list holding only the current Device, or a single null if
                // none is set. References kept from earlier reads see the refill.
                _devices.Clear();
                _devices.Add(Device);
                return _devices;
            }
        }

        public string DevicePort
        {
            get => _devicePort;
            // Raises PropertyChanged rather than AnyChangeEvent, and does so even when the value
            // is unchanged.
            set
            {
                _devicePort = value;
                OnPropertyChanged(nameof(DevicePort));
            }
        }

        [XmlIgnore]
        public override Cfg_Topology Topology { 
            get => _topology;
            set
            {
                if (value != null)
                {
                    _topology = value;
                }
            }
        }

        [XmlIgnore]
        public override IDevice Device
        {
            get => _device;
            set
            {
                if (value != null)
                {
                    // The front topology is looked up before base.Device, and only when none is
                    // attached, so a topology copied in by the copy constructor is kept.
                    if (Topology == null)
                    {
                        Topology = Model.Instance.GetFrontTopology(value);
                    }

                    base.Device = value;
                }
            }
        }
    }

    public class Cfg_BlockDevSlave : Cfg_BlockPhyDev
    {
        public Cfg_BlockDevSlave() : base()
        {
        }

        public Cfg_BlockDevSlave(IDevice device) : this()
        {
            Device = device; // Save slave, because front is always replaced.
        }
    }

    #endregion

    #region Devices temporary (povel/info)

    /// <summary>
    /// Virtualni zarizeni pouze pro ucely grafu.
    /// </summary>
    public class Cfg_BlockDevTemp : Cfg_BlockVirtualDev, ICloneable
    {
        /// <summary>
        /// Creates a fresh temp topology in the model for each block built this way.
        /// </summary>
        public Cfg_BlockDevTemp() : base()
        {
            Topology = Model.Instance.CreateTopology(TopologyEnum.Temp);
        }

        public Cfg_BlockDevTemp(IDevice device) : this()
        {
            Device = device;

            // This class's Device setter does not subscribe, so the constructor does it.
            Device.PropertyChanged += Device_PropertyChanged;
        }

        /// <summary>
        /// Chains to base() instead of this(), so the given topology is used and no extra temp
        /// topology is created.
        /// </summary>
        public Cfg_BlockDevTemp(IDevice device, Cfg_Topology topology) : base()
        {
            Topology = topology;
            Device = device;

            Device.PropertyChanged += Device_PropertyChanged;
        }

        [XmlIgnore]
        public override Cfg_Topology Topology { 
            get
            {
                // If no topology is attached and no id has been stored, a temp topology is created
                // on first read. After a TopologyId has been assigned, the getter returns no
                // topology object.
                if (base.Topology == null && _TopologyId == -1)
                {
                    base.Topology = Model.Instance.CreateTopology(TopologyEnum.Temp);
                }

                return _topology; 
            }
            set 
            {
                base.Topology = value;               
            }
        }

        [XmlIgnore]
        public override IDevice Device
        {
            get => _device;
            set
            {
                if (value != null)
                {
                    // Stores the device without subscribing; the constructors do that.
                    _device = value;
                }
            }
        }

        public object Clone()
        {
            // MemberwiseClone makes a shallow copy: the clone shares Device, Topology, the Errors
            // and Warnings lists and the existing event subscribers.
            return this.MemberwiseClone();
        }      

        public override bool EqualsSimple(object obj)
        {
            if (base.EqualsSimple(obj))
            {
                // Besides an equal device, the temporary blocks must share an equal topology;
                // reading Topology can create one lazily.
                if (Topology.EqualsSimple((obj as Cfg_Block).Topology))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        public override int GetHashCodeSimple()
        {
            if (Device != null)
            {
                return Device.GetHashCode();
            }

            return 0;
        }
    }

    #endregion
}
