namespace IXNEREN.Simuland4.Forms
{
    using IXNEREN.Controls;
    using IXNEREN.Projects;
    using IXNEREN.Projects.Device;
    using IXNEREN.Share;
    using IXNEREN.Simuland4.Devices;
    using IXNEREN.Simuland4.Properties;
    using IXNEREN.Translates;
    using ShareIxneren.Devices;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using DG = DeviceGenerator;
    using ProductIxneren = DeviceGenerator.ProductIxneren;
    using ProductMios = DeviceGenerator.ProductMios;

    /// <summary>
    /// View model of the add-device form. It builds new devices with project-unique serials, and it
    /// keeps a list of the project's Ixneren devices that a new Mios device can be attached to.
    /// </summary>
    public class VM_AddDevice : INotifyPropertyChanged
    {
        private ObservableCollection<VM_Row_RootDev> _RootDevs = [];

        private Cfg_Project _MyProject;

        private VM_Row_RootDev _SelectedRootDev;

        private ObservableCollection<Cfg_DeviceMios> _Mioses = [];

        private SynchronizedObservableCollection<Cfg_Device> _Devices2;

        private Cfg_Device _SelectedDevice2;

        private string _Message;

        private Enum _SelectedDevice;
        private string _selectedDeviceString;

        private string _Label_Add = TM_Text.Add;



        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="project"></param>
        public VM_AddDevice(Cfg_Project project)
        {
            // Subscribe before MyProject is assigned, because the MyProject change notification is
            // what hooks the project's collection and fills RootDevs.
            this.PropertyChanged += VM_AddDevice_PropertyChanged;

            this.Devices = Cfg_DeviceTree.GetAllDevicesTree();
            this.MyProject = project;
        }



        /// <summary>
        /// Unsubscribes project Collection Change event
        /// </summary>
        public void ClearProjectEvent()
        {
            // Call this when the form closes; otherwise the project's collection keeps a reference
            // to this view model and keeps adding rows to it.
            MyProject.Devices2.CollectionChanged -= Devices2_CollectionChanged;
        }



        /// <summary>
        /// Handler of property changed events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VM_AddDevice_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Assigning MyProject again adds a second CollectionChanged subscription and appends
            // to RootDevs without clearing it, so each device would appear twice.
            if (e.PropertyName.Equals("MyProject"))
            {
                MyProject.Devices2.CollectionChanged += Devices2_CollectionChanged;
                CreateRootDevs();
            }
            else if (e.PropertyName.Equals("SelectedRootDev"))
            {
                CreateMioses();
            }
            else
            {
                return;
            }
        }



        /// <summary>
        /// Create VM_Mioses collection according to selection
        /// </summary>
        private void CreateMioses()
        {
            // Clear first, so that any selection other than a Ixneren device leaves Mioses null
            // rather than showing the previous device's list.
            Mioses = null;

            if (SelectedRootDev == null)
            {
                return;
            }
            if (SelectedRootDev.Dev == null)
            {
                return;
            }
            if (SelectedRootDev.Dev is not Cfg_DeviceIxneren)
            {
                return;
            }
            // This shares the device's own collection, not a copy, so later changes to the
            // device's Mioses show in the view.
            Mioses = (SelectedRootDev.Dev as Cfg_DeviceIxneren).Mioses;
        }



        /// <summary>
        /// Create Root Oid devices list for current project
        /// </summary>
        private void CreateRootDevs()
        {
            // Only Ixneren devices can be root devices. Rows are appended, so this expects
            // RootDevs to start empty.
            foreach (var ixnerenDev in MyProject.Devices2.OfType<Cfg_DeviceIxneren>())
            {
                VM_Row_RootDev vmRow = new();
                vmRow.Dev = ixnerenDev;

                RootDevs.Add(vmRow);
            }
        }



        /// <summary>
        /// Handler for Collection Changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Devices2_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Removals and resets have no NewItems, and RootDevs is not pruned for them, so rows
            // for removed devices stay in the list.
            if (e.NewItems == null)
            {
                return;
            }

