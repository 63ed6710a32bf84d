/*
 * Keeps one device found by a network scan as a configuration entry outside the project. Each
 * property setter raises a change notification through the base class, so bound views refresh. An
 * entry is built empty, from another configuration's identity fields, or as a full copy. Later
 * scan results are merged in with Copy, and every address the device answered on is collected with
 * AddIp.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Net;
using System.Windows;

using IXNEREN.Translates;
using IXNEREN.Devices;
using IXNEREN.Simuland4.Devices;

using IXNEREN.Simuland4.SnmpSharpNet;

using ShareIxneren;
using System.Windows.Threading;
using System.Net.NetworkInformation;
using IXNEREN.Share;
using System.ComponentModel.Design;
using System.Runtime;
using DeviceGenerator;

namespace IXNEREN.Projects
{
    public class Cfg_DeviceIxnerenFound : Cfg_DeviceIxneren
    {
        #region "Constructors"
        /// <summary>
        /// These defaults are the same placeholders Copy treats as not reported. HwModel.Zero and
        /// ProductIxneren.Unknown from an empty entry therefore never overwrite known values when
        /// it is merged as a source.
        /// </summary>
        public Cfg_DeviceIxnerenFound() : base()
        {
            this.IsInProject = false;
            this.InBoot = false;
            this.CPU_Id = HwModel.Zero;
            this.IxnerenProduct = ProductIxneren.Unknown;
        }

        /// <summary>
        /// Builds a found-device entry from identity fields only; it is always marked as outside
        /// the project and not in boot.
        /// </summary>
        public Cfg_DeviceIxnerenFound(Cfg_DeviceIxneren ancestor) : base()
        {
            // Only identity and connection fields come from the ancestor. FlashMemoryType,
            // UpgradeProtocol and the update flags are not read from it, and CPU_Id is reset to
            // the zero placeholder even if the ancestor knows it.
            this.Ip = ancestor.Ip;
            this.IpConn = ancestor.IpConn;
            this.Authentification = ancestor.Authentification;
            this.Description = ancestor.Description;
            this.FwVerDeviceString = ancestor.FwVerDeviceString;
            this.FwVerDevice = ancestor.FwVerDevice;
            this.Mac = ancestor.Mac;
            this.IxnerenProduct = ancestor.IxnerenProduct;
            this.IxnerenVersion = ancestor.IxnerenVersion;
            this.Product = ancestor.Product;
            this.Serial = ancestor.Serial;
            this.IsInProject = false;            
            this.InBoot = false;            
            this.CPU_Id = HwModel.Zero;
        }


        /// <summary>
        /// Shared fields are copied by the base copy constructor, then the found-device state is
        /// copied here. OfferFwForUpgrade, ErrorLog, IsValid and IsValidCpu are not copied by this
        /// constructor.
        /// </summary>
        public Cfg_DeviceIxnerenFound(Cfg_DeviceIxnerenFound srcCopy) : base(srcCopy)
        {
            this.CPU_Id = srcCopy.CPU_Id;
            this.InBoot = srcCopy.InBoot;
            this.IsUpdateRequired = srcCopy.IsUpdateRequired;
            this.IsInProject = srcCopy.IsInProject;
            this.IsPGMunsupported = srcCopy.IsPGMunsupported;
            this.IxnerenProduct = srcCopy.IxnerenProduct;
            this.FlashMemoryType = srcCopy.FlashMemoryType;
            this.UpgradeProtocol = srcCopy.UpgradeProtocol;
        }
        #endregion

        #region "Properties"
        private bool _inBoot;
        public bool InBoot
        {
            get { return this._inBoot; }
            set
            {
                this._inBoot = value;
                base.DoPropertyChanged("InBoot");
            }
        }

        private HwModel _cpu_Id;
        public HwModel CPU_Id
        {
            get { return this._cpu_Id; }
            set
            {
                this._cpu_Id = value;
                base.DoPropertyChanged("CPU_Id");
            }
        }

        private FlashMemoryTypes _flashMemoryType;
        public FlashMemoryTypes FlashMemoryType
        {
            get { return this._flashMemoryType; }
            set
            {
                this._flashMemoryType = value;
                base.DoPropertyChanged("FlashMemoryType");
            }
        }

        private bool _isValid;
        public bool IsValid
        {
            get { return this._isValid; }
            set
            {
                this._isValid = value;
                base.DoPropertyChanged("IsValid");
            }
        }

        /// <summary>
        /// The backing field is protected and the property virtual, so a derived class can replace
        /// how CPU validity is read or stored.
        /// </summary>
        protected bool isValidCpu;
        public virtual bool IsValidCpu
        {
            get { return this.isValidCpu; }
            set
            {
                this.isValidCpu = value;
                base.DoPropertyChanged("IsValidCpu");
            }
        }

        private bool _IsInProject;
        public bool IsInProject
        {
            get { return this._IsInProject; }
            set
            {
                this._IsInProject = value;
                base.DoPropertyChanged("IsInProject");
            }
        }
        
        private bool _IsUpdateRequired;
        public bool IsUpdateRequired
        {
            get { return this._IsUpdateRequired; }
            set
            {
                this._IsUpdateRequired = value;
                base.DoPropertyChanged("IsUpdateRequired");
            }
        }

        private bool _IsPGMunsupported;
        public bool IsPGMunsupported
        {
            get { return this._IsPGMunsupported; }
            set
            {
                this._IsPGMunsupported = value;
                base.DoPropertyChanged("IsPGMunsupported");
            }
        }

        public bool ShowErrorLog
        {
            get
            {
                // This has no backing field; it is recomputed from ErrorLog on each read, which is
                // why the ErrorLog setter also raises the ShowErrorLog notification.
                return String.IsNullOrEmpty(this.ErrorLog) ? false : true;
            }
        }

        public bool ShowDeviceInDevelopmentHighlight
        {
            get
            {
                // This checks the application's start arguments on every read and never raises a
                // change notification, so a binding only sees the value it read.
                return ApplicationArgs.Instance.IsArgSet("pUpgrade");
            }
        }

        /// <summary>
        /// This starts as a translated default text rather than empty, so ShowErrorLog is true for
        /// a new entry until the log is set to null or "". It is not written to the project XML.
        /// </summary>
        private string _errorLog = TM_Text.UpgradeFwIcoInfoError;
        [XmlIgnore]
        public string ErrorLog
        { 
            get { return this._errorLog; }
            set 
            {
                this._errorLog = value;
                base.DoPropertyChanged("ErrorLog");
                base.DoPropertyChanged("ShowErrorLog");
            }
        }

        /// <summary>
        /// This defaults to true and, unlike most setters here, notifies only when the value really
        /// changes. Copy always overwrites it with the source's value.
        /// </summary>
        private bool _offerFwForUpgrade = true;
        [XmlIgnore]
        public bool OfferFwForUpgrade
        {
            get
            {
                return _offerFwForUpgrade;
            }
            set
            {
                if (_offerFwForUpgrade != value)
                {
                    _offerFwForUpgrade = value;
                    base.DoPropertyChanged("OfferFwForUpgrade");
                }
            }
        }
        /// <summary>
        /// This is not serialized, so it lives only for the session. The copy constructor always
        /// copies it, while Copy takes it only when the source is not Unknown.
        /// </summary>
        private E_UpgradeProtocolTypes _upgradeProtocol;
        [XmlIgnore]
        public E_UpgradeProtocolTypes UpgradeProtocol
        {
            get
            {
                return _upgradeProtocol;
            }
            set
            {
                if (_upgradeProtocol != value)
                {
                    _upgradeProtocol = value;
                    base.DoPropertyChanged("UpgradeProtocol");
                }
            }
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Merges a newer discovery result into this entry: each field is taken only when the
        /// source holds a real value, so placeholders never overwrite known data.
        /// </summary>
        public void Copy(Cfg_DeviceIxnerenFound source)
        {
            if (source.Auth != null)
                this.Auth = source.Auth;
            if (source.CPU_Id != HwModel.Zero)
                this.CPU_Id = source.CPU_Id;
            // Each check compares against the placeholder a scan leaves for a missing value. For
            // example, a source with Serial "-" and IxnerenVersion 3 changes only the version and
            // keeps the stored serial.
            if (source.Description != "")
                this.Description = source.Description;
            if (source.Dev != null)
                this.Dev = source.Dev;
            if (source.FwVerDeviceString != "-")
                this.FwVerDeviceString = source.FwVerDeviceString;
            // InBoot only moves from false to true here; a source reporting false leaves an
            // existing true in place.
            if (source.InBoot == true)
                this.InBoot = source.InBoot;
            if (source.Ip.Equals(IPAddress.Parse("127.0.0.1")) == false)
                this.Ip = source.Ip;
            if (source.IpConn.Equals(IPAddress.Parse("127.0.0.1")) == false)
                this.IpConn = source.IpConn;
            // Like InBoot, this flag can only be switched on by a merge; a source reporting false
            // never clears it.
            if (source.IsDeviceInDevelopment != false)
                this.IsDeviceInDevelopment = source.IsDeviceInDevelopment;
            // An all-zero MAC counts as not reported.
            if (source.Mac.SequenceEqual(new byte[] {0, 0, 0, 0, 0, 0}) == false)
                this.Mac = source.Mac;
            if (source.IxnerenProduct != ProductIxneren.Unknown)
                this.IxnerenProduct = source.IxnerenProduct;
            if (source.IxnerenVersion != -1)
                this.IxnerenVersion = source.IxnerenVersion;
            if (source.Product != "Unknown")
                this.Product = source.Product;
            if (source.Serial != "-")
                this.Serial = source.Serial;
            // Protocol is always taken from the source; the comparison only skips an unchanged
            // value.
            if (source.Protocol != this.Protocol)
                this.Protocol = source.Protocol;
            if (source.FlashMemoryType != FlashMemoryTypes.Unknown)
                this.FlashMemoryType = source.FlashMemoryType;
            if (source.UpgradeProtocol != E_UpgradeProtocolTypes.Unknown)
                this.UpgradeProtocol = source.UpgradeProtocol;

            // These flags describe the latest scan, so they are copied even when false.
            this.IsInProject = source.IsInProject;
            this.IsUpdateRequired = source.IsUpdateRequired;
            this.OfferFwForUpgrade = source.OfferFwForUpgrade;
            this.IsPGMunsupported = source.IsPGMunsupported;
        }

        /// <summary>
        /// Adds the address only once; Object.Equals compares IPAddress by value.
        /// </summary>
        public void AddIp(IPAddress ipAddress)
        {
            // FirstOrDefault yields null only when no stored address matches, and that is the only
            // case that queues an add.
            var ip = this.Ips.FirstOrDefault(x => { return Object.Equals(ipAddress, x); });
            if (ip == null)
            {
                // The add runs on the UI dispatcher because Ips may be bound to the view; it is
                // skipped when there is no WPF application. The duplicate check runs before the
                // queued add, so two calls with the same address before the dispatcher runs can
                // both add it.
                Application.Current?.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // This runs later on the dispatcher thread, so Ips may not yet contain the
                        // address when AddIp returns.
                        this.Ips.Add(ipAddress);
                    }));
            }
        }
        #endregion
    }
}
