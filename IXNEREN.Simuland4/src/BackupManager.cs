/*
 * Backs up device configurations into folders stamped to the minute and drops new backups that add
 * nothing. Download_All shows a download dialog, saves each downloaded config under the device's
 * BackupDir, and compares it with the previous backup in the device's history. If they match, the
 * older file is deleted; each device's result and a summary are logged. The path helpers find
 * backups by timestamp in the history, so the history must be refreshed after each save.
 * RestoreRemovedDeviceBackupsBaseOnDeviceSerial renames backups left by deleted devices to a
 * device whose serial matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using IXNEREN.Share;
using System.Diagnostics;
using IXNEREN.Projects;
using IXNEREN.Simuland4.Devices;
using ShareIxneren.Interfaces;
using IXNEREN.Simuland4.Forms;
using System.Windows;
using IXNEREN.Translates;

namespace IXNEREN.Simuland4
{
    /// <summary>
    /// Works on the project given to the constructor and keeps no other state.
    /// </summary>
    class BackupManager
    {
        private Cfg_Project _project;

        public BackupManager(Cfg_Project project) { _project = project; }


        /// <summary>
        /// Deletes the backup just before the current one and then its folder if that leaves it
        /// empty. Returns false for a null device or any I/O error.
        /// </summary>
        private bool RemovePreviousBackup(Cfg_Device dev, DateTime current_backup_date)
        {
            if (dev == null) return false;

            try
            {
                string path = GetPreviousBackupPath(dev, current_backup_date);
                if (File.Exists(path)) File.Delete(path);

                RemoveFolderIfIsEmpty(Path.GetDirectoryName(path));
            }
            catch (Exception) { return false; }

            return true;
        }

        private void RemoveFolderIfIsEmpty(string path)
        {
            // Deletes a folder only when it has no files and no subfolders.
            if (Directory.Exists(path) && !Directory.EnumerateFileSystemEntries(path).Any()) Directory.Delete(path);
        }

        /// <summary>
        /// Falls back to the current project's devices when this project has none. Only Ixneren
        /// devices that are not ObretoGama and do not use a loopback connection are offered for
        /// download.
        /// </summary>
        public void Download_All()
        {
            // changed counts devices whose new backup differs from the previous one or has nothing
            // to compare with. similiars counts devices whose backup matched, whose older copy is
            // then removed.
            int changed = 0;
            int similiars = 0;

            Cfg_Device[] devs = _project.Devices2.ToArray();
            if (devs == null || devs.Count() == 0)
            {
                devs = App_Global.CurrentProject.Devices2.ToArray();
            }
                

            var download_dialog = new Form_Download(TM_Text.Backup_Downloading);
            download_dialog.CloseAfterDownload = true;
            download_dialog.Owner = System.Windows.Application.Current.MainWindow;

            // loaded metels are not offline
            foreach (var dev in devs.OfType<Cfg_DeviceIxneren>().Except(devs.OfType<Cfg_DeviceIxnerenObretoGama>()))
            {
                if (dev.HasLoopbackIpConn == true) continue; // localhost ip is not supported
                var dlg_item = new VM_Download_Item();
                dlg_item.Dev = dev;
                download_dialog.x_VM.MyList.Add(dlg_item);
            }

            // Blocks until the dialog closes. Afterwards, any item whose Dc is still null counts
            // as a failed download.
            download_dialog.ShowDialog();

            // Taken once for the whole run, so every device's backup lands in the same minute
            // folder. Because seconds are trimmed, the history lookups can find these files again.
            DateTime current_backup_date = DateTime.Now; // same for time stamp

            App_Project.AddLog(new Log_BackupConfigStarted(current_backup_date));

            foreach (var dev_dat in download_dialog.x_VM.MyList)
            {
                int num_of_changes = 0;
                // Devices that are not IDeviceIxneren are reported with serial "0".
                string serial = (dev_dat.Dev is IDeviceIxneren) ? (dev_dat.Dev as IDeviceIxneren).Serial : "0";

                if (dev_dat.Dc == null) // not processed = error
                {
                    App_Project.AddLog(new Log_BackupConfigDeviceReport(dev_dat.Dev.Product, serial, dev_dat.Dev.Description, false, 0));
                    continue;
                }

                string path = Get_ConfigDownloadBackupFilenameFull(dev_dat.Dev, current_backup_date);
                CreateFolderIfNeeded(path);

                dev_dat.Dc.SaveFile(path);

                // add new backup for refresh
                dev_dat.Dev.RefreshBackupsHistory();

                // num_of_changes ends as -1 when there is no previous backup, 0 when the two
                // match, and otherwise Compare's count.
                if (EqualsWithPrevious(dev_dat.Dev, current_backup_date, out num_of_changes))
                {
                    RemovePreviousBackup(dev_dat.Dev, current_backup_date);

                    // Refreshed again so the history no longer lists the deleted older file.
                    dev_dat.Dev.RefreshBackupsHistory();
                    similiars++;
                }
                else
                {
                    changed++;
                }

                if (AnyBackupExists(dev_dat.Dev))
                {
                    App_Project.AddLog(new Log_BackupConfigDeviceReport(dev_dat.Dev.Product, serial, dev_dat.Dev.Description, true, num_of_changes));
                }
                else
                {
                    App_Project.AddLog(new Log_BackupConfigDeviceReport(dev_dat.Dev.Product, serial, dev_dat.Dev.Description, true, num_of_changes));
                }
            }

            // Arguments: successful downloads (items with Dc), failures (total minus successes),
            // then the changed and matching counts.
            App_Project.AddLog(new Log_BackupConfigReport(download_dialog.x_VM.MyList.Where(x => x.Dc != null).Count(), download_dialog.x_VM.MyList.Count - download_dialog.x_VM.MyList.Where(x => x.Dc != null).Count(), changed, similiars));
        }

        /// <summary>
        /// Skips null or virtual devices and serials that are empty or all zeros, such as "000".
        /// Searches the backup folder for files named "&lt;id&gt;_d.sml.sim4" whose id no longer
        /// belongs to any project device. Each such file whose stored Serial matches is renamed to
        /// this device's config name in the same folder.
        /// </summary>
        public void RestoreRemovedDeviceBackupsBaseOnDeviceSerial(IDeviceIxneren device)
        {
            bool changed = false;

            if (device == null) return; // not device
            if (device.Serial == "0" || string.IsNullOrEmpty(device.Serial) || device.IsVirtual || device.Serial.All(c => "0".Contains(c))) return; // no serial number

            string project_backup_dir = _project.ProjectDir + "\\backup";
            if (Directory.Exists(project_backup_dir) == false) return; // not directory

            int[] ids = _project.Devices2.Select(x => x.Id).ToArray();

            foreach (string file in MyDirectory.RecursiveSearchFiles(project_backup_dir))
            {
                string filename = Path.GetFileName(file);
                int index = filename.IndexOf("_d.sml.sim4");
                if (index == -1) continue; // bad filename

                int filename_id;
                // The text before the suffix must parse as an int, so for example "abc_d.sml.sim4"
                // is skipped.
                if (int.TryParse(filename.Substring(0, index), out filename_id) == false) continue; // bad prefix (no number)

                if (ids.Contains(filename_id)) continue; // device exists

                try
                {
                    // Reads Serial from the first entry of the loaded config. A load or read error
                    // skips the file, and so does a rename whose target name already exists, since
                    // File.Move then throws.
                    if ((string)DeviceConfigurator.LoadFromFile(file).FirstOrDefault().Value.FirstOrDefault(x => "Serial".Equals(x.Key)).Value == device.Serial)
                    {
                        File.Move(file, $"{Path.GetDirectoryName(file)}\\{device.ConfigFilename}_d.sml.sim4");
                        changed = true;
                    }
                }
                catch (Exception)
                {
                    if (Debugger.IsAttached)
                        Debugger.Break();
                    continue;
                }
            }

            // The history is refreshed once, and only if at least one file was renamed.
            if (changed) device.RefreshBackupsHistory();
        }

        private bool EqualsWithPrevious(Cfg_Device dev, DateTime current_backup_date, out int num_of_changes)
        {
            num_of_changes = 0;
            string path_prev;
            // An empty previous path means this is the device's first backup, or the current one
            // was not found in the history.
            if (string.IsNullOrEmpty(path_prev = GetPreviousBackupPath(dev, current_backup_date))) { num_of_changes = -1; return false; }

            try
            {
                ConfigCache config1 = DeviceConfigurator.LoadFromFile(GetCurrentBackupPath(dev, current_backup_date));
                ConfigCache config2 = DeviceConfigurator.LoadFromFile(path_prev);

                // When the configs are not equal, Compare supplies the number of differences,
                // which is reported as the change count.
                if (config1.Equals(config2)) return true;

                num_of_changes = config1.Compare(config2);
                return false;
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                    Debugger.Break();
                return false;
            }
        }

        /// <summary>
        /// Sorts the history with CompareTo and finds the entry whose time equals the current time
        /// with seconds trimmed. Returns the entry before it, or empty when there is no match or
        /// the match is first.
        /// </summary>
        private static string GetPreviousBackupPath(Cfg_Device dev, DateTime current_backup_date)
        {
            current_backup_date = TrimSeconds(current_backup_date);

            List<BackupItemInfo> sorted = GetSortedBackupList(dev);

            BackupItemInfo info_now;
            if ((info_now = sorted.FirstOrDefault(x => x.DateTime.Equals(current_backup_date))) == null) return string.Empty;

            int index;
            if ((index = sorted.IndexOf(info_now)) < 1) return string.Empty;

            try { return sorted[index - 1].BackupFile; }
            catch (Exception) { return string.Empty; }
        }

        /// <summary>
        /// Uses the same lookup as GetPreviousBackupPath but returns the matching entry itself. If
        /// two entries share the same minute, the first one in sorted order wins.
        /// </summary>
        private static string GetCurrentBackupPath(Cfg_Device dev, DateTime current_backup_date)
        {
            current_backup_date = TrimSeconds(current_backup_date);

            List<BackupItemInfo> sorted = GetSortedBackupList(dev);

            BackupItemInfo info_now;
            if ((info_now = sorted.FirstOrDefault(x => x.DateTime.Equals(current_backup_date))) == null) return string.Empty;

            int index;
            if ((index = sorted.IndexOf(info_now)) == -1) return string.Empty;

            try { return sorted[index].BackupFile; }
            catch (Exception) { return string.Empty; }
        }

        private static DateTime TrimSeconds(DateTime dt)
        {
            // Drops seconds and fractions; for example 09:36:47.5 becomes 09:36:00, matching the
            // minute-stamped folder names.
            return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, 0);
        }

        private static List<BackupItemInfo> GetSortedBackupList(IBackupHistory dev)
        {
            // Sorts a copy, so the device's own backup list keeps its order.
            List<BackupItemInfo> list = dev.ListBackups.ToList();
            list.Sort((a, b) => a.CompareTo(b));
            return list;
        }

        public static bool AnyBackupExists(IBackupHistory dev)
        {
            return GetSortedBackupList(dev).Count > 0;
        }

        public static void CreateFolderIfNeeded(string filename)
        {
            // Takes a file path and creates its parent folder; CreateDirectory does nothing if the
            // folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(filename));
        }

        private static string Get_ConfigDownloadBackupFilenameFull(Cfg_Device dev, DateTime date)
        {
            // example: backups/2015-09-03_09-36/AoC32_100_d.sml.sim4
            return $"{dev.BackupDir}/{date.ToString("yyyy-MM-dd_HH-mm")}/{dev.ConfigFilename}_d.sml.sim4";
        }
    }
}
