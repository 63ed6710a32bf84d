/*
 * Carries the detail status read from one device as event data. DeviceDetailCmdArgs joins the
 * device's identity (device object, IP, MAC, product string, description) with status maps for
 * ports, LEDs, inputs/outputs, supplies and buses keyed by name, rings keyed by number, plus a
 * neighbour list, an RSTP tree status and a PoE LED mode. The smaller classes after it are the
 * values held in those maps. Several of their constructors set markers (-1, null, Unknown) so that
 * unread values can be told apart from real readings. Each property hands out the stored
 * reference, so code that reads a collection and code that filled it work on the same object.
 */
using IXNEREN.Share;
using ShareIxneren.Devices;
using ShareIxneren.Interfaces;
using System;
using System.Collections.Generic;
using TopologyGraphic.Core.Device.Items;

namespace TopologyGraphic.Events
{
    /// <summary>
    /// Result of reading one device's detail status. Collections start empty, never null, unless a
    /// setter replaces them.
    /// </summary>
    public class DeviceDetailCmdArgs : EventArgs
    {
        /// <summary>
        /// ReadingResult starts as RESULT_UNKNOWN (255) until a read reports OK (0) or FAIL (1).
        /// </summary>
        public static readonly byte RESULT_UNKNOWN = 0xff;
        /// <summary>
        /// These are static readonly bytes, not constants, so they can't be used as case labels in
        /// a switch.
        /// </summary>
        public static readonly byte RESULT_OK = 0;
        public static readonly byte RESULT_FAIL = 1;

        /// <summary>
        /// Set to false here and again by the constructor, so a new instance always starts with
        /// Default false.
        /// </summary>
        private bool _default = false;

        /// <summary>
        /// Each name-keyed map starts empty, so a device that reports no item of a kind gives an
        /// empty map that callers can enumerate without a null check.
        /// </summary>
        private List<PortNeighbor> _neighbors = new List<PortNeighbor>();
        private Dictionary<string, PortStatus> _portStatus = new Dictionary<string, PortStatus>();
        private Dictionary<string, LedStatus> _ledStatus = new Dictionary<string, LedStatus>();
        private Dictionary<string, InOutStatus> _InOutStatus = new Dictionary<string, InOutStatus>();
        private Dictionary<string, SupplyStatus> _supplyStatus = new Dictionary<string, SupplyStatus>();
        /// <summary>
        /// Keyed by ring number, unlike the name-keyed maps.
        /// </summary>
        private Dictionary<int, RingStatus> _ringStatus = new Dictionary<int, RingStatus>();
        private Dictionary<string, BusStatus> _busStatus = new Dictionary<string, BusStatus>();
        /// <summary>
        /// Starts in Unknown mode, so readers never see a null PoE status.
        /// </summary>
        private PoeLedFlashingStatus _poeLedFlashingStatus = new PoeLedFlashingStatus() { Mode = PoeLedFlashingMode.Unknown };

        /// <summary>
        /// The byte 255 widens to int here. A comparison such as ReadingResult == RESULT_FAIL also
        /// widens, giving 1 == 1.
        /// </summary>
        private int _readingResult = RESULT_UNKNOWN;

        public DeviceDetailCmdArgs()
            : base()
        {
            Default = false;
        }

        public IDevice Device { get; set; }
        public string IP { get; set; }
        public string ProductString { get; set; }

        /// <summary>
        /// The setter stores the given dictionary itself rather than a copy, so later changes made
        /// through the caller's reference show up here.
        /// </summary>
        public Dictionary<string, PortStatus> PortStatus
        {
            get
            {
                return _portStatus;
            }
            set
            {
                _portStatus = value;
            }
        }
        public string Description { get; set; }
        /// <summary>
        /// Neighbour entries are kept in the order they are added, unlike the maps.
        /// </summary>
        public List<PortNeighbor> Neighbors
        {
            get
            {
                return _neighbors;
            }
            set
            {
                _neighbors = value;
            }
        }
        public string Mac { get; set; }

        /// <summary>
        /// Device added by user.
        /// </summary>
        public bool AddManually { get; set; }

        public Dictionary<string, LedStatus> LedStatus
        {
            get
            {
                return _ledStatus;
            }
            set
            {
                _ledStatus = value;
            }
        }
        public Dictionary<string, SupplyStatus> SupplyStatus
        {
            get
            {
                return _supplyStatus;
            }
            set
            {
                _supplyStatus = value;
            }
        }
        public Dictionary<string, InOutStatus> InOutStatus
        {
            get
            {
                return _InOutStatus;
            }
            set
            {
                _InOutStatus = value;
            }
        }
        /// <summary>
        /// Unlike the other collections, this stays null until it is set.
        /// </summary>
        public RstpTreeStatus RstpTreeStatus { get; set; }
        public Dictionary<int, RingStatus> RingStatus
        {
            get
            {
                return _ringStatus;
            }
            set
            {
                _ringStatus = value;
            }
        }
        public Dictionary<string, BusStatus> BusStatus
        {
            get
            {
                return _busStatus;
            }
            set
            {
                _busStatus = value;
            }
        }

