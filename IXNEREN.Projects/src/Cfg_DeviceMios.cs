/*
 * Configuration of a slave device reached through a connecting device, holding its product,
 * version, serial and firmware, plus a search-result type that exchanges packets over the root
 * device's connection. The configuration listens to its own change notifications. When a
 * connection arrives, or product and version become non-zero while a connection is set, it builds
 * NewConfig once; later connection changes only swap NewConfig.Connection. Firmware text is parsed
 * into FwVerDevice, whose change refreshes FwVerStatus, which compares the device firmware against
 * the latest main firmware in the firmware container. DefaultDevice and Convert create preset
 * instances.
 */
using DeviceGenerator;
using IXNEREN.Devices;
using IXNEREN.Devices.Resources;
using IXNEREN.Projects.Properties;
using IXNEREN.Share;
using IXNEREN.Translates;
using ShareIxneren;
using ShareIxneren.Devices;
using ShareIxneren.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Media;
using System.Xml.Serialization;

namespace IXNEREN.Projects
{
	[XmlInclude(typeof(Cfg_DeviceMiosModbus))]
	public class Cfg_DeviceMios : Cfg_Device, IDeviceSlave, IDeviceDescription
	{
		/// <summary>
		/// Serial starts as "0" through SerialId, which GenSerialNext later increments.
		/// </summary>
		public Cfg_DeviceMios() : base()
		{
			this.Product = "ZALTANOR";
			this.Description = "NONE";
			this.SerialId = 0;
			this.FwVerDeviceString = "0";
			this.isSlave = true;
			this.ProductType = ProductType.Mios;

			// The properties set above run before this subscription, so the firmware string "0" is
			// not parsed here and FwVerDevice stays null until the string changes.
			this.PropertyChanged += Cfg_DeviceMios_PropertyChanged;

			// Any settings change re-raises FwVerStatus, because that status depends on
			// CheckObsoleteFirmwares.
			Settings.Default.PropertyChanged += delegate
			{
				DoPropertyChanged("FwVerStatus");
			};
		}

		/// <summary>
		/// DefaultDevice and the version copy run while ConnToDevice is still null, so NewConfig is
		/// first built by the handler at the ConnToDevice assignment.
		/// </summary>
		public static Cfg_DeviceMios Convert(Cfg_DeviceMiosFound foundedMios)
		{

			var cfgItem = Cfg_DeviceMios.DefaultDevice(foundedMios.MiosProduct);
			cfgItem.MiosVersion = foundedMios.MiosVersion;
			cfgItem.MiosProduct = foundedMios.MiosProduct;
			cfgItem.ConnToDevice = foundedMios.RootDevice;
			cfgItem.Serial = foundedMios.Serial;
			return cfgItem;
		}

		/// <summary>
		/// Product or version changes build NewConfig only when both are non-zero and a connection
		/// is set. MiosVersion raises its name twice, and the repeat returns early inside
		/// InitNewConfig once the build has succeeded.
		/// </summary>
		protected virtual void Cfg_DeviceMios_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "MiosProduct":
				case "MiosVersion":
					{
						if (MiosProduct != 0 && MiosVersion != 0 && ConnToDevice != null)
						{
							this.InitNewConfig();
						}
						break;
					}
				case "FwVerDeviceString":
					// This assignment starts a chain: the FwVerDevice change then raises
					// FwVerStatus.
					this.FwVerDevice = new FwVersion(FwVerDeviceString);
					break;
				case "FwVerDevice":
					DoPropertyChanged("FwVerStatus");
					break;

