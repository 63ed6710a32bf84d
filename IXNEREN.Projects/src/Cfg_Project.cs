/*
 * Holds one project's configuration: its devices, topology model, options, logs and permissions,
 * and reads and writes them as XML files in the project directory. Create makes the directory and
 * writes the first files. Load takes a named mutex built from the device-file path, scans that
 * file for the Devices and TopologyGraphic sections, passes each to LoadDevices or
 * LoadTopologyGraphicModel, and then reads the options file. Save writes the same two sections,
 * using SaveDevices and SaveTopologyGraphicModel, and then writes the options. Every change to
 * Devices2 goes through one handler, which registers or unregisters devices with
 * FactoryThread_Device, keeps MIOS-to-device links and sets AnyChange.
 */
using System;
using System.Xml;
using IXNEREN.Simuland4.Devices;
using System.IO;
using System.ComponentModel;
using IXNEREN.Share;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Xml.Serialization;
using System.Text;
using IXNEREN.Translates;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using ShareIxneren.Interfaces;
using System.Threading;

namespace IXNEREN.Projects
{
    /// <summary>
    /// Property setters call DoPropertyChanged from Cfg_Base, and the constructor listens to
    /// PropertyChanged so that IsPingEnabled can be passed on to the devices.
    /// </summary>
    public class Cfg_Project : Cfg_Base
    {
        private Cfg_AuthIxneren _AuthDefault;
        /// <summary>
        /// Created by the Storage getter on first read, using ProjectDir as it is at that moment.
        /// </summary>
        private Storage_Base _Storage;
        private string _ProjectDir;
        /// <summary>
        /// Assigned by Load. It stays null while another holder owns the mutex or before Load runs,
        /// and Close returns early in that case.
        /// </summary>
        private Mutex mutex;
        /// <summary>
        /// While non-null, DevFilename and OptionsFilename switch to the ".sim4s" and ".sim4ps"
        /// names.
        /// </summary>
        private byte[] _HashPassword;
        /// <summary>
        /// Set to true on every Devices2 change. No code here sets it back to false.
        /// </summary>
        private bool _anyChange;
        /// <summary>
        /// Set by LoadDevices each time it skips a device that is in development. It is never
        /// cleared here.
        /// </summary>
        private bool _inDevelopmentDeviceWasRemoved;
        /// <summary>
        /// Its LogDir follows ProjectDir through the ProjectDir setter.
        /// </summary>
        private LogDb _Logs = new LogDb();
        private Cfg_ProjectOptions _Options = new Cfg_ProjectOptions();
        /// <summary>
        /// Copied to each device when it is added and again whenever this value changes.
        /// </summary>
        private bool _IsPingEnabled = true;
        private PermissionSettings _Permissions;

        /// <summary>
        /// The handlers are attached before any device is added, so devices loaded later are
        /// registered and get the ping setting.
        /// </summary>
        public Cfg_Project()
        {
            AuthDefault = Cfg_AuthIxneren.Default;
            Devices2 = new SynchronizedObservableCollection<Cfg_Device>();
            Devices2.CollectionChanged += Devices2_CollectionChanged;
            PropertyChanged += Cfg_Project_PropertyChanged;
        }

        /// <summary>
        /// Only "IsPingEnabled" is handled: the new value is written to every device currently in
        /// Devices2, and other property names are ignored.
        /// </summary>
        private void Cfg_Project_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsPingEnabled"))
            {
                bool ip = this.IsPingEnabled;
                foreach (Cfg_Device dev in this.Devices2)
                {
                    dev.IsPingEnabled = ip;
                }
            }
        }

        /// <summary>
        /// Базовый IxnerenAuth.
        /// </summary>
        public Cfg_AuthIxneren AuthDefault
        {
            get { return this._AuthDefault; }
            set { this._AuthDefault = value; DoPropertyChanged("AuthDefault"); }
        }

        public Cfg_ProjectOptions Options
        {
            get { return _Options; }
            set { _Options = value; DoPropertyChanged("Options"); }
        }

        public static DeviceIxneren CreateVirtualDevice(DeviceGenerator.ProductIxneren product, string ip)
        {
            DeviceIxneren dev = new DeviceIxneren(0, ip);
            // SkipSnmp is set before Connect so that this connection does not use SNMP.
            dev.Con.SkipSnmp = true;
            dev.Connect();
            // dev is replaced by the object GetDevice returns, so the Disconnect below acts on
            // that returned object.
            dev = (DeviceIxneren)dev.GetDevice();
            (Activator.CreateInstance(dev.Basic.GetType()) as BasicIxnerenConfig).CopyFrom(dev.Basic, false);
            dev.Disconnect();
            return dev;
        }