        /// <summary>
        /// Any instance can be assigned here, including null, which would end the Unknown default
        /// that the field sets up.
        /// </summary>
        public PoeLedFlashingStatus PoeLedFlashingStatus
        {
            get
            {
                return _poeLedFlashingStatus;
            }
            set
            {
                _poeLedFlashingStatus = value;
            }
        }

        public bool Default
        {
            get
            {
                return _default;
            }
            set
            {
                _default = value;
            }
        }

        /// <summary>
        /// Any int is accepted, not only the three RESULT_ values.
        /// </summary>
        public int ReadingResult
        {
            get
            {
                return _readingResult;
            }
            set
            {
                _readingResult = value;
            }
        }
    }

    /// <summary>
    /// Receive and transmit activity are kept as two separate flags, so a bus can show one without
    /// the other.
    /// </summary>
    public class BusStatus
    {
        public string Name { get; set; }

        public bool TxActive { get; set; }
        public bool RxActive { get; set; }
    }

    /// <summary>
    /// Holds a numeric Value and a separate ValueString; neither is derived from the other here.
    /// </summary>
    public class InOutStatus
    {
        public string Name { get; set; }
        public InOutType Type { get; set; }
        public int Value { get; set; }
        public string ValueString { get; set; }
    }

    public class LedStatus
    {
        public LedColor Color { get; set; }
        public LedState State { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// The constructor already sets Unknown, so the initializer in DeviceDetailCmdArgs that sets
    /// Mode again changes nothing.
    /// </summary>
    public class PoeLedFlashingStatus
    {
        public PoeLedFlashingStatus()
        {
            Mode = PoeLedFlashingMode.Unknown;
        }

        public PoeLedFlashingMode Mode { get; set; }
    }

    public class PortNeighbor
    {
        public IDevice Dev { get; set; }
        public string IP { get; set; }
        public string Description { get; set; }
        public string ProductString { get; set; }

        private NeighborType _neighborType = NeighborType.Unknown;
        /// <summary>
        /// Any IDeviceIP neighbour reads as Switch. The getter also overwrites whatever value was
        /// set earlier.
        /// </summary>
        public NeighborType Image
        {
            get
            {
                // A null Dev fails the is test, so the stored value is returned. Once a Dev that
                // implements IDeviceIP is read, the stored value stays Switch even if Dev is
                // cleared later.
                if (Dev is IDeviceIP)
                {
                    _neighborType = NeighborType.Switch;
                }
                return _neighborType;
            }
            set
            {
                _neighborType = value;
            }
        }
        public string ParentPort { get; set; }
        public string ChildPort { get; set; }
    }

    /// <summary>
    /// RstpStatus and TrafficStatus are class types with no initializer, so they stay null until
    /// set, and their Unknown or -1 defaults only apply once an instance is created.
    /// </summary>
    public class PortStatus
    {
        public RingState RingState { get; set; }
        public int RingID { get; set; }
        public LinkStatus LinkStatus { get; set; }
        public PoeStatus PoeStatus { get; set; }
        public TrafficStatus TrafficStatus { get; set; }
        public RstpPortStatus RstpStatus { get; set; }
        public PortType Type { get; set; }
    }

    public class RingStatus
    {
        public RingState RingState { get; set; }
        /// <summary>
        /// RingIdx is a separate value from RingID; only RingIdx gets the -1 marker.
        /// </summary>
        public int RingIdx { get; set; }
        public int RingID { get; set; }
        public bool IsMaster { get; set; }
        public bool? Enabled { get; set; }

        /// <summary>
        /// A RingIdx of -1 and a null Enabled mean these are not read yet.
        /// </summary>
        public RingStatus()
            : base()
        {
            Enabled = null;
            RingIdx = -1;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so RingIdx -1 and a null Enabled still hold
        /// after RingID is set.
        /// </summary>
        public RingStatus(int ringID)
            : this()
        {
            RingID = ringID;
        }
    }

    public class RstpPortStatus
    {
        public RstpPortStatus()
        {
            // Both state and role start as Unknown, so a port with no RSTP reading is not mistaken
            // for one in a real state.
            State = RstpState.Unknown; 
            Role = RstpRole.Unknown;
        }

        public RstpState State { get; set; }
        public RstpRole Role { get; set; }
    }

    public class RstpTreeStatus
    {
        public RstpTreeStatus()
        {
            // Null keeps "not known" apart from false, which means the device reported it is not
            // the root.
            IsRoot = null;
        }

        public bool? IsRoot { get; set; }
    }

    public class SupplyStatus
    {
        /// <summary>
        /// Voltage has no marker value, so an unread supply shows 0.
        /// </summary>
        public decimal Voltage { get; set; }
    }

    public class TrafficStatus
    {
        /// <summary>
        /// -1 marks a speed that has not been measured.
        /// </summary>
        public TrafficStatus()
        {
            IngressSpeed = -1;
            EgressSpeed = -1;
        }

        public decimal IngressSpeed { get; set; }
        public decimal EgressSpeed { get; set; }
    }
}
