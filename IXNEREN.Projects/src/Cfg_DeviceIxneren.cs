/*
 * Holds the configuration of one device of this product family: product, firmware text, serial,
 * addresses, credentials and protocol choice. From these it lazily builds a live device handle, an
 * LLDP view and a new-style configuration set. Property setters raise change notifications, and an
 * internal handler reacts to them. It builds the new configuration once the product and version
 * are known, re-parses the firmware text, and drops the cached connection objects when the
 * address, credentials or protocol change. Firmware status is computed on each read against the
 * latest main firmware known for the product. The SwitchG reboot and boot-copy operations go
 * through NewConfig.Connection, so the new configuration must be initialised before they are
 * called.
 */
using IXNEREN.Devices;
using IXNEREN.Devices.Resources;
using IXNEREN.Projects;
using IXNEREN.Projects.Properties;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.SnmpSharpNet;
using IXNEREN.Translates;
using DeviceGenerator;
using StringNameAttribute = IXNEREN.Share.StringNameAttribute;
using ShareIxneren.Devices;
using ShareIxneren.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Xml.Serialization;

namespace IXNEREN.Projects
{
    /// <summary>
    /// These XmlInclude attributes let XmlSerializer read and write the three subclasses wherever
    /// this base type is declared, which matters because GetDevice returns them typed as this
    /// class.
    /// </summary>
    [XmlInclude(typeof(Cfg_DeviceIxnerenEdge))]
    [XmlInclude(typeof(Cfg_DeviceIxnerenSwitch))]
    [XmlInclude(typeof(Cfg_DeviceIxnerenObretoGama))]
    public class Cfg_DeviceIxneren : Cfg_DeviceIp, IDeviceIxneren
    {

        /// <summary>
        /// Maps a port interface name to the topology protocols that port offers. It is filled on
        /// the first read of ProtocolsAvailableOnPorts and then reused.
        /// </summary>
        private Dictionary<string, TopologyProtocol[]> _protocolsAvailableOnPorts;
        /// <summary>
        /// Stays -1 until a version is assigned. The PropertyChanged handler will not build the new
        /// configuration while it holds -1.
        /// </summary>
        private int _IxnerenVersion = -1;
        /// <summary>
        /// Filled on the first read of Model from the product and version at that moment. Nothing
        /// in this class clears it when either of them changes later.
        /// </summary>
        private X_DeviceIxneren _Model = null;
        /// <summary>
        /// Set to null by the PropertyChanged handler on any connection-related change, and by the
        /// Dev setter's caller, so the next Dev read creates a device for the current IpConn.
        /// </summary>
        private DeviceIxneren _dev;
        private ProductIxneren _IxnerenProduct;
        protected FwVersion _fwVerDevice;
        private LldpCableConnection _lldp;
        private string _Serial;
        private string _fwVerDeviceString;
        protected static readonly string _oidBase = "1.3.6.1.4.1.38616";
        private Cfg_AuthIxneren _Auth;
        private E_Protocol _Protocol;
        /// <summary>
        /// When it holds E_Protocol.NULL, ProtocolConn reports Protocol instead, so the connection
        /// follows the device protocol.
        /// </summary>
        private E_Protocol _ProtocolConn;
        private ObservableCollection<Cfg_DeviceMios> _Mioses = new ObservableCollection<Cfg_DeviceMios>();
        private bool _IsRestarting;
        /// <summary>
        /// Stays Unknown until the BasedProject getter resolves it from the product.
        /// </summary>
        private E_Projects _BasedProject;
        /// <summary>
        /// Becomes true only after InitNewConfig has completed every step. It decides whether a
        /// connection change rebuilds NewConfig.Connection.
        /// </summary>
        protected bool _newConfigInitialized = false;

        /// <summary>
        /// The key pairs a configuration object with one of its property names, and the value is
        /// the name to use in its place. It is filled by RenameProperty and read through
        /// RenamedProperties.
        /// </summary>
        protected Dictionary<KeyValuePair<BaseConfig, String>, String> _renamedProperties = new Dictionary<KeyValuePair<BaseConfig, String>, String>();
        private NewConfigurationSet _newConfig;

        public Cfg_DeviceIxneren()
        {
            // "0" makes the serial count as virtual, because IsVirtualCondition treats any serial
            // starting with "0" as virtual.
            this.Serial = "0";
            // The handler is not attached yet, so this text is not parsed and FwVerDevice stays
            // null until FwVerDeviceString changes again.
            this.FwVerDeviceString = "-";
            // A null Auth makes Authentification return Cfg_AuthIxneren.Default.
            this.Auth = null;
            // These setters raise PropertyChanged before the handler below is attached, so this
            // initialisation does not trigger the handler.
            this.Protocol = E_Protocol.Snmp3;
            this.PropertyChanged += this.Cfg_DeviceIxneren_PropertyChanged;
            // Changes to the slave collection are passed on to subscribers of SlaveChanged.
            this.Mioses.CollectionChanged += this.Mioses_CollectionChanged;

            // This handler is attached to the shared settings and never removed, so it keeps every
            // instance alive for as long as the settings live.
            Properties.Settings.Default.PropertyChanged +=
                (c, d) =>
                {
                    // FwVerStatus depends on Settings.Default.CheckObsoleteFirmwares, so any
                    // change to the settings re-raises it, whichever property changed.
                    this.DoPropertyChanged("FwVerStatus");
                };
        }
        [XmlIgnore]
        public override string UserDesc
        {
            get
            {
                return String.Format("{0} [{1}]",Description,IpString);
            }
        }

        public void GenSerialNext()
        {
            // Goes through SerialId, so a serial of "0" becomes "00000000000001". A serial that is
            // not a number reads as 0, so it also becomes "00000000000001".
            this.SerialId++;
        }