        /// <summary>
        /// Handles Add and Remove. For any other action (Reset, Replace, Move) no device is
        /// registered, unregistered or relinked, but AnyChange is still set.
        /// </summary>
        private void Devices2_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (Cfg_DeviceIxneren dm in e.NewItems.OfType<Cfg_DeviceIxneren>())
                {
                    Logs.Add(new Log_SystemDeviceAdded(dm.Product));
                    // The event arrives after the item is in the collection, so finding more than
                    // one equal element means this instance was already present. The addition is
                    // logged before this check, so the log entry comes first and then the
                    // exception is thrown.
                    if ((sender as ICollection<Cfg_Device>).Where(x => x.Equals(dm)).Count() > 1)
                    {
                        throw new InvalidOperationException("Pridavam podruhe stejnou instanci zarizeni");
                    }

                    dm.ConfigDir = this.ProjectDir;
                }

                foreach(Cfg_DeviceMios dmios in e.NewItems.OfType<Cfg_DeviceMios>())
                {
                    dmios.ConfigDir = this.ProjectDir;

                    // The Contains check keeps a MIOS from being listed twice in its device's
                    // Mioses when it is added again.
                    if(dmios.ConnToDevice != null && !dmios.ConnToDevice.Mioses.Contains(dmios))
                        dmios.ConnToDevice.Mioses.Add(dmios);
                }