				case "ConnToDevice":
					{
						// Before the first build, a connection change always tries to build
						// NewConfig, whatever the product and version. After it, only the
						// Connection is replaced, and assigning null keeps the previous
						// connection.
						if (newConfigInitialized)
						{
							if (ConnToDevice != null)
							{
								this.NewConfig.Connection = new IXNEREN.Simuland4.Devices.NewEthIxnerenConnection(this.ConnToDevice.IpConn, ConnToDevice.Authentification, ConnToDevice.ProtocolConn);
							}
						}
						else
						{
							InitNewConfig();
						}

						break;
					}
			}
		}

		protected static readonly string _oidBase = "1.3.6.1.4.1.38616";


		/// <summary>
		/// Created from product and version on first read and then cached; later changes to
		/// MiosProduct or MiosVersion do not rebuild it.
		/// </summary>
		public X_DeviceMios Model
		{
			get
			{
				if (_Model == null)
				{
					_Model = ModelDevice.GetModel(this.MiosProduct, this.MiosVersion);
				}
				return _Model;
			}
		}
		private X_DeviceMios _Model;

		/// <summary>
		/// Builds NewConfig and its slave status at most once. On any exception it returns false
		/// and leaves the flag clear, so the next triggering change tries again. If
		/// InitInputRegisters throws, NewConfig keeps the object already assigned.
		/// </summary>
		protected virtual bool InitNewConfig()
		{
			if (newConfigInitialized) { return true; }
			try
			{
				NewConfig = new MiosNewConfig(this);
				InitInputRegisters();
			}
			catch (Exception ex)
			{
				return false;
			}
			newConfigInitialized = true;
			return true;
		}

		protected bool newConfigInitialized = false;

		protected void InitInputRegisters()
		{
			// Needs NewConfig already built; the status receives the serial current at this
			// moment.
			NewConfig.Status.Add(new SlaveStatus(this.SerialNumber));
		}

		/// <summary>
		/// Not serialized; the change handler builds it when ConnToDevice is assigned.
		/// </summary>
		[XmlIgnore]
		public NewConfigurationSet NewConfig
		{
			get { return _newConfig; }
			set { _newConfig = value; }
		}
		private NewConfigurationSet _newConfig;

		#region MiosProduct notified property
		public ProductMios MiosProduct
		{
			get { return _miosProduct; }
			set
			{
				// Assigning the same value raises nothing, so the handler runs only on real
				// changes.
				if (this._miosProduct != value)
				{
					this._miosProduct = value;
					DoPropertyChanged("MiosProduct");
					OnAnyChangeEvent("MiosProduct");
				}
			}
		}
		private ProductMios _miosProduct;
		#endregion

		#region MiosVersion notified property
		public int MiosVersion
		{
			get { return _miosVersion; }
			set
			{
				if (this._miosVersion != value)
				{
					this._miosVersion = value;
					DoPropertyChanged("MiosVersion");
					// FwVerStatus is raised too because ValidateFwVerStatus treats versions 0 and
					// -1 as unusable.
					DoPropertyChanged("FwVerStatus");
					DoPropertyChanged("MiosVersion");

				}
			}
		}
		private int _miosVersion;
		#endregion

		/// <summary>
		/// MiosVersion is set to 1 and then to the product's last known version; if that version is
		/// 3, the firmware string becomes "3.0". GenSerialNext turns the constructor's serial "0"
		/// into "1". No connection is set here, so NewConfig is not built yet.
		/// </summary>
		public static Cfg_DeviceMios DefaultDevice(ProductMios m)
		{
			var d = new Cfg_DeviceMios();
			d.MiosProduct = m;
			d.Product = ProductMiosExtensions.GetStringName(m);
			d.MiosVersion = 1;
			d.Description = "";
			d.MiosVersion = DeviceConfigHelper.GetLastVersion(d.MiosProduct);
			d.FwVerDeviceString = $"{d.MiosVersion}.0";
			d.GenSerialNext();

			d.IsLoaded = false;
			return d;
		}

		#region Serial notified property

		public string Serial
		{
			get { return _Serial; }
			set
			{
				if (this._Serial != value)
				{
					this._Serial = value;
					DoPropertyChanged("Serial");
					OnAnyChangeEvent("Serial");
				}
			}
		}
		private string _Serial;
		#endregion

		#region ConnToDevice notified property

		[XmlIgnore]
		public Cfg_DeviceIxneren ConnToDevice
		{
			get { return _connToDevice; }
			set
			{
				// Equals suppresses events when the same or an equal device is assigned again. The
				// virtual state is invalidated after notifying because IsVirtualCondition reads
				// the connection.
				if (!Equals(this._connToDevice, value))
				{
					this._connToDevice = value;
					DoPropertyChanged("ConnToDevice");
					OnAnyChangeEvent("ConnToDevice");

					IsVirtualInvalidate();
				}
			}
		}
		private Cfg_DeviceIxneren _connToDevice;
		#endregion

		#region ConnToDeviceId notified property

		public int ConnToDeviceId
		{
			get
			{
				// Prefers the connected device's Id; without a connection it returns the stored
				// value, which is -1 until set. As a public read/write property without XmlIgnore
				// it is written by XmlSerializer, while ConnToDevice is not.
				return ConnToDevice?.Id ?? _ConnToDeviceId;
			}
			set { _ConnToDeviceId = value; }
		}

		private int _ConnToDeviceId = -1;
		#endregion

		#region SerialId notified property

		public int SerialId
		{
			get
			{
				// Parsed from Serial on each read. A null or non-numeric serial gives 0 because
				// TryParse leaves the result at 0 on failure, and "0042" gives 42.
				int result = 0;
				Int32.TryParse(Serial, NumberStyles.Integer, null, out result);
				return result;

			}
			set
			{
				// Stores decimal text, so 42 becomes "42" and passes through the Serial setter's
				// change check.
				Serial = value.ToString();
			}
		}
		#endregion

		#region FwVerDevice notified property
		/// <summary>
		/// Serialized under the element name Firmware; the change handler derives FwVerDevice from
		/// it.
		/// </summary>
		[XmlElement(ElementName = "Firmware")]
		public string FwVerDeviceString
		{
			get { return _fwVerDeviceString; }
			set
			{
				if (this._fwVerDeviceString != value)
				{
					this._fwVerDeviceString = value;
					DoPropertyChanged("FwVerDeviceString");
					OnAnyChangeEvent("FwVerDeviceString");
				}
			}
		}

		private string _fwVerDeviceString;

		[XmlIgnore]
		public FwVersion FwVerDevice
		{
			get { return _fwVerDevice; }
			set
			{
				if (this._fwVerDevice != value)
				{
					this._fwVerDevice = value;
					DoPropertyChanged("FwVerDevice");
				}
			}
		}

		protected FwVersion _fwVerDevice;

		/// <summary>
		/// Reports None whenever the obsolete-firmware check is switched off in settings.
		/// </summary>
		[XmlIgnore]
		public FwVersionStatus FwVerStatus
		{
			get
			{
				if (!Settings.Default.CheckObsoleteFirmwares) { return FwVersionStatus.None; }

				return this.ValidateFwVerStatus();
			}
		}
		#endregion

		/// <summary>
		/// Parses, increments and writes back: "17" becomes "18", and a non-numeric serial such as
		/// "ABC" reads as 0 and becomes "1".
		/// </summary>
		public void GenSerialNext()
		{
			this.SerialId++;
		}

		/// <summary>
		/// The current label settings choose the lines. The product line uses the Unknown text when
		/// Product is null, and the description line appears only when the description is
		/// non-empty.
		/// </summary>
		protected virtual FormattedText GetFormattedString()
		{
			StringBuilder sb = new StringBuilder();

			DeviceLabel labels = Settings.Default.DeviceLabel;

			if (labels.IsProductVisible)
			{
				sb.AppendLine($"{TM_Text.Product}: {(this as IDevice).Product ?? TM_Text.Unknown}");
			}

			if (labels.IsDescriptionVisible && Description != null && Description != "")
			{
				sb.AppendLine($"{TM_Text.Description}: {Description}");
			}

			return this.GetFormattedString(sb.ToString());
		}

		/// <summary>
		/// Rebuilt on every read, so it follows the current label settings.
		/// </summary>
		[XmlIgnore]
		public override FormattedText FormattedString { get { return GetFormattedString(); } }

		public IDeviceIxneren MasterDevice
		{
			get { return ConnToDevice; }
		}

		public string SerialNumber => Serial;

		/// <summary>
		/// Returns a fresh delegate on each read. The device counts as virtual when its connection
		/// uses a loopback address or its serial has at most four characters. A missing connection
		/// or serial throws inside the delegate and is caught, which also counts as virtual. With a
		/// non-loopback connection, serial "1234" is virtual and "12345" is not.
		/// </summary>
		protected override Func<bool> IsVirtualCondition => new Func<bool>(() =>
		{
			bool isWithLoopbackIp;
			try
			{
				if (ConnToDevice.HasLoopbackIpConn)
				{
					isWithLoopbackIp = true;
				}
				else
				{
					isWithLoopbackIp = false;
				}
			}
			catch (Exception ex)
			{
				isWithLoopbackIp = true;
			}

			bool isWithVirtualSerial;
			try
			{
				if (Serial.Length <= 4)
				{
					isWithVirtualSerial = true;
				}
				else
				{
					isWithVirtualSerial = false;
				}
			}
			catch (Exception ex)
			{
				isWithVirtualSerial = true;
			}

			return isWithLoopbackIp || isWithVirtualSerial;
		});

		/// <summary>
		/// Yields fixed key-value pairs chosen by MiosProduct, produced lazily during enumeration;
		/// a product with no case yields an empty sequence. Keys repeat with different values:
		/// MIOS05 gives key 0x2001 with values 1 to 6 and key 0x1001 with values 1 to 6, twelve
		/// pairs in all.
		/// </summary>
		public virtual IEnumerable<KeyValuePair<int, int>> Registers
		{
			get
			{
				switch (this.MiosProduct)
				{
					// lights, sauna
					case ProductMios.MIOS03:
					case ProductMios.MIOS04:
						{
							yield return new KeyValuePair<int, int>(0x4000, 100);
							yield return new KeyValuePair<int, int>(0x4004, 100);
							break;
						}
					//current sensor
					case ProductMios.MIOS05:
						{
							yield return new KeyValuePair<int, int>(0x2001, 1);
							yield return new KeyValuePair<int, int>(0x2001, 2);
							yield return new KeyValuePair<int, int>(0x2001, 3);
							yield return new KeyValuePair<int, int>(0x2001, 4);
							yield return new KeyValuePair<int, int>(0x2001, 5);
							yield return new KeyValuePair<int, int>(0x2001, 6);

							yield return new KeyValuePair<int, int>(0x1001, 1);
							yield return new KeyValuePair<int, int>(0x1001, 2);
							yield return new KeyValuePair<int, int>(0x1001, 3);
							yield return new KeyValuePair<int, int>(0x1001, 4);
							yield return new KeyValuePair<int, int>(0x1001, 5);
							yield return new KeyValuePair<int, int>(0x1001, 6);
							break;
						}
					//print station 6/2 
					case ProductMios.MIOS06:
						{
							yield return new KeyValuePair<int, int>(0x2001, 1);
							yield return new KeyValuePair<int, int>(0x2001, 2);
							yield return new KeyValuePair<int, int>(0x2001, 3);
							yield return new KeyValuePair<int, int>(0x2001, 4);
							yield return new KeyValuePair<int, int>(0x2001, 5);
							yield return new KeyValuePair<int, int>(0x2001, 6);
							yield return new KeyValuePair<int, int>(0x2001, 7);
							yield return new KeyValuePair<int, int>(0x2001, 8);
							yield return new KeyValuePair<int, int>(0x2001, 9);
							yield return new KeyValuePair<int, int>(0x2001, 10);
							yield return new KeyValuePair<int, int>(0x2001, 11);
							yield return new KeyValuePair<int, int>(0x2001, 12);
							yield return new KeyValuePair<int, int>(0x2001, 13);
							yield return new KeyValuePair<int, int>(0x2001, 14);
							yield return new KeyValuePair<int, int>(0x2001, 15);
							yield return new KeyValuePair<int, int>(0x2001, 16);

							yield return new KeyValuePair<int, int>(0x1001, 1);
							yield return new KeyValuePair<int, int>(0x1001, 2);
							yield return new KeyValuePair<int, int>(0x1001, 3);
							yield return new KeyValuePair<int, int>(0x1001, 4);
							yield return new KeyValuePair<int, int>(0x1001, 5);
							yield return new KeyValuePair<int, int>(0x1001, 6);
							yield return new KeyValuePair<int, int>(0x1001, 7);
							yield return new KeyValuePair<int, int>(0x1001, 8);
							break;
						}
					//door row, door col
					case ProductMios.MIOS07:
					case ProductMios.MIOS09:
						{
							yield return new KeyValuePair<int, int>(0x2001, 1);
							yield return new KeyValuePair<int, int>(0x2001, 2);
							yield return new KeyValuePair<int, int>(0x2001, 3);
							yield return new KeyValuePair<int, int>(0x2001, 4);
							yield return new KeyValuePair<int, int>(0x2001, 5);

							yield return new KeyValuePair<int, int>(0x1001, 1);
							yield return new KeyValuePair<int, int>(0x1001, 2);

							yield return new KeyValuePair<int, int>(0x1404, 100);
							yield return new KeyValuePair<int, int>(0x1405, 100);
							yield return new KeyValuePair<int, int>(0x1406, 100);
							yield return new KeyValuePair<int, int>(0x1407, 100);
							yield return new KeyValuePair<int, int>(0x1408, 100);
							yield return new KeyValuePair<int, int>(0x1409, 100);
							yield return new KeyValuePair<int, int>(0x140a, 100);
							yield return new KeyValuePair<int, int>(0x140b, 100);

							break;
						}
					case ProductMios.MIOS08:
					case ProductMios.MIOS10:
						{
							yield return new KeyValuePair<int, int>(0x1001, 1);
							yield return new KeyValuePair<int, int>(0x1001, 2);
							yield return new KeyValuePair<int, int>(0x1001, 3);
							yield return new KeyValuePair<int, int>(0x1001, 4);
							yield return new KeyValuePair<int, int>(0x1001, 5);

							yield return new KeyValuePair<int, int>(0x2404, 100);
							yield return new KeyValuePair<int, int>(0x2405, 100);
							yield return new KeyValuePair<int, int>(0x2406, 100);
							yield return new KeyValuePair<int, int>(0x2407, 100);
							yield return new KeyValuePair<int, int>(0x2408, 100);
							yield return new KeyValuePair<int, int>(0x2409, 100);
							yield return new KeyValuePair<int, int>(0x240a, 100);
							yield return new KeyValuePair<int, int>(0x240b, 100);

							break;
						}
					case ProductMios.MIOS13:
						{
							yield return new KeyValuePair<int, int>(0x3000, 100);
							yield return new KeyValuePair<int, int>(0x3001, 100);
							break;
						}
				}
			}
		}

		public override string UserDesc
		{
			get
			{
				// A description "Hall", product "P" and serial "17" give "Hall [P][17]".
				return $"{this.Description} [{this.Product}][{this.SerialNumber}]";
			}
		}

		/// <summary>
		/// Copies only product, description, version and firmware text. Serial keeps the
		/// constructor's "0" and ConnToDevice stays null, so NewConfig is not built for the clone.
		/// </summary>
		public Cfg_DeviceMios CloneMe()
		{
			Cfg_DeviceMios result = new Cfg_DeviceMios()
			{
				MiosProduct = this.MiosProduct,
				Product = this.Product,
				Description = this.Description,
				MiosVersion = this.MiosVersion,
				FwVerDeviceString = this.FwVerDeviceString,
				IsLoaded = false

			};
			return result;
		}

		/// <summary>
		/// Compares the device firmware with the latest main firmware known for the product; with
		/// none known the status stays None.
		/// </summary>
		public override FwVersionStatus ValidateFwVerStatus()
		{
			var resultCode = FwVersionStatus.None;

			// The product text is mapped back to the enum to find the firmware list and the
			// project; only the major comparison uses the project.
			var mios = ProductMiosExtensions.GetValueFromStringName<ProductMios>(Product);

			var project = mios.GetProjectFromProduct();

			var firstMainFound = FwContainer.Instance.GetFirmwaresForProduct(mios).FirstOrDefault(x => x.GetType() == typeof(FwMiosMain) && x.Version.IsLatestFound);
			if (firstMainFound != null)
			{
				// Something went wrong and current device firmware is not initialized or device level is invalid for establishing connection
				if (FwVerDevice == null || this.MiosVersion == 0 || this.MiosVersion == -1) { return FwVersionStatus.None; }

				int major = FwVersionPositionalComparer.Default.CompareMajorVersion(this.FwVerDevice, firstMainFound.Version, project);
				int micro = FwVersionPositionalComparer.Default.CompareBuildVersion(this.FwVerDevice, firstMainFound.Version);

				// A major result of -1, or an equal major with a negative build comparison, gives
				// MajorVersionAvailable. An equal major with a positive build comparison, or a
				// major result of 1, gives UnsupportedVersion. Both comparisons equal give
				// LatestVersion, and any other major result throws.
				switch (major)
				{
					case -1:
						resultCode = FwVersionStatus.MajorVersionAvailable;
						break;
					case 0:
						if (micro < 0)
						{
							resultCode = FwVersionStatus.MajorVersionAvailable;
						}
						else if (micro > 0)
						{
							resultCode = FwVersionStatus.UnsupportedVersion;
						}
						else resultCode = FwVersionStatus.LatestVersion;

						break;
					case 1:
						resultCode = FwVersionStatus.UnsupportedVersion;
						break;
					default:
						throw new InvalidOperationException();
				}
			}

			return resultCode;

		}
	}

	public class Cfg_DeviceMiosFound : Cfg_DeviceIxnerenFound
	{
		/// <summary>
		/// rootDevice must not be null, since the RootDevice setter reads its Dev.
		/// </summary>
		public Cfg_DeviceMiosFound(Cfg_DeviceIxneren rootDevice) : base(rootDevice)
		{
			RootDevice = rootDevice;
			MiosProduct = 0;
			IxnerenProduct = 0;
			MiosVersion = 0;
			MiosRootVersion = 0;
			IsValid = true;
		}

		/// <summary>
		/// Copy constructor; IsValid and the Ixneren product come from the base copy.
		/// </summary>
		public Cfg_DeviceMiosFound(Cfg_DeviceMiosFound ancestor) : base(ancestor)
		{
			this.MiosProduct = ancestor.MiosProduct;
			this.MiosVersion = ancestor.MiosVersion;
			this.MiosRootVersion = ancestor.MiosRootVersion;
			this.RootDevice = ancestor.RootDevice;
			this.FwVerDevice = ancestor.FwVerDevice;
		}

		/// <summary>
		/// Values run from 0 to 6 in declaration order and are sent as the third byte of a DoCmd
		/// frame.
		/// </summary>
		public enum UpgCmd { GET_STATE = 0, UPG_ENABLE, UPG_DISABLE, SET_BTL, GET_BTL, WRITE, READ };
		public enum UpgState { OFF = 0, IDLE };
		/// <summary>
		/// Builds a frame of two fixed bytes, the command, size cast to a byte (300 becomes 44) and
		/// the optional data. It then passes the list to ExchangePacket on Dev's connection, so Dev
		/// must be that Device type or the cast throws. The same list is read back afterwards with
		/// its first two bytes dropped, so the result is whatever the list holds after the
		/// exchange, minus those two.
		/// </summary>
		public byte[] DoCmd(UpgCmd cmd, int size, byte[] data)
		{
			List<byte> l = new List<byte>();
			l.Add(0x36);
			l.Add(0xF1);
			l.Add((byte)cmd);
			l.Add((byte)size);
			if (data != null)
			{
				l.AddRange(data);
			}
			((IXNEREN.Simuland4.Devices.Device)Dev).Con.ExchangePacket(l);
			l.RemoveAt(0);
			l.RemoveAt(0);

			return l.ToArray();
		}

		#region State
		public bool IsInUpgradeIdleMode()
		{
			// Index 2 of the result is the fourth byte of the exchanged list. IDLE is 1, so any
			// other value, including OFF, gives false, and a result shorter than three bytes
			// throws.
			return DoCmd(UpgCmd.GET_STATE, 1, null)[2] == (byte)UpgState.IDLE ? true : false;
		}
		#endregion

		#region Btl
		public byte GetBtlDeviceType()
		{
			// Reads the same position as the state query, here from a GET_BTL exchange.
			return DoCmd(UpgCmd.GET_BTL, 1, null)[2];
		}
		#endregion

		public string RootSerial
		{
			// Throws if RootDevice is null.
			get { return RootDevice.Serial; }
		}

		public ProductMios MiosProduct { get; set; }

		public int MiosVersion { get; set; }

		public int MiosRootVersion { get; set; }

		private Cfg_DeviceIxneren _rootDevice;
		public Cfg_DeviceIxneren RootDevice
		{
			get { return _rootDevice; }
			set
			{
				_rootDevice = value;
				Dev = value.Dev;
			}
		}

		#region IsValidCpu notified property
		public override bool IsValidCpu
		{
			get { return isValidCpu; }
			// Sets ErrorLog to the root-too-old text when false and clears it when true, notifying
			// on every set.
			set
			{
				this.isValidCpu = value;
				if (!value) { ErrorLog = TM_Text.MiosRootTooOld; }
				else { this.ErrorLog = null; }
				DoPropertyChanged("IsValidCpu");
			}
		}
		#endregion

		#region IsMoveRequired notified property
		public bool IsMoveRequired
		{
			get { return _IsMoveRequired; }
			set
			{
				this._IsMoveRequired = value;
				DoPropertyChanged("IsMoveRequired");
			}
		}
		private bool _IsMoveRequired;
		#endregion
	}
}