            // OfType already filters on the type, so the pattern check inside the loop always
            // matches.
            foreach (var ixnerenDev in e.NewItems.OfType<Cfg_DeviceIxneren>())
            {
                if (ixnerenDev is Cfg_DeviceIxneren mt)
                {
                    VM_Row_RootDev vmRow = new();
                    vmRow.Dev = ixnerenDev;

                    RootDevs.Add(vmRow);
                }
            }
        }

        /// <summary>
        /// Relative form owner
        /// </summary>
        private Window FormOwner { get; set; }



        /// <summary>
        /// Device project tree collection
        /// </summary>
        public Cfg_Project MyProject
        {
            get => _MyProject;
            set
            {
                _MyProject = value;
                DoPropertyChanged("MyProject");
            }
        }

        public ObservableCollection<VM_Row_RootDev> RootDevs
        {
            get => _RootDevs;
            set
            {
                _RootDevs = value;
                DoPropertyChanged("RootDevs");
            }
        }

        public VM_Row_RootDev SelectedRootDev
        {
            get => _SelectedRootDev;
            set
            {
                _SelectedRootDev = value;
                DoPropertyChanged("SelectedRootDev");
            }
        }

        public ObservableCollection<Cfg_DeviceMios> Mioses
        {
            get => _Mioses;
            set
            {
                _Mioses = value;
                DoPropertyChanged("Mioses");
            }
        }



        /// <summary>
        /// Device type tree collection
        /// </summary>
        public Cfg_DeviceTree Devices { get; set; }



        /// <summary>
        /// Selected devices from tree collection
        /// </summary>
        public SynchronizedObservableCollection<Cfg_Device> Devices2
        {
            get => _Devices2;
            set
            {
                _Devices2 = value;
                DoPropertyChanged("Devices2");
            }
        }



        public string Label_FormName { get => TM_Text.VM_AddDevice; }

        /// <summary>
        /// This setter raises no change notification, so the bound label will not update if the
        /// value changes after binding.
        /// </summary>
        public string Label_Add
        {
            get => _Label_Add;
            set
            {
                _Label_Add = value;
            }
        }

        public string Label_Close { get => TM_Text.Close; }



        public Cfg_Device SelectedDevice2
        {
            get => _SelectedDevice2;
            set
            {
                _SelectedDevice2 = value;
                DoPropertyChanged("SelectedDevice2");
            }
        }



        public string Message
        {
            get => _Message;
            set
            {
                _Message = value;
                DoPropertyChanged("Message");
            }
        }

        public Enum SelectedDevice
        {
            get => _SelectedDevice;
            set
            {
                _SelectedDevice = value;
                DoPropertyChanged("SelectedDevice");
                // Clear the result of the previous Add once the user picks another device type.
                Message = "";
            }
        }

        public string SelectedDeviceString
        {
            get => _selectedDeviceString;
            set
            {
                _selectedDeviceString = value;
                DoPropertyChanged("SelectedDeviceString");
            }
        }



        /// <summary>
        /// Adds new device to the project and creates its default configuration
        /// </summary>
        /// <returns></returns>
        public Cfg_Device Add()
        {
            // The concrete enum type chosen in the tree decides which device class gets built.
            if (SelectedDevice != null)
            {
                bool generateSerial = false;
                Cfg_Device add_device;

                var dev_type = SelectedDevice.GetType();
                if (dev_type.Equals(typeof(ProductIxneren)))
                {
                    add_device = Cfg_DeviceIxneren.DefaultDevice((ProductIxneren)SelectedDevice);

                    var mt = (Cfg_DeviceIxneren)add_device;
                    var dev = mt.Dev;

                    if (dev != null)
                    {
                        add_device.IsDeviceInDevelopment = dev.IsInDevelopment();
                    }
                    else
                    {
                        // With no generator data, the device is treated as still in development.
                        add_device.IsDeviceInDevelopment = true;
                    }

                    // Advance the serial until no Ixneren device already in the project has it.
                    // SingleOrDefault throws if the project already holds two devices with that
                    // serial.
                    while (MyProject.Devices2.OfType<Cfg_DeviceIxneren>().Where(w => w.Serial.Equals(mt.Serial)).SingleOrDefault() != null)
                    {
                        mt.GenSerialNext();
                    }

                    generateSerial = true;
                }
                else if (dev_type.Equals(typeof(ProductMios)))
                {
                    add_device = Cfg_DeviceMios.DefaultDevice((ProductMios)SelectedDevice);
                    var mt = (Cfg_DeviceMios)add_device;
                    try
                    {
                        // A Mios device must hang off a Ixneren root device. A missing selection,
                        // or a Dev that is not Ixneren, throws here and aborts the add.
                        mt.ConnToDevice = (Cfg_DeviceIxneren)SelectedRootDev.Dev;
                    }
                    catch
                    {
                        Message = "No rootOid device selected";
                        return null;
                    }

                    // Serials are unique only among Mios devices; Ixneren serials are checked
                    // separately.
                    while (MyProject.Devices2.OfType<Cfg_DeviceMios>().Where(w => w.Serial.Equals(mt.Serial)).SingleOrDefault() != null)
                    {
                        mt.GenSerialNext();
                    }

                    generateSerial = true;
                }
                else if (dev_type.Equals(typeof(ProductType)))
                {
                    // Plain IP devices get no serial search and no default configuration.
                    add_device = Cfg_DeviceIp.DefaultDevice((ProductType)SelectedDevice);
                }
                else
                {
                    Message = "Unknown device selected. Please contact the application developer.";
                    return null;
                }

                // The device is added to the project before its configuration is built. Adding it
                // also fires Devices2_CollectionChanged, which appends a RootDevs row for a
                // Ixneren device.
                MyProject.Devices2.Add(add_device);

                if (generateSerial == true)
                {
                    // A failed default configuration does not undo the add. The device stays in
                    // the project with IsLoaded set to false.
                    try
                    {
                        if (add_device is Cfg_DeviceIxneren)
                        {
                            Dev_ConfigIxneren.CreateDefault(add_device as Cfg_DeviceIxneren);
                            add_device.IsLoaded = true;
                        }
                        else
                        {
                            Dev_ConfigMios.CreateDefault(add_device as Cfg_DeviceMios);
                            add_device.IsLoaded = true;
                        }
                    }
                    catch (Exception)
                    {
                        add_device.IsLoaded = false;
                    }
                }

                // The success text comes from SelectedDeviceString, which the view must keep in
                // step with SelectedDevice.
                Message = string.Format(TM_Text.DeviceAdded_f1, SelectedDeviceString);

                return add_device;
            }
            else
            {
                Message = "No device selected";
                return null;
            }
        }



        #region Property changed

        /// <summary>
        /// Property changed handler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Property changed caller
        /// </summary>
        /// <param name="pn"></param>
        private void DoPropertyChanged(string pn)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(pn));
            }
        }

        #endregion
    }
}
