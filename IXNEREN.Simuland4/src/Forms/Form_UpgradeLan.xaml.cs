using DeviceGenerator;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Share.MessageBox;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using Syncfusion.Windows.Shared;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Shapes;
using MessageBoxButton = IXNEREN.Share.MessageBox.MessageBoxButton;
using MessageBoxResult = IXNEREN.Share.MessageBox.MessageBoxResult;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Interaction logic for Form_UpgradeLan.xaml
    /// </summary>
    public partial class Form_UpgradeLan : ChromelessWindow
    {
        #region Properties

        public Form_UpgradeLanVM x_VM = new Form_UpgradeLanVM();

        #endregion
        #region Constructors

        #region Default
        /// <summary>
        /// Default constructor
        /// </summary>
        public Form_UpgradeLan()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it changes the named grid and the bootloader
            // button.
            CheckParallelUpgrade();
            DataContext = x_VM;
            this.Closed += new EventHandler(Form_UpgradeLan_Closed);
            this.Loaded += new RoutedEventHandler(OnForm_UgradeLan_Loaded);
        }
        private void CheckParallelUpgrade()
        {
            // Only with the "pUpgrade" argument can several rows be selected and the bootloader
            // switch be used.
            if (ApplicationArgs.Instance.IsArgSet("pUpgrade"))
            {
                x_DataGrid.SelectionMode = Syncfusion.UI.Xaml.Grid.GridSelectionMode.Extended;
                btnBootloader.Visibility = Visibility.Visible;
            }

        }
        #endregion
        #endregion

        #region Functions

        //==============================================================================================
        private void AddIxnerenDevicesFromProject(Cfg_Project project)
        {
            // Project devices are added as not alive, with Ip set from IpConn, so they are listed
            // before any search finds them.
            foreach (Cfg_DeviceIxneren proj_dev in project.Devices2.OfType<Cfg_DeviceIxneren>())
            {
                Cfg_DeviceIxnerenFound dev = new Cfg_DeviceIxnerenFound(proj_dev);
                dev.IsInProject = true;
                (dev as Cfg_Device).IsAlive = false;
                dev.Ip = dev.IpConn;

                x_VM.Searching.FoudedDevices.Add(dev);
            }
        }

        //---------------------------------------------------------------------------------------------------
        /// <summary>
        /// Stop the searches and release the handlers when the window closes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_UpgradeLan_Closed(object sender, EventArgs e)
        {
            // To stop
            x_VM.AbortAllSearch();
            // The DataContext is cleared and the handlers removed after the searches stop, so
            // bindings no longer hold the view model.
            DataContext = null;
            this.Loaded -= new RoutedEventHandler(OnForm_UgradeLan_Loaded);
            this.Closed -= new EventHandler(Form_UpgradeLan_Closed);
        }
        //---------------------------------------------------------------------------------------------------
        /// <summary>
        /// Finish load, force first lan search.
        /// </summary>
        private void OnForm_UgradeLan_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs the same path as the refresh button so the first search starts once the window
            // is shown.
            RefreshButton_Click(this, new RoutedEventArgs()); // generate refresh
        }

        //===============================================================================================
        /// <summary>
        /// Browse button function
        /// Set the custom fw path.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            FwFolderBrowser folder_browser = new FwFolderBrowser();
            folder_browser.Title = "Firmware Folder Browser";
            // The path is changed only when the dialog returns true.
            if (folder_browser.ShowDialog(this, false).GetValueOrDefault())
            {
                x_VM.UserFwFolderPath = folder_browser.ResultPath;
            }
        }

        //===============================================================================================
        private void UpgradeButton_Click(object sender, RoutedEventArgs e)
        {
            // Set when any check fails; the loop then stops, and windows already started for
            // earlier devices keep running.
            bool wrong_fw = false;

            // Binding to inform when the last upgrade dialog finishs
            Binding binding_join = new Binding("JoinedProccess");
            // Each process window binds JoinedProccess to this view model so it can see the whole
            // set of running upgrades.
            binding_join.Source = x_VM; // observable collection

            // Abort Ip searching.
            x_VM.AbortAllSearch();

            // Counts layout slots for the non-modal windows; it is incremented when each window
            // loads, not in this loop.
            int win_pos = 0;
            // Go by selected list to search the correct data.
            foreach (Cfg_DeviceIxnerenFound dev_found in x_VM.SelectedProducts.OfType<Cfg_DeviceIxnerenFound>().ToArray())
            {
                Form_UpgradeLanProcess upgrade_process = null; // always new

                FwBase fw = x_VM.SelectedFirmware;
                // The same firmware file is checked again for every device, since the selection is
                // read inside the loop.
                if ((fw != null) && File.Exists(fw.File.FullName))
                {
                    FileInfo fi = new FileInfo(fw.File.FullName);

                    // load the file data to use in the upgrade process
                    System.Xml.XmlDocument fwRealType = new System.Xml.XmlDocument();
                    // Load throws on a file that is not valid XML; that case leaves fwRealType null
                    // so the check below handles it.
                    try
                    {
                        fwRealType.Load(fw.File.FullName);
                    }
                    catch (System.Xml.XmlException)
                    {
                        fwRealType = null;
                    }

                    if (fwRealType == null)
                    {
                        WPFMessageBox.Show(TM_Text.FwDecryptionFailiureText, TM_Text.FwDecryptionFailiureCaption, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }

                    if (dev_found is Cfg_DeviceMiosFound)
                    {
                        // Apply idSw version, because the real binary file has a little differnt name

                        string mios_name_to_compare = ProductMiosExtensions.GetStringName((dev_found as Cfg_DeviceMiosFound).MiosProduct);

                        // The file name must contain the firmware version text, the product name
                        // and, for application firmware, the application name; these are plain
                        // substring tests.
                        if (!fi.Name.Contains(fw.Version.ToString())) // vesion do not match
                        {
                            wrong_fw = true;
                            break; // give up on error
                        }

                        if (!fi.Name.Contains(mios_name_to_compare))
                        {
                            wrong_fw = true;
                            break; // give up on error
                        }

                        // if is from user folder and files are the same
                        if ((fw.FwParsedFrom == FwParsedFrom.Path)
                            && ((fi.FullName != System.IO.Path.Combine(
                                    x_VM.UserFwFolderPath,
                                    fi.Name))
                                | (!File.Exists(fi.FullName))
                               )
                            )
                        {
                            wrong_fw = true;
                            break; // give up on error
                        }

                        // Create and manage binding to an inform when on all proccess are finished
                        if ((fw != null) && File.Exists(fw.File.FullName))
                        {
                            upgrade_process = new Form_UpgradeLanProcess(dev_found,
                            x_VM.SelectedFirmware,
                            fwRealType,
                            this.Dispatcher);
                        }
                        else
                        {
                            wrong_fw = true;
                            break; // give up on error
                        }

                    }
                    else if (dev_found != null)
                    {
                        Cfg_DeviceIxnerenFound devFound = dev_found;
                        string ixneren_name_to_compare = devFound.IxnerenProduct.GetUpgradeNameFromValue<ProductIxneren>();

                        string ixneren_app = null;

                        if (fw is FwIxnerenApp)
                        {
                            ixneren_app = devFound.IxnerenProduct.GetApplicationNameFromValue<ProductIxneren>();
                        }

                        // IMPORTAAAAAAAAAAAAAAAAANT!!!!!!!!
                        // fi filename refers the firmware name, not the in chip model name
                        // the file has other naming convention
                        // ex: Z30909_86 -> CDL5IP_10S1_086

                        if (ixneren_app != null &&  !fi.Name.Contains(ixneren_app)) // vesion do not match
                        {
                            wrong_fw = true;
                            break; // give up on error
                        }

                        if (!fi.Name.Contains(fw.Version.ToString())) // vesion do not match
                        {
                            wrong_fw = true;
                            break; // give up on error
                        }

                        if (!fi.Name.Contains(ixneren_name_to_compare))
                        {
                            wrong_fw = true;
                            break; // give up on error
                        }

                        // if is from user folder and files are the same
                        if ((fw.FwParsedFrom == FwParsedFrom.Path)
                            && ((fi.FullName != System.IO.Path.Combine(
                                    x_VM.UserFwFolderPath,
                                    fi.Name))
                                | (!File.Exists(fi.FullName))
                               )
                            )
                        {
                            wrong_fw = true;
                            break; // give up on error
                        }

                        if ((fw != null) && File.Exists(fw.File.FullName))
                        {
                            upgrade_process = new Form_UpgradeLanProcess(devFound,
                            x_VM.SelectedFirmware,
                            fwRealType,
                            this.Dispatcher);

                        }
                        else
                        {
                            wrong_fw = true;
                            break; // give up on error
                        }
                    }
                }
                else
                {
                    wrong_fw = true;
                    break;
                }


                // Setting the owner keeps each progress window tied to this window.
                upgrade_process.Owner = this; // windows sarches for a parent, that is the chosen one
                // note: when each subwindow closes this one lose focus and propably hide under de hood

                BindingOperations.SetBinding(
                    upgrade_process,
                    Form_UpgradeLanProcess.JoinedProccessProperty, binding_join);

                x_VM.JoinedProccess.Add(upgrade_process); // add it

                // One device runs modal; several run non-modal, tiled across the screen once each
                // window's size is known on load.
                if (x_VM.SelectedProducts.Count == 1)
                {
                    upgrade_process.RunWorkerAsync(true);  // one window show it in modal mode, Run Process
                }
                else
                {
                    upgrade_process.Loaded += (sender_in, e_in) =>
                    {
                        Window w = (Window)sender_in;
                        int cols_count = GetColsCount(x_VM.SelectedProducts.Count, w.ActualWidth);
                        CalcPosition(w, win_pos++, cols_count);
                    };
                    upgrade_process.RunWorkerAsync(false); // all upgrade windows in show in non modal mode, Run Process
                }
            }

            // Throws after the message box, so the error also reaches the caller and is not just
            // shown.
            if (wrong_fw)
            {
                WPFMessageBox.Show(this,
                    TM_Text.UpgradeProcessCriticalFailContactSupport,
                    "SIMULand 4",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);

                throw new FwUpgradeCriticalErrException(
                    x_VM.SelectedFirmware,
                    x_VM.SelectedProduct,
                    x_VM.UserFwFolderPath);
            }
        }
        /// <summary>
        /// Set the position of the progress windows
        /// to show its content on the screen
        /// </summary>
        /// <param name="wnd"></param>
        /// <param name="idx"></param>
        /// <param name="colsNum"></param>
        private static void CalcPosition(Window wnd, int idx, int colsNum)
        {
            double width = wnd.ActualWidth, height = wnd.ActualHeight;

            // Fills rows left to right, e.g. with 3 columns, index 4 goes to column 1, row 1.
            wnd.Left = (idx % colsNum) * width;
            wnd.Top = (idx / colsNum) * height;
        }
        private static int GetColsCount(int count, double width)
        {
            double size = width;
            int i;
            // Counts how many windows of this width fit across the whole virtual screen, e.g. 500
            // wide on 1920 gives 4.
            for (i = 0; size < SystemParameters.VirtualScreenWidth; size += width)
            {
                i++;
            }
            // Capped at the number of devices so a few windows do not take more columns than
            // needed.
            if (i > count)
            {
                return count;
            }
            else
            {
                return i;
            }
        }
        //-----------------------------------------------------------------------------------------------
        private void RefreshButton_Click(object sender, RoutedEventArgs e)
        {
            // clear
            x_VM.FoudedDevices.Clear(); // clear before becauses Searching class doesn't sync FoundedDevices
            x_VM.Searching.FoudedDevices.Clear();

            // add
            AddIxnerenDevicesFromProject(App_Global.CurrentProject);

            // The old search is stopped and Mios search reset before the new search starts, so
            // results from both runs do not mix.
            x_VM.AbortAllSearch();
            x_VM.ResetMiosSearch();

            x_VM.Searching.StartAsync(35);

            // The auto refresh timer is restarted so it does not fire right after a manual
            // refresh.
            x_VM.RestartResfreshTimer(); // reset auto refres
        }

        //-------------------------------------------------------------------------------------
        private void BtnBootloader_Click(object sender, RoutedEventArgs e)
        {
            if (WPFMessageBox.Show(this, "Do you really want to switch all selected devices to bootloader?",
                TM_Text.Simuland, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // Each device is connected, switched to bootloader and disconnected in turn; an
                // exception stops the devices after it.
                foreach (Cfg_DeviceIxnerenFound dev in x_VM.SelectedProducts.OfType<Cfg_DeviceIxnerenFound>())
                {
                    // CALCULATE PRODUCT TO UPGRADE, DEVICE® or IXNEREN®
                    Dev_ConfigAny confDevice = Dev_ConfigAny.NewDeviceNonProject(dev);

                    // connect
                    (confDevice as Dev_ConfigIxneren).Connect(true);

                    // set bootloader
                    (((confDevice as Dev_ConfigIxneren).dev3 as Device).Configs.OfType<IpIxnerenConfig>()).First().DoBoot = true;

                    // disconnect 
                    (confDevice as Dev_ConfigIxneren).Disconnect();
                }
            }
        }

        private void x_DataGrid_SelectionChanged(object sender, Syncfusion.UI.Xaml.Grid.GridSelectionChangedEventArgs e)
        {
            // Pushes the firmware path text to the view model whenever the grid selection changes.
            UserFwPath_TextBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            // The view model takes each new selection as a new collection.
            x_VM.SelectedProducts = new System.Collections.ObjectModel.ObservableCollection<object>(x_DataGrid.SelectedItems);
        }
    }
    #endregion
}