        public X_DeviceIxneren Model
        {
            get
            {
                if (_Model == null)
                {
                    // The model is looked up once from the product and version that are set at the
                    // time of the first read.
                    _Model = ModelDevice.GetModel(this.IxnerenProduct, this.IxnerenVersion);
                }

                return _Model;
            }
        }

        public int SerialId
        {
            get
            {
                int number = 0;
                // A serial that is not a number yields 0.
                int.TryParse(Serial, System.Globalization.NumberStyles.Integer, null, out number);
                return number;
            }
            set
            {
                // The value is zero-padded to 14 digits, so 5 becomes "00000000000005". This
                // leading zero makes the device count as virtual.
                Serial =String.Format("{0:D14}",value) ;
            }
        }

        /// <summary>
        /// Chaining to this() attaches the handler before the product is set. The version is still
        /// -1, however, so setting the product does not build the configuration yet.
        /// </summary>
        public Cfg_DeviceIxneren(ProductIxneren product):this()
        {
            IxnerenProduct = product;

        }
 

        protected void Cfg_DeviceIxneren_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IxnerenProduct":
                case "IxnerenVersion":
                    // The configuration can only be built once both the product and a real version
                    // are known. -1 is the initial "unset" version.
                    if (IxnerenProduct != ProductIxneren.Unknown && IxnerenVersion != -1)
                    {
                        // InitNewConfig sets its flag only on success, so a failed build is
                        // retried on the next product or version change. RenameProperty, however,
                        // adds its key again on every call.
                        this.InitNewConfig();
                        this.RenameProperty();
                    }
                    break;
                case "FwVerDeviceString":
                    // Assigning the parsed value goes through the FwVerDevice setter, which raises
                    // FwVerDevice, and the case below turns that into FwVerStatus.
                    FwVerDevice = new FwVersion(FwVerDeviceString);
                    break;
                case "FwVerDevice":
                    DoPropertyChanged("FwVerStatus");
                    break;
                case "ProtocolConn":
                case "Authentification":
                case "Ip":
                case "IpConn":
                case "Protocol":
                    // Before the new configuration exists there is no connection to rebuild. The
                    // cached device and LLDP are dropped in every case, so the next access
                    // recreates them with the new address, credentials or protocol.
                    if (_newConfigInitialized)
                    {
                        IsAlive = null;
                        // The new connection is built from the current IpConn, Authentification
                        // and ProtocolConn, so it sees the value that has just changed.
                        NewConfig.Connection = new NewEthIxnerenConnection(IpConn, Authentification, ProtocolConn);
                    }