                // Every added device, Ixneren and MIOS alike, gets the project ping setting and is
                // registered with FactoryThread_Device.
                bool ip = this.IsPingEnabled;
                foreach (Cfg_Device iDevice in e.NewItems.OfType<Cfg_Device>())
                {
                    iDevice.IsPingEnabled = ip;
                    FactoryThread_Device.Register(iDevice);
                }
            }

            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (Cfg_Device iDevice in e.OldItems.OfType<Cfg_Device>())
                {
                    FactoryThread_Device.Unregister(iDevice);
                }
                // Removing a MIOS also removes it from the Mioses list of the device it is
                // connected to.
                foreach (Cfg_DeviceMios dmios in e.OldItems.OfType<Cfg_DeviceMios>())
                {
                    if (dmios.ConnToDevice != null && dmios.ConnToDevice.Mioses.Contains(dmios))
                        dmios.ConnToDevice.Mioses.Remove(dmios);
                }
            }
            AnyChange = true;
        }
        
        protected string DevFilename
        {
            // For example, the device file is "list.dev.sim4" without a password hash and
            // "list.dev.sim4s" with one.
            get { return HashPassword != null ? "list.dev.sim4s" : "list.dev.sim4"; }
        }

        private string OptionsFilename
        {
            get { return HashPassword != null ? "options.sim4ps" : "options.sim4p"; }
        }

        /// <summary>
        /// Storage for loading and saving data.
        /// </summary>
        [XmlIgnoreAttribute]
        public Storage_Base Storage
        {
            // The storage is created once. Changing ProjectDir later does not replace a storage
            // that already exists.
            get
            {
                if (_Storage == null)
                {
                    _Storage = new Storage_Directory(this.ProjectDir);
                }
                return _Storage;
            }
            set { _Storage = value; DoPropertyChanged("Storage"); }
        }

        /// <summary>
        /// Gets list of project files
        /// </summary>
        /// <returns>File_Sim4 Array</returns>
        public File_Sim4[] GetProjectFiles()
        {
            List<File_Sim4> flist = new List<File_Sim4>();

            File_Sim4 root = new File_Sim4();
            root.DirProjectRoot = ProjectDir;
            root.CryptMode = E_CryptMode.None;
            root.SubDir = "";

            // add all files in the root

            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(ProjectDir);

            // Only files directly in ProjectDir are listed, not subdirectories. Each entry uses
            // AutoDetect for its crypt mode.
            foreach (System.IO.FileInfo fi in di.GetFiles())
            {
                File_Sim4 file = new File_Sim4();
                file.CryptMode = E_CryptMode.AutoDetect;
                file.DirProjectRoot = ProjectDir;
                file.SubDir = "";
                file.FileName = fi.Name;
                flist.Add(file);
            }

            return flist.ToArray();
        }

        /// <summary>
        /// Returns false only when deserialization gives a null list. Deserialization exceptions
        /// pass to the caller, and Load catches them.
        /// </summary>
        public bool LoadDevices(string xmlString)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Cfg_DeviceList));
            Cfg_DeviceList list = null;
            using (StringReader sr = new StringReader(xmlString))
            {
                XmlReaderSettings rSettings = new XmlReaderSettings();
                rSettings.IgnoreWhitespace = true;
                // CheckCharacters is off to match the writer in SaveDevices, so characters that
                // are invalid in XML and were written there can be read back.
                rSettings.CheckCharacters = false;
                using (XmlReader reader = XmlReader.Create(sr, rSettings))
                {
                    list = (Cfg_DeviceList)serializer.Deserialize(reader);
                }
            }

            // This runs before the null check. A null list makes VersionConvertor throw, the catch
            // swallows it, and the method then returns false.
            try
            {
                VersionConvertor(list);
            }
            catch (Exception) { }

            if (list == null)
            {
                return false;
            }

            foreach (Cfg_Device iDev in list.MyList)
            {
                // message about removed device
                if (iDev.IsDeviceInDevelopment && !ApplicationArgs.Instance.IsArgSet("pUpgrade"))
                {
                    this._inDevelopmentDeviceWasRemoved = true;
                    continue;
                }

                iDev.ConfigDir = this.ProjectDir;

                // The add goes through Devices2_CollectionChanged, which registers the device and
                // applies the ping setting.
                Devices2.Add(iDev);                

                // A device that has a config file but no download file gets a copy of the config
                // as its download file.
                if (!File.Exists(iDev.ConfigDownloadFilenameFull) && File.Exists(iDev.ConfigFilenameFull))
                {
                    File.Copy(iDev.ConfigFilenameFull, iDev.ConfigDownloadFilenameFull);
                }

                //restore labels
                iDev.Labels.ItemPropertyChanged -= iDev.label_IsUsedPropertyChanged;
                foreach (C_Label il in iDev.LabelsSaved)
                {                    
                    il.IsUsed = true;
                    iDev.Labels.Add(il);
                }
                iDev.Labels.ItemPropertyChanged += iDev.label_IsUsedPropertyChanged;
            }

            // This runs as a second pass after every device has been added, so a MIOS can find an
            // Ixneren device listed after it. A negative ConnToDeviceId means the MIOS has no
            // connection.
            foreach(Cfg_DeviceMios dmios in Devices2.OfType<Cfg_DeviceMios>())
            {
                if (dmios.ConnToDeviceId < 0)
                    continue;

                // SingleOrDefault throws if two Ixneren devices share the id; that exception
                // escapes LoadDevices.
                dmios.ConnToDevice = Devices2.OfType<Cfg_DeviceIxneren>().Where(w => w.Id.Equals(dmios.ConnToDeviceId)).SingleOrDefault();
                // There is no Contains check on this path: each linked MIOS is added to its
                // device's Mioses here.
                if (dmios.ConnToDevice != null)
                    dmios.ConnToDevice.Mioses.Add(dmios);
            }

            return true;
        }

        /// <summary>
        /// Replaces each device whose runtime type is exactly Cfg_DeviceIxneren with an instance of
        /// the type that Cfg_DeviceIxneren.GetDevice gives for its product.
        /// </summary>
        private void VersionConvertor(Cfg_DeviceList deviceList)
        {
            List<Cfg_Device> devices = new List<Cfg_Device>(deviceList.MyList);

            // Only instances of exactly Cfg_DeviceIxneren are matched; subclasses are kept as they
            // are.
            foreach (Cfg_DeviceIxneren oldDevice in devices.Where(x => x.GetType().Equals(typeof(Cfg_DeviceIxneren))).OfType<Cfg_DeviceIxneren>().ToArray())
            {
                // Only the runtime type of this instance is used, for the serializer below.
                Cfg_DeviceIxneren newDevice = Cfg_DeviceIxneren.GetDevice(oldDevice.IxnerenProduct);
                // The old device is written out and read back as the product's own device type.
                StringWriter sw = new StringWriter();
                new XmlSerializer(typeof(Cfg_DeviceIxneren)).Serialize(sw, oldDevice);
                // The root attribute keeps the element name that the base-type serializer wrote,
                // so the serializer for the derived type accepts the XML.
                newDevice = (Cfg_DeviceIxneren)new XmlSerializer(newDevice.GetType(), new XmlRootAttribute("Cfg_DeviceIxneren")).Deserialize(new StringReader(sw.ToString()));
                // Converted devices go to the end of the list. For example, [A (base type), B
                // (subclass)] becomes [B, A'].
                devices.Add(newDevice);
                devices.Remove(oldDevice);
            }

            deviceList.MyList = devices.ToArray();
        }

        /// <summary>
        /// Returns the device list as an XML fragment. On any error it returns "", and Save then
        /// writes an empty Devices element.
        /// </summary>
        protected string SaveDevices()
        {
            try
            {
                using (StringWriter sw = new StringWriter())
                {
                    XmlWriterSettings wSettings = new XmlWriterSettings();
                    wSettings.ConformanceLevel = ConformanceLevel.Auto;
                    // The declaration is left out because Save inserts this text raw inside its
                    // own Devices element.
                    wSettings.OmitXmlDeclaration = true;
                    wSettings.Indent = true;
                    wSettings.CheckCharacters = false;
                    using (XmlWriter writer = XmlWriter.Create(sw, wSettings))
                    {
                        XmlSerializer xmlS = new XmlSerializer(typeof(Cfg_DeviceList));
                        Cfg_DeviceList list = new Cfg_DeviceList();
                        list.MyList = this.Devices2.ToArray();
                        // The used labels are copied into LabelsSaved before serializing so that
                        // LoadDevices can restore them.
                        foreach(Cfg_Device iDev in list.MyList)
                        {
                            iDev.LabelsSaved.Clear();
                            foreach(C_Label il in iDev.Labels.Where(w => w.IsUsed))
                            {
                                iDev.LabelsSaved.Add(il);
                            }
                        }
                        xmlS.Serialize(writer, list);
                        return sw.ToString();
                    }
                }
            }
            catch (Exception) { return ""; }
        }

        /// <summary>
        /// Returns "" when there is no model or serialization fails, which leaves TopologyGraphic
        /// empty.
        /// </summary>
        protected string SaveTopologyGraphicModel()
        {
            if (TopologyGraphicModel == null)
            {
                return "";
            }

            try
            {
                return this.TopologyGraphicModel.SaveToXML();
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Needs TopologyGraphicModel to be set. Inside Load, any exception here is caught by the
        /// catch around each node.
        /// </summary>
        protected bool LoadTopologyGraphicModel(string xmlString)
        {
            return TopologyGraphicModel.LoadFromXML(xmlString);
        }

        public string ProjectDir
        {
            get { return _ProjectDir; }
            // Also moves the log directory. It does not change ConfigDir on devices already added,
            // or a Storage that has already been created.
            set { _ProjectDir = value; _Logs.LogDir = value; DoPropertyChanged("ProjectDir"); }
        }

        public string ProjName { get; set; }

        public SynchronizedObservableCollection<Cfg_Device> Devices2 { get; set; }

        public ISaveable TopologyGraphicModel { get; set; }

        /// <summary>
        /// Creates the directory if it is missing and writes the initial files only when no device
        /// file exists yet, so an existing project is not overwritten. The returned project has no
        /// mutex until Load runs.
        /// </summary>
        public static Cfg_Project Create(string projectName, string projectDir)
        {
            Cfg_Project Project = new Cfg_Project();
            Project.ProjName = projectName;
            Project.ProjectDir = projectDir;

            if (!Directory.Exists(projectDir))
            {
                Directory.CreateDirectory(projectDir);
            }

            // HashPassword is null on a new instance, so this checks for "list.dev.sim4".
            if (!File.Exists(string.Format("{0}/{1}", projectDir, Project.DevFilename)))
            {
                Project.Save();
            }

            return Project;
        }

        public bool Load()
        {
            if (!File.Exists(FileNamePrj))
            {
                throw new FileNotFoundException(IXNEREN.Translates.TM_Text.FileNotExists, FileNamePrj);
            }

            // For example, "C:\p/list.dev.sim4" becomes "C__p_list.dev.sim4", so the same file
            // always gives the same mutex name.
            string hash = this.FileNamePrj.Replace("\\", "_").Replace("/", "_").Replace(":", "_");
            bool isOpened;
            // Because the mutex is named, it is seen across processes. isOpened is false when a
            // mutex with this name already exists, meaning the project is already open.
            this.mutex = new Mutex(false, hash, out isOpened);

            if (!isOpened)
            {
                this.mutex = null;
                throw new ProjectAlreadyRunningException(TM_Text.AlreadyRunning);
            }

            bool devicesFailed = false;
            try
            {
                using (StreamReader sr = new StreamReader(FileNamePrj))
                {
                    XmlReaderSettings rSettings = new XmlReaderSettings();
                    rSettings.IgnoreWhitespace = true;
                    rSettings.CheckCharacters = false;
                    using (XmlReader reader = XmlReader.Create(sr, rSettings))
                    {
                        // Each read error is swallowed and scanning goes on with the next node, so
                        // one bad section does not stop the rest from loading; a failed device list
                        // makes Load return false.
                        while (reader.Read())
                        {
                            try
                            {
                                string nname = "";
                                // ReadInnerXml moves the reader past the element, so this loop
                                // looks at the new current node without another Read. The loop
                                // stops once reader.Name no longer changes.
                                while (!nname.Equals(reader.Name))
                                {
                                    nname = reader.Name;

                                    // Continuing re-tests the loop condition. Since nname now
                                    // equals reader.Name, the inner loop ends and the outer Read
                                    // moves on.
                                    if (!reader.IsStartElement())
                                    {
                                        continue;
                                    }

                                    switch (reader.Name)
                                    {
                                        // Either an exception or a false result marks the devices
                                        // as failed, and scanning continues with the next section.
                                        case "Devices":
                                            bool devicesLoaded = false;
                                            try
                                            {
                                                devicesLoaded = LoadDevices(reader.ReadInnerXml());
                                            }
                                            catch (Exception) { }
                                            if (!devicesLoaded)
                                            {
                                                devicesFailed = true;
                                            }
                                            break;

                                        case "TopologyGraphic":
                                            LoadTopologyGraphicModel(reader.ReadInnerXml());
                                            break;
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                }

                // The options file is optional. If it is missing, the current Options are kept. If
                // it fails to read, Load returns false even when the devices loaded, and the
                // devices already added stay in Devices2.
                if (File.Exists(FileNameOpt))
                {
                    using (StreamReader sr = new StreamReader(FileNameOpt))
                    {
                        XmlReaderSettings rSettings = new XmlReaderSettings();
                        rSettings.IgnoreWhitespace = true;
                        using (XmlReader reader = XmlReader.Create(sr, rSettings))
                        {
                            XmlSerializer xmlS = new XmlSerializer(typeof(Cfg_ProjectOptions));
                            Cfg_ProjectOptions options = (Cfg_ProjectOptions)xmlS.Deserialize(reader);
                            this.Options = options;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return !devicesFailed;
        }

        public string FileNamePrj
        {
            // Always joins with "/", whatever the platform separator is.
            get { return string.Format("{0}/{1}", ProjectDir, DevFilename); }
        }

        public string FileNameOpt
        {
            get { return string.Format("{0}/{1}", ProjectDir, OptionsFilename); }
        }

        /// <summary>
        /// Overwrites the device file and then the options file. It does not use the mutex, which
        /// is why Create can call it before Load.
        /// </summary>
        public void Save()
        {
            using (StreamWriter sw = new StreamWriter(FileNamePrj))
            {
                XmlWriterSettings wSettings = new XmlWriterSettings();
                wSettings.ConformanceLevel = ConformanceLevel.Auto;
                wSettings.Indent = true;
                using (XmlWriter writer = XmlWriter.Create(sw, wSettings))
                {
                    writer.WriteStartDocument();
                    // The element names written here are the ones that Load's switch looks for.
                    writer.WriteStartElement("SIMULand_4");

                    writer.WriteStartElement("Devices");
                    // WriteRaw inserts the fragment without escaping, so it must already be
                    // well-formed XML.
                    writer.WriteRaw(SaveDevices());
                    writer.WriteEndElement();

                    writer.WriteStartElement("TopologyGraphic");
                    writer.WriteRaw(SaveTopologyGraphicModel());
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
            }

            using (StreamWriter sw = new StreamWriter(FileNameOpt))
            {
                XmlWriterSettings wSettings = new XmlWriterSettings();
                wSettings.ConformanceLevel = ConformanceLevel.Auto;
                wSettings.Indent = true;
                using (XmlWriter writer = XmlWriter.Create(sw, wSettings))
                {
                    XmlSerializer xmlS = new XmlSerializer(typeof(Cfg_ProjectOptions));
                    Cfg_ProjectOptions options = this.Options;
                    xmlS.Serialize(writer, options);
                    return;
                }
            }
        }

        [XmlIgnoreAttribute]
        public LogDb Logs
        {
            get { return _Logs; }
        }

        /// <summary>
        /// Does nothing when Load never took the mutex. Otherwise it closes the mutex, unregisters
        /// every device and deinitialises the Ixneren devices. Devices2 keeps its contents.
        /// </summary>
        public void Close()
        {
            if (mutex == null)
            {
                return;
            }

            mutex.Close();

            FactoryThread_Device.UnregisterAll();

            foreach (Cfg_DeviceIxneren dev in Devices2.OfType<Cfg_DeviceIxneren>())
            {
                dev.DeinitNewConfig();
            }
        }

        /// <summary>
        /// Reports true when a hash is set. Otherwise it reports true only if ProjectDir exists and
        /// holds at least one file matching "*.sim4p".
        /// </summary>
        public bool IsPasswordProtected
        {
            get
            {
                if (HashPassword != null)
                    return true;

                if (!Directory.Exists(ProjectDir))
                    return false;

                if (Directory.GetFiles(ProjectDir, "*.sim4p").Count() < 1)
                    return false;

                return true;
            }
        }

        public byte[] HashPassword
        {
            get { return _HashPassword; }
            set { _HashPassword = value; DoPropertyChanged("HashPassword"); }
        }

        [XmlIgnoreAttribute]
        public bool AnyChange
        {
            get { return _anyChange; }
            set { _anyChange = value; }
        }
        
        public bool InDevelopmentDeviceWasRemoved
        {
            get { return _inDevelopmentDeviceWasRemoved; }
        }

        /// <summary>
        /// Not serialized. Each change is passed to every device through
        /// Cfg_Project_PropertyChanged.
        /// </summary>
        [XmlIgnoreAttribute]
        public bool IsPingEnabled
        {
            get { return _IsPingEnabled; }
            set { _IsPingEnabled = value; DoPropertyChanged("IsPingEnabled"); }
        }

        public PermissionSettings Permissions
        {
            // Created on first read if no settings were assigned.
            get
            {
                if (_Permissions == null)
                {
                    _Permissions = new PermissionSettings();
                }

                return _Permissions;
            }
            set
            {
                _Permissions = value;
                DoPropertyChanged("Permissions");
            }
        }

        /// <summary>
        /// Replaces the current settings with fresh ones and raises PropertyChanged.
        /// </summary>
        public void LoadPermissions()
        {
            Permissions = new PermissionSettings();
        }

        /// <summary>
        /// Always starts from fresh settings. A missing file or a parse error shows a warning on
        /// the main window, leaves the settings empty and returns without throwing. A null or empty
        /// path fails File.Exists and is reported as a missing file.
        /// </summary>
        public void LoadPermissions(string path, string username)
        {
            LoadPermissions();
            StringBuilder sb = new StringBuilder();

            try
            {
                if (!File.Exists(path))
                {
                    sb.AppendLine(IXNEREN.Translates.TM_Text.FileNotExists);
                    sb.AppendLine(path);
                    IXNEREN.Share.MessageBox.WPFMessageBox.Show(Application.Current.MainWindow, sb.ToString(), Translates.TM_Text.Simuland, IXNEREN.Share.MessageBox.MessageBoxButton.OK, MessageBoxImage.Warning, IXNEREN.Share.MessageBox.MessageBoxResult.OK);
                    return;
                }

                if (!string.IsNullOrEmpty(path))
                {
                    Permissions.Parse(path);
                    // The username is applied only after Parse succeeds.
                    Permissions.FilteredUsername = username;
                }
            }
            catch (Exception exc)
            {
                sb.Append(IXNEREN.Translates.TM_Text.ErrorDuringParsing + ": ");
                sb.AppendLine(path);
                // For an InvalidParseException the message also gives the line where parsing
                // failed.
                if (exc is InvalidParseException)
                {
                    sb.AppendLine(
                        string.Format("Line: {0};",
                        ((InvalidParseException)exc).LineNumber)
                    );
                }
                sb.AppendLine(exc.Message);
                IXNEREN.Share.MessageBox.WPFMessageBox.Show(Application.Current.MainWindow, sb.ToString(), Translates.TM_Text.Simuland, IXNEREN.Share.MessageBox.MessageBoxButton.OK, MessageBoxImage.Warning, IXNEREN.Share.MessageBox.MessageBoxResult.OK);
                return;
            }
        }
    }
}
