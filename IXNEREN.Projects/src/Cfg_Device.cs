/*
 * Serves as the abstract, XML-serialized base for a device configured in a project. It holds the
 * description, product identity, file locations, backup history and runtime link and reboot state,
 * and setters of edited properties mark the instance through AnyChanges. PropertyChanged
 * notifications for Ip, Product, Mac or Description are forwarded so that UnformattedString is
 * re-announced to bound labels. File paths are built from ConfigDir plus the ten-digit
 * ConfigFilename, and BackupDir, derived from ConfigDir, is scanned for per-backup download files
 * that fill a cached backup array. Reboot scheduling properties hold values only for SwitchG-based
 * Cfg_DeviceIxneren instances, and product-specific operations are virtual defaults that derived
 * device classes replace.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using IXNEREN.Devices;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using ShareIxneren;
using ShareIxneren.Devices;
using ShareIxneren.Interfaces;
using System.Windows.Media;

namespace IXNEREN.Projects
{   /// <summary>
    /// Ogni tipo di dispositivo avrà una classe "derivata" relativa da cui poterlo istanziare
    /// </summary>
    [XmlInclude(typeof(Cfg_DeviceIp))]
    [XmlInclude(typeof(Cfg_DeviceMios))]
    public abstract class Cfg_Device : Cfg_Base, IDevice, IFormattedLabel, IBackupHistory
    {
        /// <summary>
        /// Exposed only through the explicit IDevice.IsSlave; derived classes set it to mark a
        /// sub-device.
        /// </summary>
        protected bool isSlave = false;

        /// <summary>
        /// Not serialized; IpSorter appends it to build sort keys for devices that have no IP of
        /// their own.
        /// </summary>
        [XmlIgnore]
        public int RowNumber
        {
            get { return _RowNumber; }
            set { _RowNumber = value; DoPropertyChanged("RowNumber"); }
        }
        private int _RowNumber = 0;

        /// <summary>
        /// Runtime label collection, kept out of XML; LabelsSaved below is the collection written
        /// as Labels/Label elements.
        /// </summary>
        [XmlIgnore]
        public ObservableCollectionExt<C_Label> Labels { get; } = new ObservableCollectionExt<C_Label>();

        /// <summary>
        /// Hooked to Labels.ItemPropertyChanged in the constructor, so toggling IsUsed on any
        /// contained label marks the configuration as changed; other label property changes are
        /// ignored.
        /// </summary>
        public void label_IsUsedPropertyChanged(object sender, ItemPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsUsed")
            {
                OnAnyChangeEvent("Labels");
            }
        }

        [XmlArray("Labels")]
        [XmlArrayItem("Label")]
        public ObservableCollection<C_Label> LabelsSaved { get; } = new ObservableCollection<C_Label>();

        /// <summary>
        /// Property assignments here already go through change-tracking setters: Description,
        /// Product and ConfigFilename start as null, so assigning them sets AnyChanges to true on a
        /// freshly constructed instance.
        /// </summary>
        public Cfg_Device()
        {
            Created = DateTime.Now;
            Modified = DateTime.Now;

            Description = "";
            // The chained assignment sets ProductBaseString first and then Product, both to
            // "Unknown", so ProductBaseString later falls back to Product until given a real
            // value.
            Product = ProductBaseString = "Unknown";
            IsLoaded = false;
            ProductType = ProductType.Unknown;
            // Zero-pads the generated id to ten digits, for example 42 becomes "0000000042", which
            // is the stem of every file path below.
            ConfigFilename = string.Format("{0:D10}", C_ShareGlobal.GenId());

            // Reading BackupDir inside this call also attaches the ConfigDir watcher, so later
            // ConfigDir assignments rebuild the backup path and refresh the history.
            RefreshBackupsHistory();

            PropertyChanged += Cfg_Device_PropertyChanged;


            Labels.ItemPropertyChanged += label_IsUsedPropertyChanged;

        }

        /// <summary>
        /// Routes every property notification of this instance to the UnformattedString check, so
        /// label text follows changes to its components.
        /// </summary>
        protected void Cfg_Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnUnformattedStringComponentChanged(e);
        }

        /// <summary>
        /// funzione ovrdidabile per inserire la creaizone della port all'interno della creazioen delle classi derivate
        /// </summary>
        public virtual void PortCreate() { }

        /// <summary>
        /// Data creazione configurazione
        /// </summary>
        public DateTime Created { get; set; }

        /// <summary>
        /// Data modifica configurazione
        /// </summary>
        public DateTime Modified { get; set; }

        /// <summary>
        /// Runtime type of the instance, including the derived device class.
        /// </summary>
        public System.Type MyType { get { return this.GetType(); } }

        /// <summary>
        /// User description
        /// </summary>
        [StringName("Description")]
        public string Description
        {
            get { return _description; }
            set
            {
                // Equal values are ignored, so re-assigning the same description neither notifies
                // nor marks a change.
                if (_description != value)
                {
                    _description = value;

                    DoPropertyChanged("Description");
                    // UserDesc defaults to returning Description, so its bindings must be told as
                    // well.
                    DoPropertyChanged("UserDesc");

                    OnAnyChangeEvent("Description");
                }
            }
        }
        private string _description;

        /// <summary>
        /// Configuration filename managed by system in string format
        /// </summary>
        public string ConfigFilename
        {
            get { return _configFilename; }
            set
            {
                // Only a real change marks the configuration as modified; no PropertyChanged is
                // raised for this property.
                if (_configFilename != value)
                {
                    _configFilename = value;

                    OnAnyChangeEvent("ConfigFilename");
                }
            }
        }
        private string _configFilename;

        /// <summary>
        /// Filename complete
        /// </summary>
        public string ConfigFilenameFull { get { return string.Format("{0}/{1}.sml.sim4", ConfigDir, ConfigFilename); } }

        /// <summary>
        /// Filename complete for read device configuration
        /// </summary>
        public string ConfigDownloadFilenameFull { get { return string.Format("{0}/{1}_d.sml.sim4", ConfigDir, ConfigFilename); } }

        /// <summary>
        /// Filename complete for read device status
        /// </summary>
        public string StatusFilenameFull { get { return string.Format("{0}/{1}_s.sml.sim4", ConfigDir, ConfigFilename); } }

        /// <summary>
        /// When non-null this forces IsVirtual to the given value and bypasses IsVirtualCondition
        /// entirely; null restores the computed value.
        /// </summary>
        public bool? IsVirtualOverride
        {
            get { return _IsVirtualOverride; }
            set
            {
                if (_IsVirtualOverride != value)
                {
                    _IsVirtualOverride = value;

                    OnAnyChangeEvent("IsVirtual");

                    DoPropertyChanged("IsVirtual");
                }
            }
        }
        private bool? _IsVirtualOverride = null;

        /// <summary>
        /// Last computed virtual state, true until IsVirtualCondition yields otherwise.
        /// </summary>
        private bool _IsVistual = true;

        /// <summary>
        /// Proprietà per indicare se il device è stato eliminato
        /// </summary>
        public bool IsVirtual
        {
            // Without an override each read re-evaluates the condition, so a read can itself raise
            // IsVirtual change notifications and set AnyChanges.
            get
            {
                if (IsVirtualOverride.HasValue)
                {
                    return IsVirtualOverride.Value;
                }
                else
                {
                    // Invalidate
                    IsVirtualInvalidate();

                    return _IsVistual;
                }
            }
        }

        /// <summary>
        /// Invalidazione proprietà
        /// </summary>
        public void IsVirtualInvalidate()
        {
            // An exception thrown by the condition is swallowed and the previously cached value
            // stays in effect.
            try
            {
                // Invokes the delegate returned by the virtual IsVirtualCondition property, so
                // derived classes control the result.
                bool newVal = IsVirtualCondition();

                if (newVal != _IsVistual)
                {
                    _IsVistual = newVal;

                    OnAnyChangeEvent("IsVirtual");

                    DoPropertyChanged("IsVirtual");
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Override to Specify condition for virtualization
        /// </summary>
        protected virtual Func<bool> IsVirtualCondition => () => true;

        /// <summary>
        /// ConfigDir
        /// </summary>
        [XmlIgnore]
        public string ConfigDir
        {
            // Not serialized, so it must be assigned after loading before any path property is
            // used.
            get { return _configDir; }
            set
            {
                _configDir = value;

                // Besides notifying bindings, this notification is what the handler attached in
                // BackupDir listens for.
                DoPropertyChanged("ConfigDir");
            }
        }

        /// <summary>
        /// Backupdir
        /// </summary>
        [XmlIgnore]
        public string BackupDir
        {
            get
            {
                // Empty only on first access, so the ConfigDir handler is attached once per
                // instance; if ConfigDir is still null the path becomes "/backup".
                if (string.IsNullOrEmpty(_backupDir))
                {
                    _backupDir = string.Format("{0}/backup", ConfigDir);

                    PropertyChanged += (sender, e) =>
                    {
                        if (e.PropertyName == "ConfigDir")
                        {
                            // With ConfigDir "cfg" the backup path becomes "cfg/backup", then the
                            // cached history is rebuilt for the new folder.
                            _backupDir = string.Format("{0}/backup", ConfigDir);

                            // Chiamo il refresh perchè la ConfigDir è cambiata
                            RefreshBackupsHistory();
                        }
                    };
                }

                return _backupDir;
            }
        }
        private string _configDir;
        private string _backupDir;

        #region Backup

        /// <summary>
        /// Refresh, essendo una "cpu" operation è meglio farla in modo controllato e ritardato
        /// </summary>
        public void RefreshBackupsHistory()
        {
            // ToArray forces the lazy enumeration here, so any file-system error is caught and the
            // previous array is kept.
            try
            {
                _backupHistory_dateTime = Get_ListOfBackups().ToArray();
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Null until the first successful refresh; ListBackups maps null to an empty sequence.
        /// </summary>
        private BackupItemInfo[] _backupHistory_dateTime = null;
        #endregion

        private bool _anyChanges = false;
        /// <summary>
        /// Indica se sono stati fatti cambi alla configurazione
        /// </summary>
        [XmlIgnore]
        public bool AnyChanges
        {
            get { return _anyChanges; }
            set { _anyChanges = value; }
        }

        /// <summary>
        /// The property name is not used; any call simply sets the flag, and nothing in this class
        /// sets it back to false.
        /// </summary>
        protected void OnAnyChangeEvent(string propertyName)
        {
            AnyChanges = true;
        }

        [XmlIgnore]
        public string IpSorter
        {
            // Cfg_DeviceMios is tested first; for a master whose IpString is "A" and RowNumber 3
            // the key is "A.3", while a device of neither kind with RowNumber 7 gives "0.0.0.0.7".
            get
            {
                // generals
                if (this is Cfg_DeviceMios)
                {
                    return string.Format("{0}.{1}", (this as Cfg_DeviceMios).MasterDevice.IpString, RowNumber);
                }
                else if (this is Cfg_DeviceIp)
                {
                    return (this as Cfg_DeviceIp).IpString;
                }
                else
                {
                    return string.Format("0.0.0.0.{0}", RowNumber);
                }

            }
        }

        /// <summary>
        /// Backing field shared with ProductBaseString, which returns it when the base string is
        /// "Unknown".
        /// </summary>
        protected string _product = null;

        [Simuland4.Devices.ValueIsEditable(false)]
        [StringName("Product")]
        public virtual string Product
        {
            get { return _product; }
            set
            {
                // Change-tracked like Description; the Product notification also triggers the
                // UnformattedString refresh.
                if (_product != value)
                {
                    _product = value;
                    DoPropertyChanged("Product");
                    OnAnyChangeEvent("Product");
                }
            }
        }

        private string _productBaseString = null;

        /// <summary>
        /// Is saved enum value in string
        /// </summary>
        [XmlElement("ProductBaseString")]
        public string ProductBaseString_XML
        {
            // Serialized as ProductBaseString, so reading it applies the "Unknown" fallback to
            // Product.
            get { return ProductBaseString; }

            // Since is XmlElement we have also a set
            set
            {
                // Actually the value inside the element can be a string or took by device type
                // I've devices that implements multiple devices types inside the GenericDevice key
                var ixnerenProduct = value.ToProductIxneren();

                // A value recognized as a known product is stored as that enum member's name,
                // normalizing the text read from XML; anything else is stored verbatim.
                if (ixnerenProduct != DeviceGenerator.ProductIxneren.Unknown)
                {
                    _productBaseString = ixnerenProduct.ToString();
                }
                else
                {
                    _productBaseString = value;
                }
            }
        }

        [XmlIgnore]
        public virtual string ProductBaseString
        {
            get
            {
                // A stored "Unknown" is treated as unset: the getter returns Product instead, so a
                // device with Product "X" reports "X" here.
                if (!string.IsNullOrEmpty(_productBaseString) && string.Equals("Unknown", _productBaseString))
                {
                    return _product;
                }

                return _productBaseString;
            }
            set
            {
                // Writes the field directly, without the XML normalization and without marking
                // AnyChanges.
                if (!string.Equals(_productBaseString, value))
                {
                    _productBaseString = value;
                    DoPropertyChanged("ProductBaseString");
                }
            }
        }

        public bool IsLoaded
        {
            get { return _IsLoaded; }
            set
            {
                // Loading state counts as a configuration change, so toggling it sets AnyChanges.
                if (_IsLoaded != value)
                {
                    _IsLoaded = value;

                    DoPropertyChanged("IsLoaded");

                    OnAnyChangeEvent("IsLoaded");
                }
            }
        }

        private bool _IsLoaded = false;

        public bool IsLocalConfigModified
        {
            get { return _isLocalConfigModified; }
            set
            {
                // Flag for local edits; each change also raises its notification and marks
                // AnyChanges.
                if (_isLocalConfigModified != value)
                {
                    _isLocalConfigModified = value;

                    DoPropertyChanged("IsLocalConfigModified");

                    OnAnyChangeEvent("IsLocalConfigModified");
                }
            }
        }

        private bool _isLocalConfigModified = false;

        /// <summary>
        /// Null means not yet computed; the getter fills it on first read.
        /// </summary>
        private bool? _isDeviceInDevelopment;

        /// <summary>
        /// It's a misc overload, for the moment used for Labels!!
        /// </summary>
        [XmlIgnore]
        public bool IsDeviceInDevelopment
        {
            get
            {
                if (_isDeviceInDevelopment == null)
                {
                    // Computed once and cached; a failure in the check counts as in development,
                    // and a device that is not a Cfg_DeviceIxneren is never in development unless
                    // set explicitly.
                    var deviceIxneren = this as Cfg_DeviceIxneren;

                    if (deviceIxneren != null)
                    {
                        try
                        {
                            _isDeviceInDevelopment = deviceIxneren.Dev.IsInDevelopment();
                        }
                        catch (Exception)
                        {
                            _isDeviceInDevelopment = true;
                        }
                    }
                    else
                    {
                        _isDeviceInDevelopment = false;
                    }
                }


                // The value is cached after the first read, so later changes of the device's
                // development status are only seen after the setter assigns a new value.
                return _isDeviceInDevelopment.Value;
            }

            set
            {
                // Replaces the cached value directly, skipping the device check.
                _isDeviceInDevelopment = value;
                DoPropertyChanged("IsDeviceInDevelopment");
            }
        }

        /// <summary>
        /// Null means liveness is not yet known; this runtime state is not serialized.
        /// </summary>
        private bool? _IsAlive = null;
        [XmlIgnore]
        public bool? IsAlive
        {
            get { return _IsAlive; }
            set { _IsAlive = value; DoPropertyChanged("IsAlive"); }
        }

        /// <summary>
        /// Runtime flag with no change tracking; it starts true and only notifies bindings when
        /// set.
        /// </summary>
        private bool _isBootRunningInSync = true;
        [XmlIgnore]
        public bool IsBootRunningInSync
        {
            get { return _isBootRunningInSync; }
            set { _isBootRunningInSync = value; DoPropertyChanged("IsBootRunningInSync"); }
        }

        private bool _isDelayedRebootPending = false;
        [XmlIgnore]
        public bool IsDelayedRebootPending
        {
            get
            {
                // Reboot scheduling state applies only to SwitchG projects; for others
                // the getter always returns false or null and the setter drops the value without
                // notification.
                if ((this as Cfg_DeviceIxneren)?.BasedProject == DeviceGenerator.E_Projects.SwitchG)
                {
                    return _isDelayedRebootPending;
                }

                return false;
            }

            set
            {
                if ((this as Cfg_DeviceIxneren)?.BasedProject == DeviceGenerator.E_Projects.SwitchG)
                {
                    _isDelayedRebootPending = value;

                    DoPropertyChanged("IsDelayedRebootPending");
                }
            }
        }

        /// <summary>
        /// Gated like IsDelayedRebootPending: only SwitchG-based Cfg_DeviceIxneren instances store
        /// the value, and every other device reads null.
        /// </summary>
        private int? _doRebootAfterSecs = null;
        [XmlIgnore]
        public int? DoRebootAfterSecs
        {
            get
            {
                if ((this as Cfg_DeviceIxneren)?.BasedProject == DeviceGenerator.E_Projects.SwitchG)
                {
                    return _doRebootAfterSecs;
                }

                return null;
            }
            set
            {
                if ((this as Cfg_DeviceIxneren)?.BasedProject == DeviceGenerator.E_Projects.SwitchG)
                {
                    _doRebootAfterSecs = value;
                    DoPropertyChanged("DoRebootAfterSecs");
                }
            }
        }
        /// <summary>
        /// Same SwitchG gating as DoRebootAfterSecs; for other devices the getter returns null and
        /// writes are dropped without notification.
        /// </summary>
        private int? _willRebootInSecs = null;
        [XmlIgnore]
        public int? WillRebootInSecs
        {
            get
            {
                if ((this as Cfg_DeviceIxneren)?.BasedProject == DeviceGenerator.E_Projects.SwitchG)
                {
                    return _willRebootInSecs;
                }

                return null;
            }
            set
            {
                if ((this as Cfg_DeviceIxneren)?.BasedProject == DeviceGenerator.E_Projects.SwitchG)
                {
                    _willRebootInSecs = value;
                    DoPropertyChanged("WillRebootInSecs");
                }
            }
        }

        /// <summary>
        /// Same SwitchG gating; values written for other devices are discarded silently.
        /// </summary>
        private int? _lastRebootInSecsReadValue = null;
        [XmlIgnore]
        public int? LastRebootInSecsReadValue
        {
            get
            {
                if ((this as Cfg_DeviceIxneren)?.BasedProject == DeviceGenerator.E_Projects.SwitchG)
                {
                    return _lastRebootInSecsReadValue;
                }

                return null;
            }
            set
            {
                if ((this as Cfg_DeviceIxneren)?.BasedProject == DeviceGenerator.E_Projects.SwitchG)
                {
                    _lastRebootInSecsReadValue = value;
                    DoPropertyChanged("LastRebootInSecsReadValue");
                }
            }
        }

        /// <summary>
        /// Computed once per instance by the IDevice.PortNames getter and then returned unchanged,
        /// so later changes to ports are not reflected.
        /// </summary>
        private string[] _PortNames;

        string[] IDevice.PortNames
        {
            get
            {
                if (_PortNames != null)
                {
                    return _PortNames;
                }
                else
                {
                    // Set to an empty array first so that device kinds without a port list still
                    // cache a result and skip the type checks on later reads.
                    _PortNames = new string[0];

                    // Cfg_DeviceIxnerenObretoGama is checked before the broader Cfg_DeviceIxneren
                    // branch and reads its own Ports list.
                    if (this is Cfg_DeviceIxnerenObretoGama)
                    {
                        var obreto = this as IPortsList;

                        List<string> liPortNames = new List<string>();
                        for (int i = 0; i < obreto.Ports.Count; i++)
                        {
                            liPortNames.Add(obreto.Ports[i].PortName);
                        }
                        _PortNames = liPortNames.ToArray();
                    }
                    else if (this is Cfg_DeviceIxneren)
                    {
                        var deviceIxneren = (Cfg_DeviceIxneren)this;

                        // Other Ixneren devices take port names from the virtual device matching
                        // their product and version; if it has no port list the array stays empty.
                        var ixnerenDevice = DeviceIxneren.GetVirtualDevice(deviceIxneren.IxnerenProduct, deviceIxneren.IxnerenVersion);

                        if (ixnerenDevice is IPortsList)
                        {
                            var ixnerenDeviceWithPorts = (IPortsList)ixnerenDevice;

                            List<string> liPortNames = new List<string>();
                            for (int i = 0; i < ixnerenDeviceWithPorts.Ports.Count; i++)
                            {
                                liPortNames.Add(ixnerenDeviceWithPorts.Ports[i].PortName);
                            }
                            _PortNames = liPortNames.ToArray();
                        }
                    }

                    return _PortNames;
                }
            }
        }

        /// <summary>
        /// Type of product, inherit from deviceBase
        /// </summary>
        [XmlIgnore]
        public ProductType ProductType { get; set; }
        /// <summary>
        /// Explicit interface member that simply forwards to the public property.
        /// </summary>
        ProductType IDevice.ProductType => ProductType;

        /// <summary>
        /// Indica se il prodotto è un "sotto" device
        /// </summary>
        bool IDevice.IsSlave => isSlave;

        /// <summary>
        /// Derived classes may replace the user-facing text; by default it is the description.
        /// </summary>
        [XmlIgnore]
        public virtual string UserDesc => Description;

        protected FormattedText GetFormattedString(string text)
        {
            // Uses the current culture, left-to-right flow, Verdana at size 11 and a black brush,
            // so derived FormattedString overrides share one label style.
            return new FormattedText(text,
                                     System.Globalization.CultureInfo.CurrentCulture,
                                     System.Windows.FlowDirection.LeftToRight,
                                     new Typeface("Verdana"),
                                     11,
                                     Brushes.Black);
        }

        /// <summary>
        /// Derived classes must override this with a non-null value before UnformattedString is
        /// read, because that property dereferences it.
        /// </summary>
        [XmlIgnore]
        public virtual FormattedText FormattedString => null;

        [XmlIgnore]
        public string UnformattedString => FormattedString.Text.Trim();

        protected void OnUnformattedStringComponentChanged(PropertyChangedEventArgs e)
        {
            // Only these four property names affect the label text; any other name produces no
            // extra notification.
            switch (e.PropertyName)
            {
                case "Ip":
                case "Product":
                case "Mac":
                case "Description":
                    {
                        DoPropertyChanged("UnformattedString");
                        break;
                    }
            }
        }

        private System.Windows.Vector _relativePosition;

        /// <summary>
        /// Explicit IFormattedLabel member backed by a plain field; assignments raise no change
        /// notification.
        /// </summary>
        System.Windows.Vector IFormattedLabel.RelativePosition { get => _relativePosition; set => _relativePosition = value; }

        /// <summary>
        /// Use for controls data binding
        /// </summary>
        public bool Equals(IDevice other)
        {
            // Null never matches, and the same reference always does; otherwise the devices match
            // when their Id values are equal.
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The other device must also implement IId, otherwise the cast throws
            // InvalidCastException.
            return Object.Equals(this.Id, ((IId)other).Id);
        }

        private Thread_Device _MyThread = null;
        /// <summary>
        /// set by UDevice_LinkEstablished
        /// </summary>
        [XmlIgnore]
        public Thread_Device MyThread
        {
            get { return _MyThread; }
            set
            {
                _MyThread = value;
                DoPropertyChanged("MyThread");
            }
        }

        /// <summary>
        /// Stored as written, but the getter reports it only for Cfg_DeviceIp instances that do not
        /// have a loopback IP connection.
        /// </summary>
        bool _IsPingEnabled = false;
        [XmlIgnore]
        public bool IsPingEnabled
        {
            get
            {
                // Any device that is not a Cfg_DeviceIp, and any IP device with HasLoopbackIpConn,
                // reads false whatever was set.
                if ((this is Cfg_DeviceIp && (this as Cfg_DeviceIp).HasLoopbackIpConn) || !(this is Cfg_DeviceIp))
                {
                    return false;
                }
                return _IsPingEnabled;
            }
            set
            {
                _IsPingEnabled = value;
                DoPropertyChanged("IsPingEnabled");
            }
        }

        /// <summary>
        /// Starts false; like the reboot properties it holds a value only for SwitchG-based
        /// devices.
        /// </summary>
        private bool _startRebootBeforeEachWrite = false;

        /// <summary>
        /// START_REBOOT_BEFORE_EACH_WRITE --> w 210 1 0
        /// </summary>
        [XmlIgnore]
        public bool StartRebootBeforeEachWrite
        {
            get
            {
                // Returns the stored flag only for SwitchG-based Cfg_DeviceIxneren; every other
                // device reads false and its writes are dropped.
                if ((this as Cfg_DeviceIxneren)?.BasedProject == DeviceGenerator.E_Projects.SwitchG)
                {
                    return _startRebootBeforeEachWrite;
                }

                return false;
            }
            set
            {
                if ((this as Cfg_DeviceIxneren)?.BasedProject == DeviceGenerator.E_Projects.SwitchG)
                {
                    _startRebootBeforeEachWrite = value;
                    DoPropertyChanged("StartRebootBeforeEachWrite");
                }
            }
        }

        /// <summary>
        /// Last ping event done
        /// </summary>
        public DateTime LastPingTime
        {
            // Unlike the other check timestamps this one is not marked XmlIgnore, so it is written
            // to the configuration file.
            get { return _LastPingTime; }
            set { _LastPingTime = value; DoPropertyChanged("LastPingTime"); }
        }
        /// <summary>
        /// MinValue marks that no ping has been recorded yet; the two timestamps below use the same
        /// convention.
        /// </summary>
        private DateTime _LastPingTime = DateTime.MinValue;

        [XmlIgnore]
        public DateTime LastConfigSyncCheckTime
        {
            get { return _lastConfigSyncCheckTime; }
            set { _lastConfigSyncCheckTime = value; DoPropertyChanged("LastConfigSyncCheckTime"); }
        }
        private DateTime _lastConfigSyncCheckTime = DateTime.MinValue;

        [XmlIgnore]
        public DateTime LastPendingRestartCheckTime
        {
            get { return _lastPendingRestartCheckTime; }
            set { _lastPendingRestartCheckTime = value; DoPropertyChanged("LastPendingRestartCheckTime"); }
        }
        private DateTime _lastPendingRestartCheckTime = DateTime.MinValue;

        /// <summary>
        /// Null until CreateConfig runs, because the setter is protected.
        /// </summary>
        private DeviceConfig_Base _Config = null;
        /// <summary>
        /// Istanza per syncare con il device
        /// </summary>
        [XmlIgnore]
        public DeviceConfig_Base Config
        {
            get
            {
                return _Config;
            }
            protected set
            {
                _Config = value;
                DoPropertyChanged("Config");
            }
        }

        public void CreateConfig()
        {
            // The factory builds the sync instance from this device, and assigning it through the
            // setter notifies Config bindings.
            this.Config = FactoryConfig_Base.Create(this);
        }

        /// <summary>
        /// Base implementation does nothing; derived devices remove their own files here.
        /// </summary>
        virtual public void DeleteFiles()
        {

        }

        /// <summary>
        /// Get ordered list of backups
        /// </summary>
        IOrderedEnumerable<BackupItemInfo> IBackupHistory.ListBackups
        {
            get
            {
                // Before any successful refresh an empty, already ordered sequence is returned, so
                // callers never receive null.
                if (_backupHistory_dateTime == null)
                {
                    return Enumerable.Empty<BackupItemInfo>().OrderBy(x => x.ToString());
                }
                else
                {
                    // Sorted newest first on every read; the cached array itself keeps the order
                    // found on disk.
                    return _backupHistory_dateTime.OrderByDescending(x => x.DateTime.Ticks);
                }
            }
        }

        /// <summary>
        /// Enumerate backup files including the current config download filename
        /// </summary>
        private IEnumerable<BackupItemInfo> Get_ListOfBackups()
        {
            // Lazy iterator; each subfolder of BackupDir that holds this device's download file
            // yields one item, and nothing is yielded if the folder is missing.
            if (Directory.Exists(BackupDir))
            {
                var listOfFolders = Directory.GetDirectories(BackupDir);

                foreach (var item in listOfFolders)
                {
                    // For subfolder "cfg/backup/b1" and ConfigFilename "0000000042" this checks
                    // "cfg/backup/b1\0000000042_d.sml.sim4".
                    var fn = string.Format(@"{0}\{1}_d.sml.sim4", item, ConfigFilename);

                    if (File.Exists(fn))
                    {
                        BackupItemInfo bItem;

                        try
                        {
                            bItem = new BackupItemInfo(fn);
                        }
                        catch (Exception)
                        {
                            // A file that BackupItemInfo cannot read is skipped rather than ending
                            // the enumeration.
                            continue;
                        }

                        yield return bItem;
                    }
                }
            }
        }

        /// <summary>
        /// The base class treats every firmware version as LatestVersion.
        /// </summary>
        public virtual FwVersionStatus ValidateFwVerStatus()
        {
            return FwVersionStatus.LatestVersion;
        }

        #region SPECIFIC FUNCTIONS BY PRODUCT

        /// <summary>
        /// specific for a specify product
        /// </summary>
        public virtual bool CopyRunningConfigToBoot(bool doConnect = true)
        {
            // Base default reports success without doing anything; product classes override it
            // with the real copy.
            return true;
        }

        /// <summary>
        /// Don't call CopyRunningConfigToBoot if device is busy!
        /// </summary>
        public virtual bool BlockCopyRunningToBootIfBusy(bool doConnect = true)
        {
            // Base default never blocks, so CopyRunningConfigToBoot may proceed.
            return false;
        }

        /// <summary>
        /// Start Delayed Reboot
        /// </summary>
        public virtual bool SetDelayedReboot(int? delayInSeconds, bool doConnect = true)
        {
            // Base default reports success without scheduling anything; a null delay is passed
            // through to overrides.
            return true;
        }

        /// <summary>
        /// Stop Delayed Reboot
        /// </summary>
        public virtual bool StopDelayedReboot(bool doConnect = true)
        {
            // Base default reports success without contacting the device.
            return true;
        }

        #endregion
    }
}
