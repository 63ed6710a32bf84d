/*
 * Handles the device-list side of the main window. InitProject creates the device-list control and
 * hooks its events, commands and config-button clicks to the handlers below. Device actions follow
 * one pattern: the routed event's OriginalSource is type-tested to a concrete device, a modal
 * dialog owned by the main window is shown, and the device is updated only when the dialog reports
 * IsClosed true with a selection. A restart runs on a worker thread and marshals its messages and
 * flag reset back through the Dispatcher. Two console helpers dump the displayed config and status
 * property layouts of virtual switch devices across a range of firmware versions.
 */
using DeviceGenerator;
using IXNEREN.Controls;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Share.MessageBox;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using Serilog;
using ShareIxneren;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.Tools.Controls;
using MessageBoxButton = IXNEREN.Share.MessageBox.MessageBoxButton;
using MessageBoxResult = IXNEREN.Share.MessageBox.MessageBoxResult;

namespace IXNEREN.Simuland4.Forms
{
    public partial class Form_Main : RibbonWindow
    {
        /// <summary>
        /// Writes one block per run of consecutive TSource configs that share a runtime type and
        /// the same set of displayed property names. Port names in a run are joined by ", ", and
        /// the run's property names are written once after ": ". For ports A and B with one layout
        /// and C with another, the output is "A, B: p1, p2, " followed by a new line and "C: q1, ".
        /// Each run is flushed only when the next run starts, or by the trailing block after the
        /// loop.
        /// </summary>
        private void PrintConfigAndProperties<TSource>(DeviceIxneren dev)
        {
            List<BaseConfig> configs = ((Device)dev).Configs;

            // pis_previous stays null until the first config has been handled, which is how the
            // first port name is told apart from later ones.
            List<PropertyInfo> pis_previous = null;
            List<PropertyInfo> pis = new List<PropertyInfo>();
            object cfg_previous = null;

            foreach (TSource cfg in configs.OfType<TSource>())
            {
                // pis is reused for every config, so a copy is stored as pis_previous before the
                // next iteration clears it.
                pis.Clear();

                PropertyInfo[] pis_all = cfg.GetType().GetProperties();
                foreach (PropertyInfo pi in pis_all)
                {
                    // Properties marked ValueDoNotDisplayAttribute, including inherited ones, are
                    // left out, as are ReadFunc, WriteFunc and DependencyItems, so only
                    // displayable values decide whether two configs share a layout.
                    if (pi.GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), true).Length == 0)
                    {
                        if (pi.Name == "ReadFunc") continue;
                        if (pi.Name == "WriteFunc") continue;
                        if (pi.Name == "DependencyItems") continue;
                        pis.Add(pi);
                    }
                }