                    _dev = null;
                    _lldp = null; 
                    break;
             }
        }

        private void RenameProperty()
        {
            // Only the listed products get the PowerDown-to-PortDataDown rename for fiber port
            // control. Every other product gets no renamed properties.
            switch (IxnerenProduct)
            {
                case ProductIxneren.ObretoGama8T:
                case ProductIxneren.ObretoGama10GT:
                case ProductIxneren.ObretoGama8FEx4FE:
                case ProductIxneren.ObretoGama13FEx4GE:
                case ProductIxneren.ObretoGama17GE:
                case ProductIxneren.SwIxneren28FE12GE:
                case ProductIxneren.SwIxneren28FE12Gc4GE:
                case ProductIxneren.SwIxneren16FE7Gc4GE5FE_EVO:
                case ProductIxneren.SwIxneren8FE4GE:
                case ProductIxneren.SwIxneren16FE4GE:
                case ProductIxneren.SwIxneren16FE_2T:
                case ProductIxneren.SwIxneren24FE_2T:
                case ProductIxneren.SwIxneren8FE2GE:
                case ProductIxneren.SwIxnerenG:
                case ProductIxneren.DeviceLan232Mini:
                case ProductIxneren.SwIxneren12FE4TP:
                case ProductIxneren.SwIxneren8FE4TP:
                case ProductIxneren.ObretoGama4FE_2Z:
                case ProductIxneren.ObretoGama5FE_LCS:
                case ProductIxneren.ObretoGama5FE_LCE:
                case ProductIxneren.ObretoGama6GE_LCS:
                case ProductIxneren.ObretoGama6GE_LCE:
                case ProductIxneren.SwIxneren4FE1GEc1GE:
                case ProductIxneren.Obreto_se_bi:
                case ProductIxneren.Obreto_se_u:
                case ProductIxneren.Obreto_se_s:
                case ProductIxneren.Obreto_se_bi_eps:
                case ProductIxneren.Edge_m_bi:
                case ProductIxneren.Edge_m_bi_2dio:
                case ProductIxneren.UPM_60M:
                case ProductIxneren.SwIxneren16FE7Gc4GE:
                case ProductIxneren.SwIxneren16FE7Gc4GE1dio3som:
                case ProductIxneren.SwIxneren16FE3GE:
                    // Dictionary.Add throws if this key is already present, so this must run at
                    // most once for each instance.
                    this._renamedProperties.Add(new KeyValuePair<BaseConfig, String>(new PortControlFiberConfig(), "PowerDown"), "PortDataDown");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The copy runs without this(), so the copy has no PropertyChanged and Mioses handlers
        /// attached, and its settings hook is not registered.
        /// </summary>
        public Cfg_DeviceIxneren(Cfg_DeviceIxneren srcCopy)
        {
            this.Auth = srcCopy.Auth;
            this.Description = srcCopy.Description;
            // Dev must be set before Lldp, because the Dev setter clears the cached LLDP. In the
            // other order, the copied Lldp would be dropped again.
            this.Dev = srcCopy.Dev;
            this.FwVerDeviceString = srcCopy.FwVerDeviceString;
            this.Lldp = srcCopy.Lldp;
            // This goes through the Ip override, so the copied address is also recorded in the
            // copy's Ips.
            this.Ip = srcCopy.Ip;
            this.IpConnXML = srcCopy.IpConnXML;
            this.ProductType = srcCopy.ProductType;
            this.IpString = srcCopy.IpString;
            this.Mac = srcCopy.Mac;
            // Because no handler is attached, setting the product and version here does not build
            // NewConfig for the copy.
            this.IxnerenProduct = srcCopy.IxnerenProduct;
            this.IxnerenVersion = srcCopy.IxnerenVersion;
            this.Protocol = srcCopy.Protocol;
            this.Product = srcCopy.Product;
            this.ProductBaseString = srcCopy.ProductBaseString;
            this.Serial = srcCopy.Serial;
        }

        public bool Connect(bool fast = true)
        {
            try
            {

                // Any exception from this call or from the login below is caught at the end of the
                // method and reported only as false.
                Dev.Connect();

                // Dev creates a virtual device on first use for the current product, version and
                // connection IP.
                Dev.Con.sim4SkipPublic = true;
                Dev.Con.sim4FastTest = fast;
                // ProtocolConn, not Protocol, picks the login. A device set to v3 but reached over
                // v2c therefore logs in with the v2c write community.
                switch (this.ProtocolConn)
                {
                    case E_Protocol.Pgm:
                        Cfg_AuthPgm prog = new Cfg_AuthPgm();
                        prog.CopyFrom(Authentification.PgmMaster);
                        Dev.Login(LoginLevelIxnerenDevice.Master, prog.Pwd);
                        break;
                    case E_Protocol.Snmp2:
                        Cfg_AuthSnmp2 sn2 = new Cfg_AuthSnmp2();
                        sn2.CopyFrom(Authentification.Snmp2Write);
                         
                        
                        Dev.LoginSnmpV2c(sn2.Community);
                        break;
                    case E_Protocol.Snmp3:
                        Cfg_AuthSnmp3 sn = new Cfg_AuthSnmp3();
                        sn.CopyFrom(Authentification.Snmp3Master);
                            
                        Dev.LoginSnmpV3(sn.User, sn.Auth, sn.AuthProtocol, sn.Priv, sn.PrivProtocol);
                        break;
                    // Protocols without a case here skip the login, and Connect still returns true
                    // after the plain Dev.Connect.
                    default:
                        break;
                }

                return true;
            }
            catch (Exception)
            {
                // Errors from Disconnect are swallowed so that the failed connect reports only
                // false.
                try { Dev.Disconnect(); }
                catch { }

                return false;
            }

        }

        public void Disconnect()
        {
            // There is no catch here, so errors from Logout or Disconnect reach the caller. If Dev
            // was cleared after a connection change, this call first creates a new device.
            Dev.Logout();
            Dev.Disconnect();
        }

        public static Cfg_DeviceIxneren GetDevice(ProductIxneren productIxneren)
        {

            // Obreto maps to Edge, ObretoGama maps to ObretoGama, and every other category falls back
            // to the switch type.
            var category = productIxneren.GetPortCategory();

            // The product is set through an object initializer after construction, so it goes
            // through the IxnerenProduct setter and raises its notifications.
            if (category == E_PortCategory.PortOne)
            {
                return new Cfg_DeviceIxnerenEdge()
                {
                    IxnerenProduct = productIxneren
                };
            }
            else if (category == E_PortCategory.ObretoGama)
            {
                return new Cfg_DeviceIxnerenObretoGama()
                {
                    IxnerenProduct = productIxneren
                };
                
            }
            else
            {
                return new Cfg_DeviceIxnerenSwitch()
                {
                    IxnerenProduct = productIxneren
                };
            }
            
        }

        [XmlIgnore]
        public DeviceIxneren Dev
        {
            get
            {
                if (_dev == null)
                {
                    // The cache is cleared whenever the connection or protocol properties change,
                    // so a new device is bound to the current IpConn.
                    _dev = DeviceIxneren.GetVirtualDevice(IxnerenProduct, IxnerenVersion, IpConn.ToString());
                }

                return _dev;
            }
            set
            {
                // The LLDP view wraps a specific device, so replacing the device drops the cached
                // view. It is rebuilt on the next Lldp read.
                _dev = value;
                _lldp = null;
            }
        }


        public ProductIxneren IxnerenProduct
        {
            get
            {
                return _IxnerenProduct;
            }
            set
            {
                // Assigning the current value raises nothing. This stops DefaultDevice and CloneMe
                // from raising a second IxnerenProduct event for the same product.
                if (_IxnerenProduct != value)
                {
                    _IxnerenProduct = value;
                    DoPropertyChanged("IxnerenProduct");

                    OnAnyChangeEvent("IxnerenProduct");
                }
            }
        }

        
        public int IxnerenVersion
        {
            get
            {
                return _IxnerenVersion;
            }
            set
            {
                if (_IxnerenVersion != value)
                {
                    _IxnerenVersion = value;
                    DoPropertyChanged("IxnerenVersion");
                    // FwVerStatus is raised as well because ValidateFwVerStatus uses the version:
                    // 0 and -1 give None, and the project rules compare it with thresholds such as
                    // 49, 60 and 150.
                    DoPropertyChanged("FwVerStatus");
                    

                    OnAnyChangeEvent("IxnerenVersion");
                }
            }
        }

        
        [XmlIgnore]
        public FwVersion FwVerDevice
        {
            get
            {
                return _fwVerDevice;
            }
            set
            {
                if (_fwVerDevice != value)
                {
                    _fwVerDevice = value;
                    DoPropertyChanged("FwVerDevice");
                    
                }
            }
        }

        [XmlIgnore]
        public FwVersionStatus FwVerStatus
        {
            get
            {
                // While the setting is off, the firmware container is not consulted at all.
                return Settings.Default.CheckObsoleteFirmwares
                    ? ValidateFwVerStatus()
                    : FwVersionStatus.None;
            }
        }

        [XmlIgnore]
        public LldpCableConnection Lldp
        {
            get
            {
                if (_lldp == null)
                {
                    // Reading Dev here may itself create the virtual device for the current
                    // connection IP.
                    _lldp = new LldpCableConnection(Dev);
                }

                return _lldp;
            }
            set
            {
                // The instance created here is replaced straight away by value.
                if (_lldp == null)
                {
                    _lldp = new LldpCableConnection(Dev);
                }

                _lldp = value;
            }
        }

        public static E_Protocol GetProtocol(DevProtocol p)
        {
            // Any value without a case maps to E_Protocol.NULL.
            switch (p)
            {
                case DevProtocol.Pgm:
                    return E_Protocol.Pgm;
                case DevProtocol.Snmpv2c:
                    return E_Protocol.Snmp2;
                case DevProtocol.Snmpv3:
                    return E_Protocol.Snmp3;
                default:
                    return E_Protocol.NULL;
            }
        }

        public static E_Protocol GetProtocol(SnmpVersion p)
        {
            // Only versions 2 and 3 are mapped, and every other SNMP version gives
            // E_Protocol.NULL.
            switch (p)
            {
                case SnmpVersion.Ver2:
                    return E_Protocol.Snmp2;
                case SnmpVersion.Ver3:
                    return E_Protocol.Snmp3;
                default:
                    return E_Protocol.NULL;
            }
        }

        public static Cfg_DeviceIxneren DefaultDevice(ProductIxneren m)
        {
            var retval = GetDevice(m);
            // GetDevice has already set this product, so the setter's equality check makes this
            // assignment raise nothing.
            retval.IxnerenProduct = m;
            retval.Product = Translate.GetEnumString(retval.IxnerenProduct) ;

            // With the product already set, this version change reaches the handler, which builds
            // the new configuration for the latest version.
            retval.IxnerenVersion = DeviceConfigHelper.GetLastVersion(retval.IxnerenProduct) ;
            // The firmware text mirrors the version number, so a version of 52 gives "52", which
            // the handler parses into FwVerDevice.
            retval.FwVerDeviceString = retval.IxnerenVersion.ToString();
            retval.IsLoaded = false;
            
            
            // From the constructor's serial of "0", this gives "00000000000001", which still
            // counts as virtual because of the leading zero.
            retval.GenSerialNext();

            return retval;

        }

        public Cfg_DeviceIxneren CloneMe()
        {
            // GetDevice keeps the same subclass as the source. Only identity, description and
            // firmware are carried over, so the clone keeps the constructor's serial and the
            // default address, credentials and protocol.
            var retval = GetDevice(IxnerenProduct);
            retval.IxnerenProduct = IxnerenProduct;
            retval.Product = Product;
            retval.Description = Description;
            // Setting the version after the product lets the clone's handler build its own new
            // configuration.
            retval.IxnerenVersion = IxnerenVersion;
            retval.FwVerDeviceString = FwVerDeviceString;
            retval.IsLoaded = false;
            return retval;
        }

        [XmlIgnore]
        public ObservableCollection<Cfg_DeviceMios> Mioses
        {
            get
            {
                return _Mioses;
            }
        }

        private void Mioses_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.OnSlaveChanged(e);
        }

        [XmlIgnore]
        [StringName("ConnectionIp")]
        public override IPAddress IpConn
        {
            get
            {
                return base.IpConn;
            }
            set
            {
                // Each slave's cached virtual state is invalidated so that it is worked out again
                // against the new connection address.
                base.IpConn = value;
                foreach (var mio in Mioses)
                {
                    mio.IsVirtualInvalidate();
                }
            }
        }

        public IEnumerable<KeyValuePair<KeyValuePair<BaseConfig, string>, string>> RenamedProperties
        {
            // The dictionary is exposed only as a sequence of pairs, so callers cannot add renames
            // through this property.
            get { return this._renamedProperties; }
             
        }

        public String Serial
        {
            get
            {
                return _Serial;
            }
            set
            {
                if (_Serial != value)
                {
                    _Serial = value;
                    DoPropertyChanged("Serial");

                    OnAnyChangeEvent("Serial");
                    // IsVirtualCondition reads Serial, so the cached virtual state is invalidated
                    // on every change.
                    IsVirtualInvalidate();
                }
            }
        }

        [XmlElement(ElementName = "Firmware")]
        public String FwVerDeviceString
        {
            get
            {
                return _fwVerDeviceString;
            }
            set
            {
                if (_fwVerDeviceString != value)
                {
                    _fwVerDeviceString = value;
                    DoPropertyChanged("FwVerDeviceString");

                    OnAnyChangeEvent("FwVerDeviceString");
                }
            }
        }
        
        public string SnmpVer
        {
            get
            {
                // When the two protocols match, one name is shown. Otherwise the text reads
                // "connection -> device", for example "v2c -> v3".
                if (ProtocolConn.Equals( Protocol))
                {
                    // When both protocols are Pgm, this gives "-".
                    return GetProtocolString(Protocol);
                }

                string conn = GetProtocolString(ProtocolConn);
                string dev = GetProtocolString(Protocol);


                return String.Format("{0} -> {1}",conn,dev);
                
            }
        }

        public Cfg_AuthIxneren Auth
        {
            get
            {
                return _Auth;
            }
            set
            {
                // object.Equals also handles null on either side, so clearing an already null Auth
                // raises nothing.
                if (!object.Equals(_Auth, value))
                {
                    _Auth = value;
                    DoPropertyChanged("Auth");
                    // Authentification is derived from Auth, so it is raised too.
                    DoPropertyChanged("Authentification");

                    OnAnyChangeEvent("Auth");
                }

                
            }
        }

        [XmlIgnore]
        public Cfg_AuthIxneren Authentification
        {
            get
            {
                if (Auth == null)
                {
                    return Cfg_AuthIxneren.Default;
                }

                return Auth;
            }
            set
            {
                // The default credentials are stored as null, so they are not serialised and
                // Authentification falls back to Default. A null value throws here.
                if (value.Equals(Cfg_AuthIxneren.Default))
                {
                    Auth = null;
                    
                }
                else
                {
                    Auth = value;
                }

                // This is raised even when the assignment above left Auth unchanged.
                DoPropertyChanged("Authentification");
            }
        }

       

        public E_Protocol Protocol
        {
            get
            {
                return _Protocol;
            }
            set
            {
                if (_Protocol != value)
                {
                    _Protocol = value;
                    DoPropertyChanged("Protocol");
                    // SnmpVer is derived from both protocols, so it is raised as well. While
                    // _ProtocolConn is NULL, ProtocolConn silently follows this value.
                    DoPropertyChanged("SnmpVer");

                    OnAnyChangeEvent("Protocol");
                }
            }
        }


        E_Protocol IDeviceIxneren.ProtocolConn
        {
            // The interface sees the effective connection protocol, including the fallback to
            // Protocol.
            get { return this.ProtocolConn; }
        }

        [XmlIgnore]
        public E_Protocol ProtocolConn 
        {
            
            get
            {
                // NULL means no separate connection protocol has been set, so the device protocol
                // is used.
                if (_ProtocolConn == E_Protocol.NULL)
                {
                    return Protocol;
                }
                return _ProtocolConn;
            }
            set
            {
                if (_ProtocolConn != value)
                {

                    
                    _ProtocolConn =   value;
                    DoPropertyChanged("ProtocolConn");
                    DoPropertyChanged("SnmpVer");

                    OnAnyChangeEvent("ProtocolConn");
                }
            }
        }

        [XmlElement("ProtocolConn")]
        public string ProtocolConnXML           
        {

            get
            {
                // Only a connection protocol that differs from Protocol is written. A missing
                // element leaves the current value as it is.
                if (_ProtocolConn == E_Protocol.NULL)
                {
                    return null;
                }

                if (Protocol.Equals(_ProtocolConn))
                {
                    return null;
                }

                // At this point _ProtocolConn is not NULL, so ProtocolConn returns it unchanged.
                return ProtocolConn.ToString();
            }
            set
            {
                if (value == null)
                {
                    return;
                }

                // Enum.Parse throws on a name that is not defined in E_Protocol.
                ProtocolConn = (E_Protocol)Enum.Parse(typeof(E_Protocol), value);
                DoPropertyChanged("ProtocolConnXML");
            }
        }

       

        public static string GetProtocolString(IXNEREN.Share.E_Protocol p)
        {
            switch (p)
            {
                case IXNEREN.Share.E_Protocol.Snmp2:
                    return "v2c";
                    
                case IXNEREN.Share.E_Protocol.Snmp3:
                    return "v3";
                    
                default:
                    // Pgm and NULL both show as "-".
                    return "-";
            }
        }

        [XmlIgnore]
        public ObservableCollection<IPAddress> Ips
        {
            // Collects each distinct address ever assigned through Ip, in assignment order. This
            // class adds to it and never removes from it.
            get
            {
                 return _Ips;
            }
        }


        private ObservableCollection<IPAddress> _Ips = new ObservableCollection<IPAddress>();

        [XmlIgnore]
        public override  IPAddress Ip
        {
            get
            {
                return base.Ip;
            }
            set
            {
                // Loopback and duplicate addresses are not recorded in Ips, but they are still
                // assigned to the base.
                if (value != null)
                {
                    if (!value.Equals(IPAddress.Loopback))
                    {
                        // IPAddress.Equals compares the address value, so a new instance of an
                        // address already in the list is not added again.
                        var ip = Ips.FirstOrDefault(x => value.Equals(x));

                        if (ip == null)
                        {
                            this.Ips.Add(value);

                        }
                    }
                }
 

                // The base receives every value, including null and loopback.
                base.Ip = value;
            }
        }


        [XmlIgnore]
        public bool IsRestarting
        {
            get
            {
                return _IsRestarting;
            }
            set
            {
                // The notification is raised on every assignment, even when the value does not
                // change.
                _IsRestarting = value;
                DoPropertyChanged("IsRestarting");
            }
        }

        [XmlIgnore]
        public E_Projects BasedProject
        {
            get
            {
                // A failed lookup leaves Unknown, so the lookup is retried on each read.
                if (_BasedProject == E_Projects.Unknown)
                {
                    try
                    {
                        // For example, a product whose project cannot be resolved throws here, so
                        // each later read of BasedProject tries again.
                        _BasedProject = IxnerenProduct.GetProjectFromProduct();
                    }
                    catch (Exception)
                    {
                    }

                }

                return _BasedProject;

            }
        }

        protected override Func<bool> IsVirtualCondition
        {
            get
            {
                return
                    () =>
                    {
                        // The base rule is checked first, and the device is virtual if either rule
                        // says so.
                        var foundedVirt = base.IsVirtualCondition();

                        bool serialVirt;

                        try
                        {
                            // A null serial throws here and is treated as virtual.
                            if (Serial.StartsWith("0"))
                            {
                                serialVirt = true;
                            }
                            else
                            {
                                serialVirt = false;
                            }
                        }
                        catch (Exception)
                        {


                            serialVirt = true;
                        }

                        return foundedVirt || serialVirt;
                    };
            }
        }

        public override void DeleteFiles()
        {
            // Only these two paths are considered, and files that do not exist are skipped without
            // error.
            var toDelArray = new String[] { this.ConfigFilenameFull, this.ConfigDownloadFilenameFull };

            // Every file is attempted, and only the first deletion error is rethrown at the end.
            Exception toThrow = null;
            foreach (var toDelFile in toDelArray)
            {
                if (System.IO.File.Exists(toDelFile))
                {
                    try
                    {
                        System.IO.File.Delete(toDelFile);
                    }
                    catch (Exception excp)
                    {

                        if (toThrow == null)
                        {
                            toThrow = excp;
                        }
                    }
                }
            }
             

            if (toThrow != null)
            {
                throw toThrow;
            }
        }
        


        protected virtual bool InitNewConfig()
        {
            // After one success the configuration is never rebuilt here, even if the product or
            // version changes later.
            if (this._newConfigInitialized)
            {return true;}

            try
            {
                // The order matters: ports, I/Os and ring rely on NewConfig, which is created
                // first.
                this.NewConfig = new IxnerenSwitchNewConfig(this);

                this.InitNewPorts();
                this.InitNewIOs();
                this.InitNewRing();
                this.InitSnmp();
            }
            catch (Exception)
            {
                return false;
            }

            this._newConfigInitialized = true;

            return true;
        }

        

        public void DeinitNewConfig()
        {
            if (this.NewConfig != null && this.NewConfig.Connection != null)
            {
                this.NewConfig.Connection.Disconnect();
            }
        }

        

        protected virtual void InitNewPorts()
        {
            // Subclasses must override this. The base version always throws, so InitNewConfig
            // fails for the base type.
            throw new NotSupportedException("File: " + new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileLineNumber());
        }

        protected virtual void InitNewIOs()
        {
            // Each model input adds a DIO input status item whose label key is the input's name.
            // The Labels collection of this object serves as the label source.
            for (int i = 0; i < this.Model.Inputs.Count; i++)
            {
                var item = this.Model.Inputs[i];

                var inst = new ComIOdioInputStatusItem(i);

                inst.Label.SetLabelsSourceCollection(this, "Labels");
                inst.Label.Key = item.Name;

                // This assumes exactly the first IpStatus in Status. If none exists, First throws.
                this.NewConfig.Status.OfType<IpStatus>().First().ComIO.DIO.ComIOdioInputsStatus.Add(inst);


            }

            // Outputs follow the same pattern, with one DIO output status item per model output.
            for (int i = 0; i < this.Model.Outputs.Count; i++)
            {
                var item = this.Model.Outputs[i];

                var inst = new ComIOdioOutputStatusItem(i);

                inst.Label.SetLabelsSourceCollection(this, "Labels");
                inst.Label.Key = item.Name;

                this.NewConfig.Status.OfType<IpStatus>().First().ComIO.DIO.ComIOdioOutputsStatus.Add(inst);


            }

            // The input count is reused here, so every model input also gets an EZS loop status
            // item with the same index and label.
            for (int i = 0; i < this.Model.Inputs.Count; i++)
            {
                var item = this.Model.Inputs[i];

                var inst = new ComIOezsLoopStatusItem(i);

                inst.Label.SetLabelsSourceCollection(this, "Labels");
                inst.Label.Key = item.Name;

                this.NewConfig.Status.OfType<IpStatus>().First().ComIO.EZS.ComIOezsLoopStatus.Add(inst);


            }

            // The bus part has its own catch, so a failure here does not make InitNewConfig fail.
            // The device simply ends up with fewer buses or none.
            try
            {
                var sw = IXNEREN.Simuland4.Devices.DeviceIxneren.GetVirtualDevice(this.IxnerenProduct, this.IxnerenVersion);

                int busses = 0;
                // The bus count is read by reflection. Devices without a TotalBuses property get
                // no buses.
                var pcount = ((sw.GetType()).GetProperty("TotalBuses"));

                if (pcount != null)
                {
                    busses = (int)pcount.GetValue(sw, null);
                }

                for (int i = 0; i < busses; i++)
                {

                    var inst = new ComIObusBusStatusItem(i);


                    // Bus labels are numbered from 1, so a device with TotalBuses of 2 gets "BUS1"
                    // and "BUS2". Unlike the items above, no label source collection is set.
                    inst.Label.Key = "BUS" + (i + 1);

                    this.NewConfig.Status.OfType<IpStatus>().First().ComIO.BUS.ComIObusBusesStatus.Add(inst);


                }
            }
            catch (Exception)
            {
                // Under a debugger the failure stops execution. Without one it is ignored
                // silently.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();   
                }

            }



        }

        protected virtual void InitNewRing()
        {

        }

        protected void InitSnmp()
        {
            var sw = IXNEREN.Simuland4.Devices.DeviceIxneren.GetVirtualDevice(this.IxnerenProduct, this.IxnerenVersion);


            // SNMP is supported only by the listed device types, and by switches from version 41
            // onwards.
            if (sw is DeviceIxnerenSwitch && ((sw as DeviceIxnerenSwitch).Version >= 41)
                || sw is DeviceObretoDelta1
                || sw is Device2G6S116E
                || sw is DeviceLan232Mini
                || sw is DeviceLan485
                || sw is DeviceLan485Mini
                || sw is DeviceIxnerenSwitchG)
            {
                // The flag is only ever set to true here. For devices not listed, it keeps
                // whatever value it already had.
                this.IsSnmpSupported = true;
            }

        
        }

        [XmlIgnore]
        public NewConfigurationSet NewConfig
        {
            get { return this._newConfig; }
            set { this._newConfig = value; }
        }

        string IDeviceIxneren.Serial
        {
            get { return this.Serial; }
            set { this.Serial = value; }
        }

        IAuthenticationPasswords IDeviceIxneren.Authentification
        {
            get { return this.Authentification; }
        }

        /// <summary>
        /// The slave collection itself is returned, so later changes to Mioses show through this
        /// view.
        /// </summary>
        IEnumerable<IDeviceSlave> IDeviceIxneren.Slaves { get { return this.Mioses; } }

        public event NotifyCollectionChangedEventHandler SlaveChanged;
        
        private void OnSlaveChanged(NotifyCollectionChangedEventArgs e)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            var handler = this.SlaveChanged;
            if (handler != null)
                handler(this, e);
        }

        public IDictionary<string, TopologyProtocol[]> ProtocolsAvailableOnPorts
        {
            get
            {
                // The result is built once and cached. It needs NewConfig to be initialised and is
                // not rebuilt when the product changes.
                if (this._protocolsAvailableOnPorts == null)
                {
                    this._protocolsAvailableOnPorts = new Dictionary<string, TopologyProtocol[]>();

                    var sw = IXNEREN.Simuland4.Devices.DeviceIxneren.GetVirtualDevice(this.IxnerenProduct, this.IxnerenVersion);

                    IxnerenRing[] rings = null;
                    // Ring membership is read by reflection. A device type without a PortsForRing
                    // property offers no ring on any port.
                    var pc = ((sw.GetType()).GetProperty("PortsForRing"));
                    if (pc != null)
                    {
                        rings = (IxnerenRing[])pc.GetValue(sw, null);

                    }

                    // RSTP support is detected by looking up the interface by name, and then
                    // applies to every port. A port that is in a ring on a device with RSTP
                    // therefore offers none, its ring and RSTP, in that order.
                    bool hasRstp = sw.GetType().GetInterface("IRstpPortList") != null;


                    // The ports come from the first IpStatus in NewConfig, so this throws if the
                    // configuration has not been built.
                    foreach (var port in this.NewConfig.Status.OfType<IpStatus>().First().Ports)
                    {
                        List<TopologyProtocol> protocols = new List<TopologyProtocol>();

                        // Every port always offers "none". A ring and RSTP are added only where
                        // the device supports them.
                        protocols.Add(new NoneProtocol());

                        
                        if (rings != null)
                        {
                            // SingleOrDefault throws if a port belongs to more than one ring.
                            var ring = rings.SingleOrDefault(x => x.UsedPorts.Contains(port.PortIfName));

                            if (ring != null)
                            {
                                protocols.Add(ring);
                            }
                            
                        }

                        if (hasRstp)
                        {
                            protocols.Add(new RstpProtocol());
                        }

                        // The indexer overwrites on a repeated interface name, so if a name occurs
                        // twice, the later port's list wins.
                        _protocolsAvailableOnPorts[port.PortIfName] = protocols.ToArray();
                    }
                }

                return _protocolsAvailableOnPorts;
            }
        }

        string IDeviceIxneren.FirmwareVersion
        {
            get { return this.FwVerDeviceString; }
            // The setter ignores the value, so the interface cannot change the firmware string.
            set { }
        }

        int IDeviceIxneren.SnmpVersion
        {
            // For example, SNMP supported with Protocol Snmp3 gives 3. With SNMP supported and
            // Pgm, the result is -1.
            get
            {
                // -1 means SNMP is not supported or the protocol is not v2c or v3.
                if (!this.IsSnmpSupported)
                {
                    return -1;
                }
                
                switch (this.Protocol)
                {
                    case E_Protocol.Snmp2:
                        return 2;
                    case E_Protocol.Snmp3:
                        return 3;
                    default:
                        return -1;
                    
                }
            }
        }

        [XmlIgnore]
        public override string ProductBaseString
        {
            get
            {
                
                // While the product is known, its enum name is shown, and any value given to the
                // setter is stored in the base but not returned.
                if (this.IxnerenProduct != ProductIxneren.Unknown)
                {
                    return IxnerenProduct.ToString();
                }
                else
                {
                    return base.ProductBaseString;
                }
            }
            set
            {
                base.ProductBaseString = value;
            }
        }

        public override FwVersionStatus ValidateFwVerStatus()
        {
            var retval = FwVersionStatus.None;

            // Only the main firmware entry flagged as the latest found is used as the reference.
            var fw =
                FwContainer.Instance.GetFirmwaresForProduct(IxnerenProduct)
                    .FirstOrDefault(x => x.GetType() == typeof (FwIxnerenMain) && x.Version.IsLatestFound);

            // Both local functions read fw.Version and are called only inside the null check on fw
            // below.
            FwVersionStatus GetFwVerStatusStandard()
            {
                // Each comparer returns -1, 0 or 1. Any other value reaches the default case and
                // throws. A major difference decides first, then the build.
                int major = FwVersionPositionalComparer.Default.CompareMajorVersion(FwVerDevice, fw.Version, BasedProject);
                int build = FwVersionPositionalComparer.Default.CompareBuildVersion(FwVerDevice, fw.Version);

                switch (major)
                {
                    case -1:
                        return FwVersionStatus.MajorVersionAvailable;

                    case 0:

                        if (build < 0)
                        {
                            // An older build within the same major counts as MajorVersionAvailable, and a newer
                            // one counts as UnsupportedVersion.
                            goto case -1;
                        }

                        if (build > 0)
                        {
                            goto case 1;
                        }

                        // Je na stejně version

                        return FwVersionStatus.LatestVersion;

                    case 1:

                        return FwVersionStatus.UnsupportedVersion;

                    default:
                        throw new InvalidOperationException();



                }
            }

            FwVersionStatus GetFwVerStatusSwitchG()
            {
                // On SwitchG the image version breaks a tie when major and build are equal.
                int major = FwVersionPositionalComparer.Default.CompareMajorVersion(FwVerDevice, fw.Version, BasedProject);
                int build = FwVersionPositionalComparer.Default.CompareBuildVersion(FwVerDevice, fw.Version);
                int image = FwVersionPositionalComparer.Default.CompareImageVersion(FwVerDevice, fw.Version);

                switch (major)
                {
                    case -1:
                        return FwVersionStatus.MajorVersionAvailable;

                    case 0:

                        if (build < 0)
                        {
                            goto case -1;
                        }

                        if (build > 0)
                        {
                            goto case 1;
                        }

                        // Compare the image version
                        if (image < 0)
                        {
                            goto case -1;
                        }

                        if (image > 0)
                        {
                            goto case 1;
                        }

                        return FwVersionStatus.LatestVersion;

                    case 1:

                        return FwVersionStatus.UnsupportedVersion;

                    default:
                        throw new InvalidOperationException();
                }
            }

            if (fw != null)
            {
                // Version 0 or -1, or a missing parsed firmware, means there is nothing to
                // compare, so the status stays None.
                if (FwVerDevice == null || IxnerenVersion == 0 || IxnerenVersion == -1)
                {
                    return FwVersionStatus.None;
                }

                // SwitchG uses the variant that also compares the image version when major and
                // build are equal.
                if (BasedProject == E_Projects.SwitchG)
                {
                    retval = GetFwVerStatusSwitchG();
                }
                else
                {
                    retval = GetFwVerStatusStandard();
                }

            }

            // For these two projects a version of 150 or more returns LatestVersion at once, overriding
            // any status computed above and skipping the RC and serial checks below.
            if (BasedProject == E_Projects.Alletra4dio8din || BasedProject == E_Projects.Edge)
            {
                if (IxnerenVersion >= 150)
                {
                    return FwVersionStatus.LatestVersion;
                }
            }

            // This runs even when fw was null, so FwVerDevice must be non-null here or this
            // throws; the null guard above only covers the case where a latest firmware was found.
            if (FwVerDevice.IsRCVersion)
            {
                // An RC firmware replaces the comparison result, and the serial rules below may
                // still override it.
                retval = FwVersionStatus.RcVersion;
            }


            int serialYear;
            // The first four characters of Serial are read as a year. A serial made by SerialId,
            // such as "00000000000001", parses to 0, so it never matches the year rules below.
            if (ProductType == ProductType.Switch && this.Serial != null && this.Serial.Length >= 4 && Int32.TryParse(this.Serial.Substring(0, 4), out serialYear))
            {
                // For example, an Alletra4dio8din switch at version 45 with a serial starting
                // "2014" gives CriticalVersionAvailable.
                if (BasedProject == E_Projects.Alletra4dio8din)
                {
                    if (IxnerenVersion < 49 && serialYear >= 2013)
                    {
                        retval = FwVersionStatus.CriticalVersionAvailable;
                    }

                }
                else if (BasedProject == E_Projects.Edge)
                {
                    if (IxnerenVersion < 60 && serialYear >= 2013)
                    {
                        retval = FwVersionStatus.CriticalVersionAvailable;
                    }

                    // On Edge, version 69 is critical whatever the year, but only once the
                    // serial's first four characters parsed as a number.
                    if (IxnerenVersion == 69)
                    {
                        retval = FwVersionStatus.CriticalVersionAvailable;
                    }
                }
                
            }

            return retval;
        }


        public override bool CopyRunningConfigToBoot(bool doConnect = true)
        {
            if (BasedProject == E_Projects.SwitchG)
            {
                try
                {
                    if (doConnect)
                    {
                        // With doConnect false the caller must already hold an open connection,
                        // and it stays open afterwards.
                        this.NewConfig.Connection.Connect();
                    }

                    // True means only that the set completed without an exception, not that the
                    // device finished the copy. BlockCopyRunningToBootIfBusy waits for that.
                    this.NewConfig.Connection.SnmpSetIxneren("1.8.401.1.2.0", 1);

                    return true;
                }
                catch (Exception)
                {

                    return false;
                }
                finally
                {
                    if (doConnect)
                    {
                        this.NewConfig.Connection.Disconnect();
                    }
                }
            }

            // Projects other than SwitchG report false and send nothing.
            return false;
        }

        public override bool BlockCopyRunningToBootIfBusy(bool doConnect = true)
        {
            try
            {
                // Any exception, such as from connecting or from the reads, is turned into false,
                // and the finally block still disconnects.
                bool isCopyDone = true;
                // Unlike the other calls, this method always connects and disconnects, whatever
                // doConnect is.
                this.NewConfig.Connection.Connect();

                // Polls every 250 ms until the OID reports 1. A 2 keeps polling, and any other
                // value throws, which ends in false. There is no upper limit on the number of
                // polls.
                do
                {
                    // This polling runs for every project, not only SwitchG.
                    int value = (int)this.NewConfig.Connection.SnmpGetIxneren("1.8.401.1.3.0", 0);

                    switch (value)
                    {
                        case 1:
                            {
                                isCopyDone = true;
                                break;
                            }
                        case 2:
                            {
                                isCopyDone = false;
                                break;
                            }

                        default:
                            throw new InvalidOperationException(String.Format("'checkWriteRunningToBoot' OID returned unexpected value: {0}", value));
                    }


                    // The pause also runs after the copy is reported done, so each successful call
                    // takes at least 250 ms.
                    System.Threading.Thread.Sleep(250);

                }
                while (!isCopyDone);


                return isCopyDone;

            }
            catch (Exception)
            {
                return false;
            }
            finally
            {

                this.NewConfig.Connection.Disconnect();
            }
        }

        public override bool SetDelayedReboot(int? delayInSeconds, bool doConnect = true)
        {
            // Only SwitchG sends the request. Every other project returns false without
            // connecting.
            if (BasedProject == E_Projects.SwitchG)
            {
                try
                {
                    if (doConnect)
                    {
                        this.NewConfig.Connection.Connect();
                    }

                    // A null delay is passed straight through to the SNMP set.
                    this.NewConfig.Connection.SnmpSetIxneren("1.3.101.0", delayInSeconds);

                    // True means the set was sent without an exception.
                    return true;
                }
                catch (Exception)
                {

                    return false;
                }
                finally
                {
                    if (doConnect)
                    {
                        this.NewConfig.Connection.Disconnect();
                    }
                }
            }

            return false;
        }

        public override bool StopDelayedReboot(bool doConnect = true)
        {
            // A delay of 0 is used to cancel a pending delayed reboot.
            return this.SetDelayedReboot(0, doConnect);
        }
    }
}
