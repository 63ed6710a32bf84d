/*
 * Builds device configurators for a device from a chosen snapshot, which is a timed backup, the
 * downloaded configuration or the project configuration. There are two views: one built through
 * CreateDc and one through CreateDcDownload. Each builder records the selection object so that
 * FillBackup and FillRoot can show the backup lists and which entries are selected and in use. A
 * forced version set in a constructor replaces the device's own version when the virtual device is
 * made.
 */
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using System.Linq;
using ShareIxneren.Interfaces;

namespace IXNEREN.Projects
{
    public class Dev_BackupConfigIxneren : Dev_ConfigIxneren, IBackupHistory
    {
        /// <summary>
        /// Holds whatever was last passed to CreateDc: a BackupItemInfo, a DateTime or one of the
        /// two backup label strings.
        /// </summary>
        private object Dc_DateTime { get; set; }
        private object DcDownload_DateTime { get; set; }
        /// <summary>
        /// -1 means no forced version; any other value replaces the device version in _createDc.
        /// </summary>
        int _forceVersion = -1;
        public Dev_BackupConfigIxneren(Cfg_DeviceIxneren d) : base(d)
        {
        }
        public Dev_BackupConfigIxneren(Cfg_DeviceIxneren d, bool isFile, bool isNonProject) : base(d, isFile, isNonProject)
        {
        }
        public Dev_BackupConfigIxneren(Cfg_DeviceIxneren d, int force_version)
        {
            // Sets the forced version before running the shared setup, so the value is in place
            // for anything that setup builds.
            _forceVersion = force_version;
            Dev_ConfigIxneren_ctor(d, false, false);
        }
        public Dev_BackupConfigIxneren(Cfg_DeviceIxneren d, bool isFile, bool isNonProject, int force_version)
        {
            _forceVersion = force_version;
            Dev_ConfigIxneren_ctor(d, isFile, isNonProject);
        }

        void _createDc(object date_or_string, out DeviceConfigurator dc)
        {
            if (_forceVersion != -1)
            {
                dc = new DeviceConfigurator(DeviceIxneren.GetVirtualDevice(dm.IxnerenProduct, _forceVersion));
            }
            else
            {
                dc = new DeviceConfigurator(DeviceIxneren.GetVirtualDevice(dm.IxnerenProduct, dm.IxnerenVersion));
            }
            
            
            // The source is chosen by runtime type. A BackupItemInfo or DateTime selects the
            // backup file for that time. A string must equal one of the two labels FillBackup adds
            // and selects the downloaded or project file. Anything else throws
            // NotImplementedException.
            if(date_or_string is BackupItemInfo)
            {
                dc.CopyFromCache(DeviceConfigurator.LoadFromFile(Get_ConfigDownloadBackupFilenameFull(dm, (date_or_string as BackupItemInfo).DateTime)));
            }
            else if(date_or_string is System.DateTime)
            {
                dc.CopyFromCache(DeviceConfigurator.LoadFromFile(Get_ConfigDownloadBackupFilenameFull(dm, (System.DateTime)date_or_string)));
            }
            else if(date_or_string is string)
            {
                if(TM_Text.Backup_DownloadedConfiguration.Equals(date_or_string))
                {
                    dc.CopyFromCache(DeviceConfigurator.LoadFromFile(dm.ConfigDownloadFilenameFull));
                }
                else if(TM_Text.Backup_ProjectConfiguration.Equals(date_or_string))
                {
                    dc.CopyFromCache(DeviceConfigurator.LoadFromFile(dm.ConfigFilenameFull));
                }
                else
                {
                    throw new System.NotImplementedException("File: " + new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileLineNumber().ToString());
                }
            }
            else
            {
                throw new System.NotImplementedException("File: " + new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileLineNumber().ToString());
            }

            dc.SaveCacheDefault();
        }

        public void CreateDc(object date_or_string)
        {
            _createDc(date_or_string, out er);
            this.Dc_DateTime = date_or_string;
        }
        public void CreateDcDownload(object date_or_string)
        {
            _createDc(date_or_string, out DcDownload);
            this.DcDownload_DateTime = date_or_string;
        }

        public override void CreateDc(Cfg_DeviceIxneren d)
        {
            // Both views start from the first entry of ListBackups; with no backups, First throws
            // InvalidOperationException.
            CreateDc(((IBackupHistory)this).ListBackups.First());
            CreateDcDownload(((IBackupHistory)this).ListBackups.First());
        }

        internal override void FillBackup(VM_DeviceConfig vm)
        {
            base.FillBackup(vm);
            if (dm!=null)
            {
                var d = dm;

                vm.BaseBackupsList.Clear();
                vm.DisplayedBackupsList.Clear();
                foreach (var f in ((IBackupHistory)d).ListBackups)
                {
                    // A failure adding one entry is ignored, so the remaining entries are still
                    // listed.
                    try
                    {
                        vm.BaseBackupsList.Add(f);
                        vm.DisplayedBackupsList.Add(f);
                    }
                    catch(System.Exception)
                    {
                    }
                }
                // The two label strings are offered only for a loaded device; _createDc maps them
                // back to the downloaded and project files.
                if (d.IsLoaded)
                {
                    vm.BaseBackupsList.Add(TM_Text.Backup_DownloadedConfiguration);
                    vm.BaseBackupsList.Add(TM_Text.Backup_ProjectConfiguration);
                    vm.DisplayedBackupsList.Add(TM_Text.Backup_DownloadedConfiguration);
                    vm.DisplayedBackupsList.Add(TM_Text.Backup_ProjectConfiguration);
                }

                // Restores the selections to the objects last passed to CreateDcDownload and
                // CreateDc, which are null before either has run.
                vm.BaseBackupSelected = DcDownload_DateTime;
                vm.DisplayBackupSelected = Dc_DateTime;
            }
        }
        public override void FillRoot(VM_DeviceConfig vm)
        {
            base.FillRoot(vm);
            vm.BaseBackupUsed = DcDownload_DateTime;
            vm.DisplayBackupUsed = Dc_DateTime;
        }


        static string Get_ConfigDownloadBackupFilenameFull(Cfg_Device dev, System.DateTime date)
        {
            // The backup folder is named after the timestamp in yyyy-MM-dd_HH-mm form, so backups
            // within the same minute map to the same folder. The file inside is the config file
            // name with _d.sml.sim4 appended.
            return string.Format("{0}/{1}/{2}_d.sml.sim4", dev.BackupDir, date.ToString("yyyy-MM-dd_HH-mm"), dev.ConfigFilename);
        }

        void IBackupHistory.RefreshBackupsHistory()
        {
            dm.RefreshBackupsHistory();
        }

        System.Linq.IOrderedEnumerable<BackupItemInfo> IBackupHistory.ListBackups
        {
            get
            {
                if(dm!=null)
                {
                    return ((IBackupHistory)dm).ListBackups;
                }
                // With no device, returns an empty sequence wrapped in OrderByDescending to match
                // the IOrderedEnumerable return type.
                return Enumerable.Empty<BackupItemInfo>().OrderByDescending(w => w.DateTime);
            }
        }
    }
}
