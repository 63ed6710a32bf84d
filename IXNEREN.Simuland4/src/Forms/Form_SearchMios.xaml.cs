/*
 * Scans the project's devices for attached Mios units and lets the user choose which ones to take.
 * Loading the window or clicking search starts a background thread, which starts one worker thread
 * per device. Each worker connects to its device and reads a count of entries. For each index it
 * builds a found record, and on the UI dispatcher it compares that record with the project's Mios
 * entries by serial, sets the in-project, move and update flags, and adds the record to the shared
 * list. When all workers end, the search thread preselects new or changed entries and re-enables
 * search; OK copies the grid selection into SelectedDevices and closes the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.Shared;
using DeviceGenerator;
using IXNEREN.Simuland4.Forms;
using IXNEREN.Projects;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Interaction logic for Form_SearchMios.xaml
    /// </summary>
    public partial class Form_SearchMios : ChromelessWindow
    {
        /// <summary>
        /// Stays an empty array unless OK is clicked, so a window closed any other way yields an
        /// empty result rather than null.
        /// </summary>
        Cfg_DeviceMiosFound[] _SelectedDevices = new Cfg_DeviceMiosFound[0];
        
        public Form_SearchMios()
        {
            InitializeComponent();
        }
        public Cfg_DeviceMiosFound[] SelectedDevices
        {
            get { return _SelectedDevices; }
        }
        /// <summary>
        /// Non-null while a search runs; it is cleared only on the UI thread after every worker has
        /// ended.
        /// </summary>
        Thread thSearch;
        private void ui_Ok_Click(object sender, RoutedEventArgs e)
        {
            x_VM.IsClosed = true;
            List<Cfg_DeviceMiosFound> list = new List<Cfg_DeviceMiosFound>();
            // OfType skips any selected grid item that is not a found record.
            foreach (Cfg_DeviceMiosFound device in x_DataGrid.SelectedItems.OfType<Cfg_DeviceMiosFound>())
            {
                list.Add(device);
            }
            _SelectedDevices = list.ToArray();
            this.Close();
        }
        /// <summary>
        /// The search starts as soon as the window loads, so the list fills without a click.
        /// </summary>
        private void ChromelessWindow_Loaded(object sender, RoutedEventArgs e)
        {
            this.ui_Search_Click(sender, e);
        }
        private void ui_Search_Click(object sender, RoutedEventArgs e)
        {
            // Returns while a search is running, so repeated clicks neither start a parallel scan
            // nor clear the list mid-search.
            if (thSearch != null) return;
            x_VM.IsEnabled_Search = false;
            x_VM.MyList.Clear();
            thSearch = new Thread(this.DoSearch);
            thSearch.Start();
        }
        private void DoSearch()
        {
            List<Thread> lth = new List<Thread>();
            foreach (Cfg_DeviceIxneren device in x_VM.ProjectDevices.OfType<Cfg_DeviceIxneren>())
            {
                if (x_VM.MiosSync != null)
                {
                    if (!device.Mioses.Contains(x_VM.MiosSync)) continue;
                    // With MiosSync set, the comparison set is narrowed to the device holding it;
                    // if several devices hold it, the last assignment wins.
                    x_VM.ProjectDevicesAll = new Cfg_Device[] { device };
                }
                Thread th = new Thread(this.DoDevice);
                th.Start(device);
                lth.Add(th);
            }
            // Polls the first thread every 100 ms and drops it once finished, so the loop exits
            // only after every worker has ended.
            while (lth.Count() > 0) 
            {
                if (lth[0].IsAlive)
                    Thread.Sleep(100);
                else
                    lth.RemoveAt(0);
            }
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
            new Action(
                delegate()
                {
                    thSearch = null;
                    SelectAll();
                    x_VM.IsEnabled_Search = true; 
                }));
        }
        private void SelectAll()
        {
            // Preselection happens only in multiple or extended selection modes; other modes leave
            // the grid selection as it is.
            if (x_VM.SelectionMode == GridSelectionMode.Multiple || x_VM.SelectionMode == GridSelectionMode.Extended)
            {
                x_DataGrid.SelectedItems.Clear();
                foreach (Cfg_DeviceMiosFound device in x_VM.MyList)
                {
                    // Selects entries that are new to the project or need an update or a move;
                    // unchanged project entries stay unselected.
                    if (!device.IsInProject || device.IsUpdateRequired || device.IsMoveRequired)
                        x_DataGrid.SelectedItems.Add(device);
                }
            }
        }
        List<Thread> dt = new List<Thread>();
        public void DoDevice(Object o)
        {
            Cfg_DeviceIxneren device = (Cfg_DeviceIxneren)o;
            try
            {
                // An offline device ends its worker here, before any connection is made.
                if (device.IsAlive == false)
                {
                    Thread.CurrentThread.Abort();
                    return;
                }
                BasicIxnerenConfig bmc = new BasicIxnerenConfig();
                device.Connect(true);

                DeviceIxneren deviceIxneren = device.Dev;
                PgmMiosScan miosScan = new PgmMiosScan(deviceIxneren.Con);
                int cont = 0;
                try
                {
                    // If reading the serial or the count throws, cont stays 0 and the loop reads
                    // nothing.
                    _ = deviceIxneren.Basic.Serial;
                    cont = miosScan.ReadCount();
                }
                catch
                {
                    cont = 0;
                }
                // Indexes start at 1 and stop before cont: a count of 4 reads indexes 1, 2 and 3.
                for (int i = 1; i < cont; i++)
                {
                    int idx = i;
                    Cfg_DeviceMiosFound mios = new Cfg_DeviceMiosFound(device);
                    mios.Ip = device.IpConn;
                    try
                    {
                        // A failure reading the serial or product drops this entry; failures in
                        // the inner try only leave version, firmware or description unset.
                        mios.Serial = miosScan.ReadIdDev(idx).ToString();
                        mios.MiosProduct = miosScan.ReadProduct(idx);
                        mios.Product = mios.MiosProduct.GetStringName();
                        mios.IsUpdateRequired = false;
                        try
                        {
                            mios.MiosVersion = miosScan.ReadVersion(idx);
                            mios.FwVerDeviceString = miosScan.ReadVerWithSub(mios.Serial);
                            mios.Description=miosScan.ReadDescription(idx);
                        }
                        catch
                        { }

                        Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                                new Action(
                                    delegate()
                                    {
                                        // The first project Mios entry whose serial text equals
                                        // the found serial is used.
                                        var found = x_VM.ProjectDevicesAll.OfType<Cfg_DeviceMios>().Where(w => w.Serial == mios.Serial).FirstOrDefault();
                                        mios.IsInProject = (found != null);
                                        // A move is flagged when the matched entry's connection IP
                                        // text differs from the IP of the device it was found on.
                                        mios.IsMoveRequired = (found != null && !found.ConnToDevice.IpConn.ToString().Equals(mios.Ip.ToString()));
                                        if (found != null)
                                        {
                                            // Descriptions are compared only when the project
                                            // entry's version is above 1; any version difference
                                            // flags an update.
                                            if (found.MiosVersion > 1 && mios.Description != found.Description)
                                                mios.IsUpdateRequired = true;
                                            if (mios.MiosVersion != found.MiosVersion)
                                                mios.IsUpdateRequired = true;
                                        }
                                        // With MiosSync set, only entries of the same product are
                                        // listed.
                                        if (x_VM.MiosSync!=null)
                                        {
                                            if (x_VM.MiosSync.MiosProduct.Equals(mios.MiosProduct))
                                                x_VM.MyList.Add(mios);
                                        }
                                        else
                                            x_VM.MyList.Add(mios);
                                    }));
                    }
                    catch
                    { }
                }
                // Reached only when the scan loop finishes; an exception from an earlier step goes
                // to the outer catch, which discards it, so one failing device leaves the other
                // workers' results intact.
                deviceIxneren.Disconnect();
            }
            catch (Exception)
            {
            }
        }

    }
}
