/*
 * Lists the MIOS devices reached through one ixneren device on a BackgroundWorker. StartSearch
 * runs DoSearch off the calling thread, stores the list in FoundedDevices and raises
 * SearchCompleted from RunWorkerCompleted. Abort sets a flag and detaches both handlers so that
 * SearchCompleted is no longer raised. DoSearch connects, reads a count from PgmMiosScan and reads
 * entries 1 to count-1; when the count is 1 and the root firmware is 3 or newer, it checks for a
 * single device waiting in upgrade mode.
 */
using IXNEREN.Simuland4.Devices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using DeviceGenerator;
using IXNEREN.Share;
using IXNEREN.Translates;

namespace IXNEREN.Projects
{
    public class SearchingMIOS
    {
        #region Constructor region

        private readonly Cfg_DeviceIxneren _ixnerenDevice;
        /// <summary>
        /// Checked only before connecting and before disconnecting, so a scan that is already
        /// running goes on to its end.
        /// </summary>
        private bool Cancelled = false;
        private BackgroundWorker bw;
        public SearchingMIOS(Cfg_DeviceIxneren ixnerenDevice)
        {
            _ixnerenDevice = ixnerenDevice;
        }

        #endregion

        #region Events

        public event RunWorkerCompletedEventHandler SearchCompleted;

        #endregion
 
        #region Methods region

        public void StartSearch()
        {
            bw = new BackgroundWorker();
            bw.DoWork += bw_DoWork;
            bw.RunWorkerCompleted += bw_RunWorkerCompleted;
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Must follow StartSearch, because bw is only created there.
        /// </summary>
        public void Abort()
        {
            Cancelled = true;
            bw.DoWork -= bw_DoWork;
            bw.RunWorkerCompleted -= bw_RunWorkerCompleted;
        }

        private void OnSearchCompleted(RunWorkerCompletedEventArgs e)
        {
            SearchCompleted?.Invoke(this, e);
        }

        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            C_ShareGlobal.SetThreadLanguage(Thread.CurrentThread);

            if (Thread.CurrentThread.Name == null)
            {
                Thread.CurrentThread.Name = "Mios Search BW";
            }
            Thread.CurrentThread.IsBackground = true;
            // An ArgumentNullException from DoSearch reaches RunWorkerCompleted as e.Error, and
            // FoundedDevices is then not assigned.
            FoundedDevices = DoSearch(_ixnerenDevice);
        }

        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OnSearchCompleted(e);
        }

        private IEnumerable<Cfg_DeviceMiosFound> DoSearch(Cfg_DeviceIxneren ixnerenDevice)
        {
            if (ixnerenDevice == null)
            {
                throw new ArgumentNullException("ixnerenDevice");
            }

            var cfg_deviceMiosFoundCollection = new List<Cfg_DeviceMiosFound>();

            try
            {
                // Returns the empty list when Cancelled is set or when Connect(true) returns true;
                // the scan continues only when it returns false.
                if (Cancelled || ixnerenDevice.Connect(true)) return cfg_deviceMiosFoundCollection;

                PgmMiosScan miosScan = new PgmMiosScan(ixnerenDevice.Dev.Con);
                int root_fw_version = 0;
                int count = miosScan.ReadCount();

                try 
	            {	        
		            // Entry 0 is read as the root version; if the read fails, it stays 0 and the
		            // upgrade-mode check below is skipped.
		            root_fw_version = miosScan.ReadVersion(0);
	            }
	            catch{}
              

                // Starts at 1 because index 0 is read as the root: a count of 4 reads entries 1, 2
                // and 3, and a count of 1 reads none.
                for (int i = 1; i < count; i++)
                {
                    try
                    {
                        var device = new Cfg_DeviceMiosFound(ixnerenDevice);
                        device.Ip = ixnerenDevice.Ip;

                        // Serial and product are required; if either read throws, the entry is
                        // skipped by the outer catch.
                        device.Serial           = miosScan.ReadIdDev(i).ToString();
                        device.Description      = "-";
                        device.Mac              = new byte[] { 0, 0, 0, 0, 0, 0 };
                        device.MiosProduct      = miosScan.ReadProduct(i);
                        device.Product          = device.MiosProduct.GetStringName();
                        device.IsUpdateRequired = false;

                        try
                        {
                            // These reads are optional: a failure keeps the entry with Description
                            // "-" and the remaining fields unset.
                            device.MiosVersion      = miosScan.ReadVersion(i);
                            device.FwVerDeviceString = miosScan.ReadVerWithSub(device.Serial);
                            device.Description      = miosScan.ReadDescription(i);
                            device.MiosRootVersion  = miosScan.ReadVersion(0);
                        }
                        catch{}

                        cfg_deviceMiosFoundCollection.Add(device);
                    }
                    catch (Exception)
                    {
                    }
                }

                // With no listed entries and root firmware 3 or newer, one device may be in
                // upgrade mode; it is added only if IsInUpgradeIdleMode returns true.
                if (root_fw_version >= 3 && count == 1)
                {
                    Cfg_DeviceMiosFound device 
                    
                        = new Cfg_DeviceMiosFound(ixnerenDevice)
                        {
                            Ip                  = ixnerenDevice.Ip,
                            MiosRootVersion     = root_fw_version,
                            InBoot              = true,
                            Description         = "-",
                            Mac                 = new byte[] { 0, 0, 0, 0, 0, 0 },
                            FwVerDeviceString   = "-",
                            Serial              = TM_Text.Unknown
                        };
              
                    try
                    {
                        if (device.IsInUpgradeIdleMode())
                        {
                            // The product comes from the bootloader device type, converted to an
                            // integer and mapped through GetProductFromMiosDevicesSelectedType.
                            device.MiosProduct = Convert.ToInt32(device.GetBtlDeviceType()).GetProductFromMiosDevicesSelectedType();
                            device.Product = device.MiosProduct.GetStringName();
                            cfg_deviceMiosFoundCollection.Add(device);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            try
            {
                // After Abort the connection is left as it is and the list gathered so far is
                // returned.
                if (Cancelled) return cfg_deviceMiosFoundCollection;
                ixnerenDevice.Disconnect();
            }
            catch { }
            return cfg_deviceMiosFoundCollection;
        }
        #endregion

        /// <summary>
        /// Set on the worker thread by bw_DoWork; read it after SearchCompleted.
        /// </summary>
        public IEnumerable<Cfg_DeviceMiosFound> FoundedDevices { get; private set; }
    }
}
