/*
 * Holds a configured device's network identity (address, connection address and hardware address)
 * and renders it as a display label. Addresses are stored as IPAddress but serialized through
 * string attributes, and the connection address is written only when it differs from the main one.
 * Each address setter raises notices for every dependent property, and a handler on the object's
 * own change event refreshes the combined view string. A static factory builds the subclass for a
 * product type, and the shared label settings decide which lines the formatted label shows.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Media;
using System.Xml.Serialization;
using IXNEREN.Projects.Properties;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using ShareIxneren.Devices;
using ShareIxneren.Interfaces;

namespace IXNEREN.Projects
{
    /// <summary>
    /// Informace o ip zařízení.
    /// </summary>
    [XmlInclude(typeof(Cfg_DeviceIxneren))]
    [XmlInclude(typeof(Cfg_DeviceCameraIp))]
    [XmlInclude(typeof(Cfg_DeviceComputer))]
    [XmlInclude(typeof(Cfg_DeviceRecorder))]
    [XmlInclude(typeof(Cfg_DeviceRedwall))]
    [XmlInclude(typeof(Cfg_DeviceRouter))]
    [XmlInclude(typeof(Cfg_DeviceServer))]
    [XmlInclude(typeof(Cfg_DeviceSwitch))]
    public class Cfg_DeviceIp : Cfg_Device, IDeviceIP
    {
        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public Cfg_DeviceIp() : base()
        {
            Ip = IPAddress.Parse("127.0.0.1");
            Mac = new byte[6];
            IsSnmpSupported = false;
            // Settings.Default.DeviceLabel is one shared object, so changing any label option
            // re-raises FormattedString on every instance.
            Settings.Default.DeviceLabel.PropertyChanged += DeviceLabel_PropertyChanged;
            PropertyChanged += new PropertyChangedEventHandler(Cfg_DeviceIp_PropertyChanged);
        }

        #region Methods

        private void Cfg_DeviceIp_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // IpViewString is computed from both addresses, so a change to either one must refresh
            // it.
            if (e.PropertyName.Equals("Ip") ||
                e.PropertyName.Equals("IpConn"))
            {
                DoPropertyChanged("IpViewString");
            }
        }

        #endregion Methods
        #endregion Constructors

        #region Static Methods

        /// <summary>
        /// Cameras differ only by Model; any product not listed below gets a plain Cfg_DeviceIp.
        /// </summary>
        public static Cfg_DeviceIp DefaultDevice(ProductType product)
        {
            Cfg_DeviceIp device;

            switch (product)
            {
                case ProductType.CameraStatic:
                    device = new Cfg_DeviceCameraIp { Model = E_CamModel.Fixed };
                    break;
                case ProductType.CameraDome:
                    device = new Cfg_DeviceCameraIp { Model = E_CamModel.Ptz };
                    break;
                case ProductType.Server:
                    device = new Cfg_DeviceServer();
                    break;
                case ProductType.PC:
                    device = new Cfg_DeviceComputer();
                    break;
                case ProductType.Recorder:
                    device = new Cfg_DeviceRecorder();
                    break;
                case ProductType.Router:
                    device = new Cfg_DeviceRouter();
                    break;
                case ProductType.Switch:
                    device = new Cfg_DeviceSwitch();
                    break;
                default:
                    device = new Cfg_DeviceIp();
                    break;
            }

            device.ProductType = product;
            // Product and Description both get the translated enum text, while ProductBaseString
            // keeps the untranslated enum name.
            device.Product = Translate.GetEnumString(product);
            device.ProductBaseString = product.ToString();
            device.Description = Translate.GetEnumString(product);
            device.IsLoaded = true;

            return device;
        }

        #endregion Static Methods

        #region Properties

        #region IPAddress
        IPAddress _ip;
        /// <summary>
        /// IP adresa.
        /// </summary>
        [XmlIgnore]
        [StringName("Ip")]
        public virtual IPAddress Ip
        {
            get { return _ip; }
            set
            {
                // Static Equals handles null on either side and compares addresses by value, so
                // assigning an equal address raises nothing.
                if (!Equals(value, _ip))
                {
                    _ip = value;
                    IsVirtualInvalidate();
                    DoPropertyChanged("Ip");
                    // IpConn is announced too because its getter falls back to Ip when no
                    // connection address is set.
                    DoPropertyChanged("IpConn");
                    DoPropertyChanged("IpString");
                    DoPropertyChanged("UserDesc");
                    OnAnyChangeEvent("Ip");
                }
            }
        }
        [XmlAttribute("Ip")]
        public string IpString
        {
            get { return Ip.ToString(); }
            set { Ip = string.IsNullOrEmpty(value) ? IPAddress.Parse("127.0.0.1") : IPAddress.Parse(value); }
        }

        IPAddress _IpConn;
        /// <summary>
        /// IP adresa, with which the App connects to a device.
        /// </summary>
        [XmlIgnore]
        [StringName("ConnectionIp")]
        public virtual IPAddress IpConn
        {
            get
            {
                // Without an explicit connection address the device is reached at Ip, so this
                // getter is non-null whenever Ip is.
                if (_IpConn == null)
                {
                    return Ip;
                }
                return _IpConn;
            }
            set
            {
                if (!Equals(value, _IpConn))
                {
                    _IpConn = value;
                    IsVirtualInvalidate();
                    DoPropertyChanged("IpConn");
                    DoPropertyChanged("IpViewString");
                    OnAnyChangeEvent("IpConn");
                }
            }
        }

        public bool HasLoopbackIpConn
        {
            get { return IPAddress.IsLoopback(IpConn); }
        }

        protected override Func<bool> IsVirtualCondition
        {
            get
            {
                return () =>
                {
                    try
                    {
                        // Any exception raised during the check also counts the device as virtual.
                        if (IPAddress.Loopback.Equals(IpConn))
                        {
                            return true;
                        }
                        return false;
                    }
                    catch (Exception)
                    {
                        return true;
                    }
                };
            }
        }

        [XmlIgnore]
        public string IpViewString
        {
            get
            {
                if (IpConn.Equals(Ip))
                {
                    return IpString;
                }
                return $"{IpConn} -> {Ip}";
            }
        }

        [XmlAttribute("IpConn")]
        public string IpConnXML
        {
            get
            {
                // The getter returns null, so XmlSerializer leaves the attribute out, when Ip is
                // missing, no connection address was set, or it equals Ip. Only a distinct address
                // is written.
                if (Ip == null)
                {
                    return null;
                }

                if (_IpConn == null)
                {
                    return null;
                }

                if (Ip.Equals(_IpConn))
                {
                    return null;
                }

                return IpConn.ToString();
            }
            set
            {
                // A missing attribute leaves _IpConn null, so IpConn keeps following Ip. A
                // malformed value makes IPAddress.Parse throw.
                if (value == null)
                {
                    return;
                }

                IpConn = IPAddress.Parse(value);
                DoPropertyChanged("IpConnXML");
            }
        }
        #endregion

        #region MAC
        byte[] _mac;
        public byte[] Mac
        {
            get { return _mac; }
            set
            {
                // A null value or a null current array always counts as a change; otherwise the
                // arrays are compared byte by byte, not by reference.
                if (value == null ||
                    _mac == null ||
                    !value.SequenceEqual(_mac))
                {
                    _mac = value;
                    DoPropertyChanged("Mac");
                    OnAnyChangeEvent("Mac");
                }
            }
        }
        #endregion

        #region IsSnmpSupported
        bool _isSnmpSupported;
        [XmlIgnore]
        public bool IsSnmpSupported
        {
            get => _isSnmpSupported;
            set
            {
                // The notice is raised on every assignment, even when the value is unchanged.
                _isSnmpSupported = value;
                DoPropertyChanged("IsSnmpSupported");
            }
        }
        #endregion
        #endregion Properties

        #region Interface
        #region IDeviceIP
        IPAddress IDeviceIP.Ip { get => Ip; set => Ip = value; }
        IPAddress IDeviceIP.IpConn { get => IpConn; set => IpConn = value; }
        string IDeviceIP.IpString
        {
            get => IpString;
            set
            {
                // Unparseable strings are ignored instead of throwing. The field is set directly,
                // so IsVirtualInvalidate, the IpConn and UserDesc notices and OnAnyChangeEvent are
                // not triggered here.
                if (IPAddress.TryParse(value, out var ipAddress))
                {
                    _ip = ipAddress;
                    DoPropertyChanged("Ip");
                    DoPropertyChanged("IpString");
                }
            }
        }
        PhysicalAddress IDeviceIP.Mac
        {
            // Wraps the stored bytes in a PhysicalAddress, and the setter stores the bytes from
            // GetAddressBytes.
            get => new PhysicalAddress(Mac);
            set => Mac = value.GetAddressBytes();
        }
        #endregion IDeviceIP

        #region IFormattedLabel
        protected virtual FormattedText GetFormattedString()
        {
            StringBuilder str = new StringBuilder();
            // Each enabled visibility flag adds one line. A missing value prints the Unknown text,
            // while an empty description adds no line at all.
            DeviceLabel settings = Settings.Default.DeviceLabel;

            #region Product
            if (settings.IsProductVisible)
            {
                if (Product != null)
                {
                    str.AppendLine($"{TM_Text.Product}: {((IDevice) this).Product}");
                }
                else
                {
                    str.AppendLine($"{TM_Text.Product}: {TM_Text.Unknown}");
                }
            }
            #endregion
            #region IP
            if (settings.IsIPVisible)
            {
                // Because IpConn falls back to Ip, the arrow form appears only when a distinct
                // connection address was set.
                var connIPVisible = ((IDeviceIP) this).IpConn != null &&
                               !Equals(((IDeviceIP) this).Ip, ((IDeviceIP) this).IpConn);

                if (Ip != null)
                {
                    if (connIPVisible)
                    {
                        str.AppendLine("IP: " + ((IDeviceIP) this).IpConn + " -> " + ((IDeviceIP) this).Ip);
                    }
                    else
                    {
                        str.AppendLine("IP: " + ((IDeviceIP) this).Ip);
                    }
                }
                else
                {
                    str.AppendLine($"IP: {TM_Text.Unknown}");
                }
            }
            #endregion
            #region Mac
            if (settings.IsMACVisible)
            {
                if (Mac != null &&
                    !Mac.Equals(MacAddr.Parse("00:00:00:00:00:00")))
                {
                    str.AppendLine($"MAC: {((IDeviceIP) this).Mac}");
                }
                else
                {
                    str.AppendLine($"MAC: {TM_Text.Unknown}");
                }
            }
            #endregion
            #region Description
            if (settings.IsDescriptionVisible)
            {
                if (Description != null && Description != "")
                {
                    str.AppendLine(TM_Text.Description + ": " + Description);
                }
            }
            #endregion

            // The assembled multi-line text goes to the string overload, which produces the
            // FormattedText.
            return GetFormattedString(str.ToString());
        }

        private void DeviceLabel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Label options are read only when the text is built, so a settings change just needs
            // a notice for the computed FormattedString.
            DoPropertyChanged("FormattedString");
        }
        #endregion IFormattedLabel
        #endregion Interface

        #region Other
        /// <summary>
        /// The text is rebuilt from the current values and settings on every read rather than
        /// cached.
        /// </summary>
        [XmlIgnore]
        public override FormattedText FormattedString => GetFormattedString();
        #endregion Other
    }
}