                if (pis_previous == null)
                {
                    //first print
                    Console.Write("{0}", ((dynamic)cfg).PortName);
                }
                else
                {
                    // isChanged starts as "same runtime type" and is set false when either name
                    // set holds a name the other lacks. When it stays true the port joins the
                    // current line; otherwise the previous run's names are printed and a new line
                    // starts.
                    bool isChanged = cfg.GetType().Equals(cfg_previous.GetType());
                    foreach (var pi in pis)
                    {
                        if (!pis_previous.Any(x => x.Name == pi.Name))
                        {
                            //in current but not in previous
                            isChanged = false;
                            break;
                        }
                    }
                    foreach (var pi in pis_previous)
                    {
                        if (!pis.Any(x => x.Name == pi.Name))
                        {
                            //in previous but not in current
                            isChanged = false;
                            break;
                        }
                    }
                    if (isChanged)
                    {
                        //only compare names
                        Console.Write(", {0}", ((dynamic)cfg).PortName);
                    }
                    else
                    {
                        Console.Write(": ");
                        // The names of the finished run come from pis_previous, not pis, because
                        // pis already describes the config that starts the new run.
                        foreach (PropertyInfo pi in pis_previous)
                        {
                            Console.Write("{0}, ", pi.Name);
                        }
                        Console.Write("\r\n{0}", ((dynamic)cfg).PortName);
                    }
                }
                //update previous
                pis_previous = new List<PropertyInfo>(pis);
                cfg_previous = cfg;
            }
            //last
            Console.Write(": ");
            // Closes the last run, which has no following config to trigger its property list.
            foreach (PropertyInfo pi in pis_previous)
            {
                Console.Write("{0}, ", pi.Name);
            }
            Console.WriteLine();
            Console.WriteLine();
        }

        /// <summary>
        /// Builds a virtual device for every listed product at each firmware version from 48
        /// through 64 (17 versions). It then prints the config and status layouts of those devices
        /// that are switches.
        /// </summary>
        private void PrintConfigAllFDevides()
        {
            var allProductFs = new ProductIxneren[]
            {
            ProductIxneren.F01_Std1, ProductIxneren.F29_Retail, ProductIxneren.F39_Disp6T1X, ProductIxneren.F41_BSC1TP, ProductIxneren.F43_SP1160, ProductIxneren.F44_REC8, ProductIxneren.F45_UHX2, ProductIxneren.F46_UTX2,
            ProductIxneren.F47_DXP4, ProductIxneren.F48_SPX2TP, ProductIxneren.F49_SLX8TP, ProductIxneren.F50_SLP1TP, ProductIxneren.F51_SLP2, ProductIxneren.F52_SLP4,
            ProductIxneren.F53_SLI8, ProductIxneren.F54_SHO4, ProductIxneren.F55_KBEM, ProductIxneren.F56_SPD1, ProductIxneren.F57_BSC1TPL, ProductIxneren.F58_BSC1TPR,
            ProductIxneren.F59_BSC2TP, ProductIxneren.F60_SLBXTP, ProductIxneren.F61_SLB2, ProductIxneren.F62_SLC2, ProductIxneren.F63_SLC4, ProductIxneren.F64_BSC2TPOSR,
            ProductIxneren.F65_BSC2TP, ProductIxneren.F67_SHO4_Reduced, ProductIxneren.F91_SLSC4, ProductIxneren.F92_LOPIC, ProductIxneren.F69_SP2X2, ProductIxneren.F70_SP2C4, ProductIxneren.F71_SP2I8, ProductIxneren.F72_SP2O4,
            ProductIxneren.F73_SSC1C, ProductIxneren.F74_SSC1TP, ProductIxneren.F76_SBXTP, ProductIxneren.F77_SSXTP, ProductIxneren.F78_SBC1TP, ProductIxneren.F82_SB2TP,
            ProductIxneren.F83_SSC2C, ProductIxneren.F84_SSC2TP, ProductIxneren.F91_SLSC4, ProductIxneren.F157_BSC1
            };

            List<DeviceIxneren> devices = new List<DeviceIxneren>();
            for (int fwverIxneren = 48; fwverIxneren <= 64; fwverIxneren++)
            {
                // The list is emptied per version, so each version's output covers only devices
                // created for that version.
                devices.Clear();

                //virtual devices
                foreach (ProductIxneren productF in allProductFs)
                {
                    // When a product cannot be built for a version, any exception from
                    // GetVirtualDevice is reported as "Invalid" and that product is skipped for
                    // this version only.
                    try
                    {
                        DeviceIxneren device = DeviceIxneren.GetVirtualDevice(productF, fwverIxneren);
                        devices.Add(device);
                    }
                    catch (Exception)
                    {
                        Console.WriteLine("{0}, ver: {1}", productF, fwverIxneren);
                        Console.WriteLine("Invalid");
                        Console.WriteLine();
                    }
                }

                //switch configs
                foreach (DeviceIxnerenSwitch dev in devices.OfType<DeviceIxnerenSwitch>())
                {
                    Console.WriteLine("{0}, ver: {1}", dev, fwverIxneren);
                    Console.WriteLine("Config:");
                    PrintConfigAndProperties<PortControlBaseConfig>(dev);
                    Console.WriteLine("Status:");
                    PrintConfigAndProperties<PortBasicStatus>(dev);
                }
            }
        }

        /// <summary>
        /// Shows the About dialog modally, owned by the main window so it stays on top of it.
        /// </summary>
        private void ui_About_Click(object sender, RoutedEventArgs e)
        {
            Window about = new Form_About();
            about.Owner = this;
            about.ShowDialog();
        }

        /// <summary>
        /// Creates the device-list control and subscribes its device events. ChangeDescription and
        /// OpenDeviceProperties both open the same properties dialog.
        /// </summary>
        void InitProject()
        {
            condev = new Con_DeviceList();
            condev.RestartDevice += condev_RestartDevice;
            condev.OpenDeviceProperties += OpenDeviceProperties;
            condev.ChangeFirmware += ChangeFirmwareProperties;
            condev.ChangeDescription += OpenDeviceProperties;
            condev.OpenDeviceSync += condev_OpenDeviceSync;
            condev.OpenConfig += OpenConfig;
            condev.BackupsHistory += condev_BackupsHistory;
            condev.VM.PropertyChanged += VM_PropertyChanged2;

            //CommandBindings
            condev.CommandBindings.Add(new CommandBinding(ApplicationCommands.Delete, click_Device_Remove, click_Devices_IsSelected));
            // Shift+Delete raises the same Delete command bound just above, passing true as its
            // parameter. Plain Delete reaches the handler with no parameter set by this binding.
            condev.InputBindings.Add(new InputBinding(ApplicationCommands.Delete, new KeyGesture(Key.Delete, ModifierKeys.Shift)) { CommandParameter = true });

            condev.VM.OpenConfigHandler += VM_OpenConfigHandler;

            _toolList.Load();

            // Registered at window level, so ButtonClick events routed up from any
            // Con_DeviceConfig reach ui_Btn_Click.
            this.AddHandler(Con_DeviceConfig.ButtonClick, new RoutedEventHandler(ui_Btn_Click));
        }

        /// <summary>
        /// Opening the configuration from the view model does nothing while no project is open,
        /// unlike OpenConfig, which calls open_configure without that check.
        /// </summary>
        void VM_OpenConfigHandler(object sender, EventArgs e)
        {
            if (!x_VM.IsProjectOpen)
                return;

            open_configure();
        }

        void condev_RestartDevice(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is Cfg_DeviceIxneren)
            {
                Cfg_DeviceIxneren device = (Cfg_DeviceIxneren)e.OriginalSource;

                // IsRestarting blocks a second restart of the same device until devRestart clears
                // the flag, so repeated clicks do not start parallel threads.
                if (device.IsRestarting == true)
                    return;
                else
                    device.IsRestarting = true;

                // The restart runs on a separate thread so the Connect call does not block the UI;
                // the device is passed as the thread's start argument.
                Thread thread = new Thread(devRestart);
                thread.Start(device);
            }
        }

        /// <summary>
        /// Runs on the worker thread. Only IP devices are restarted: DoRestart is set while
        /// connected, and then the device is disconnected. If the device is not an IP device or
        /// Connect returns false, nothing is shown. Any exception shows the error message instead.
        /// </summary>
        void devRestart(object obj)
        {
            Cfg_DeviceIxneren dm = (Cfg_DeviceIxneren)obj;
            try
            {
                if (dm.Dev is DeviceIxnerenIp)
                {
                    if (dm.Connect(true))
                    {
                        ((DeviceIxnerenIp)dm.Dev).Ip.DoRestart = true;
                        dm.Disconnect();
                        // BeginInvoke queues the message box on the UI thread without making the
                        // worker wait for the user to close it.
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            WPFMessageBox.Show(this, TM_Text.RestartDeviceOK, TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Information);
                        }));
                    }
                }
            }
            catch
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    WPFMessageBox.Show(this, TM_Text.RestartDeviceError, TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }

            // Invoke runs after both the success and failure paths, and it waits until the flag is
            // cleared on the UI thread before the worker ends.
            Dispatcher.Invoke(new Action(() =>
            {
                dm.IsRestarting = false;
            }));
        }

        /// <summary>
        /// Binds a virtual project device to a real device picked in a search dialog. Non-virtual
        /// devices are ignored. Mios devices and Ixneren devices each use their own search form. In
        /// both cases only the first selected device is applied.
        /// </summary>
        public static void condev_OpenDeviceSync(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is Cfg_Device)
            {
                Cfg_Device d = (Cfg_Device)e.OriginalSource;
                if (!d.IsVirtual)
                    return;

                if (d is Cfg_DeviceMios)
                {
                    Cfg_DeviceMios mios = (Cfg_DeviceMios)d;
                    Form_SearchMios fs = new Form_SearchMios();
                    fs.Owner = Application.Current.MainWindow;
                    fs.x_VM.SelectionMode = GridSelectionMode.Single;
                    fs.x_VM.ProjectDevices = App_Global.CurrentProject.Devices2.ToArray();
                    fs.x_VM.MiosSync = mios;
                    fs.ShowDialog();

                    if (fs.x_VM.IsClosed != true)
                        return;

                    // A selection already in the project shows a warning and leaves the virtual
                    // device unchanged.
                    foreach (Cfg_DeviceMiosFound device in fs.SelectedDevices)
                    {
                        if (device.IsInProject)
                        {
                            WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.DeviceAlreadyAdded, TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
                            return;
                        }

                        // Clearing IsVirtualOverride is done together with copying the found
                        // product, serial and firmware string, turning the project entry into that
                        // real device.
                        mios.IsVirtualOverride = false;
                        mios.Product = device.Product;
                        // A null description from the found device is stored as an empty string.
                        mios.Description = device.Description ?? "";

                        mios.Serial = device.Serial;
                        mios.FwVerDeviceString = device.FwVerDeviceString;

                        break;
                    }
                    return;
                }

                if (d is Cfg_DeviceIxneren)
                {
                    Cfg_DeviceIxneren dm = (Cfg_DeviceIxneren)d;

                    M_SearchLan SearchLan = new M_SearchLan();
                    SearchLan.ProjectDevices = App_Global.CurrentProject.Devices2;

                    VM_SearchLan m = new VM_SearchLan();
                    m.Register(SearchLan);

                    Form_SearchLan fs = new Form_SearchLan();
                    fs.DataContext = m;
                    fs.Owner = Application.Current.MainWindow;
                    fs.VM.SelectionMode = GridSelectionMode.Single;
                    fs.VM.DeviceSync = dm.IxnerenProduct;
                    fs.ShowDialog();

                    if (fs.VM.IsClosed != true)
                        return;

                    foreach (Cfg_DeviceIxnerenFound device in fs.VM.SelectedDevices)
                    {
                        if (device.IsInProject == true)
                        {
                            WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.DeviceAlreadyAdded, TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
                            return;
                        }

                        dm.IsVirtualOverride = false;
                        // IpConn is set to null when the found IP equals the device's stored Ip,
                        // so a separate connection address is kept only when it differs.
                        dm.IpConn = object.Equals(dm.Ip, device.Ip) ? null : device.Ip;
                        dm.Product = device.Product;

                        dm.Serial = device.Serial;
                        dm.FwVerDeviceString = device.FwVerDeviceString;
                        dm.Protocol = device.Protocol;
                        dm.IsDeviceInDevelopment = device.IsDeviceInDevelopment;

                        // When the firmware version is unchanged, the loaded configuration is
                        // kept. Otherwise the new version is stored and IsLoaded is cleared so the
                        // device is loaded again.
                        if (dm.IxnerenVersion == device.IxnerenVersion)
                        {
                            break; //done
                        }

                        dm.IxnerenVersion = device.IxnerenVersion;

                        dm.IsLoaded = false;     //mark for Load()

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Only config buttons whose ButEnum is MiosScan act here. The scan runs for the project
        /// devices equal to the button's device.
        /// </summary>
        void ui_Btn_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource == null) return;
            string t = e.OriginalSource.ToString();

            if (e.OriginalSource is C_ConfigButton)
            {
                C_ConfigButton cb = (C_ConfigButton)e.OriginalSource;
                if (cb.BtnVal.ButEnum == ValueButtonEnum.MiosScan)
                {
                    //get selected mios's
                    Cfg_Device[] dl = App_Global.CurrentProject.Devices2.Where(w => w.Equals((ShareIxneren.Interfaces.IDevice)cb.VM.Dev)).ToArray();
                    SearchMios(dl, false);
                }
            }
        }

        /// <summary>
        /// Opens the properties dialog for the event's device. For a Mios device, the description
        /// is first cut to at most 32 characters and remembered. If the dialog changes it,
        /// Dev_ConfigMios.SetDescription is tried, and a false result shows the
        /// DescriptionProjectOnly message.
        /// </summary>
        public static void OpenDeviceProperties(object sender, RoutedEventArgs e)
        {
            Cfg_DeviceMios mios = null;
            string dep = null;
            if (e.OriginalSource is Cfg_DeviceMios)
            {
                mios = (Cfg_DeviceMios)e.OriginalSource;
                if (mios.Description.Length > 32)
                    mios.Description = mios.Description.Substring(0, 32);
                dep = mios.Description;
            }

            Window fs = new Form_Properties(e.OriginalSource as ShareIxneren.Interfaces.IDevice);
            fs.Owner = Application.Current.MainWindow;
            fs.ShowDialog();

            //description cfg
            if (mios != null)
            {
                if ((!mios.Description.Equals(dep)) && !Dev_ConfigMios.SetDescription(mios))
                {
                    WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.DescriptionProjectOnly, "SIMULand", MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
                }
            }
        }

        /// <summary>
        /// Sends the firmware change to the Ixneren or Mios variant by the event source's type; any
        /// other source type is ignored.
        /// </summary>
        public static void ChangeFirmwareProperties(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is Cfg_DeviceIxneren)
                ChangeFirmwareIxneren((Cfg_DeviceIxneren)e.OriginalSource);
            else if (e.OriginalSource is Cfg_DeviceMios)
                ChangeFirmwareMios((Cfg_DeviceMios)e.OriginalSource);
        }

        /// <summary>
        /// Preselects the dialog entry whose version equals the device's current version. If no
        /// entry matches, SelectedDevice is null, and SingleOrDefault throws if more than one
        /// matches. Cancelling or leaving nothing selected keeps the device unchanged.
        /// </summary>
        private static void ChangeFirmwareIxneren(Cfg_DeviceIxneren d)
        {
            Form_FirmwareSelect fs = new Form_FirmwareSelect();

            fs.x_VM.CreateDevice(d);
            fs.x_VM.SelectedDevice = fs.x_VM.Devices.Where(w => w.IxnerenVersion.Equals(d.IxnerenVersion)).SingleOrDefault();

            fs.Owner = Application.Current.MainWindow;
            fs.ShowDialog();

            if (fs.x_VM.IsClosed != true)
                return;

            if (fs.x_VM.SelectedDevice == null)
                return;

            d.IxnerenVersion = fs.x_VM.SelectedDevice.IxnerenVersion;
            // The firmware string is built from IxnerenVersion alone; for example, a version
            // printing as 52 gives "52".
            d.FwVerDeviceString = string.Format("{0}", d.IxnerenVersion);
            // IsLoaded is false while CreateDefault rebuilds the default configuration for the new
            // version, and it is set true afterwards.
            d.IsLoaded = false; //mark for Load()

            Dev_ConfigIxneren.CreateDefault(d);
            d.IsLoaded = true; //mark for Load()
        }

        /// <summary>
        /// Same flow as ChangeFirmwareIxneren, except that the firmware string is copied from the
        /// selected entry rather than formatted from the version.
        /// </summary>
        private static void ChangeFirmwareMios(Cfg_DeviceMios d)
        {
            Form_FirmwareMiosSelect fs = new Form_FirmwareMiosSelect();

            fs.x_VM.CreateDevice(d);
            fs.x_VM.SelectedDevice = fs.x_VM.Devices.Where(w => w.MiosVersion.Equals(d.MiosVersion)).SingleOrDefault();

            fs.Owner = Application.Current.MainWindow;
            fs.ShowDialog();

            if (fs.x_VM.IsClosed != true)
                return;

            if (fs.x_VM.SelectedDevice == null)
                return;

            d.MiosVersion = fs.x_VM.SelectedDevice.MiosVersion;
            d.FwVerDeviceString = fs.x_VM.SelectedDevice.FwVerDeviceString;
            d.IsLoaded = false; //mark for load
            Dev_ConfigMios.CreateDefault(d);
            d.IsLoaded = true; //mark for load
        }

        public void OpenConfig(object sender, RoutedEventArgs e)
        {
            open_configure();
        }

        /// <summary>
        /// For Ixneren devices, writes every stored backup entry to the console and then opens the
        /// device configuration with true as the second argument.
        /// </summary>
        private void condev_BackupsHistory(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is Cfg_DeviceIxneren)
            {
                Cfg_DeviceIxneren d = (Cfg_DeviceIxneren)e.OriginalSource;

                foreach(var item in ((ShareIxneren.Interfaces.IBackupHistory)d).ListBackups)
                {
                    Console.WriteLine(item.ToString());
                }

                Device_OpenConfig(d, true);
            }
        }
    }
}
