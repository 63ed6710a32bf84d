/*
 * Polls a project's commands folder every five seconds on the dispatcher thread and carries out
 * the commands that InstanceCommand writes there. The constructor first deletes the whole folder,
 * then starts the timer and runs one poll immediately instead of waiting for the first tick. Each
 * poll reads every file line by line, runs a backup for each DoBackup_all line and deletes the
 * file afterwards; Stop halts further polling.
 */
using System;
using System.Windows.Threading;
using IXNEREN.Projects;

namespace IXNEREN.Simuland4
{
    public class InstanceCommandResolver
    {
        public InstanceCommandResolver(Cfg_ProjectSmall projectSmall)
        {
            ProjectSmall = projectSmall;

            // Deleting the folder at start-up discards command files left from before this
            // resolver existed, so they are not executed.
            ClearCommandsDirectory();

            dt = new DispatcherTimer();
            dt.Tick += timer_Tick;
            dt.Interval = new TimeSpan(0, 0, 5); //5sec
            dt.Start();
            
            timer_Tick(null,null);
        }

        private Cfg_ProjectSmall ProjectSmall { get; set; }

        private DispatcherTimer dt;

        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (ProjectSmall == null) return;

                string commandDir = string.Format("{0}/commands", ProjectSmall.ProjectDirFull);
                if (System.IO.Directory.Exists(commandDir))
                {
                    // Files are handled one at a time; if reading or deleting one throws, the
                    // outer catch ends this poll and the remaining files wait for the next tick.
                    foreach (string file in System.IO.Directory.GetFiles(commandDir))
                    {
                        using (System.IO.StreamReader sr = new System.IO.StreamReader(file))
                        {
                            string line;
                            while ((line = sr.ReadLine()) != null)
                            {
                                if (!string.IsNullOrEmpty(line))
                                {
                                    // A file containing DoBackup_all twice triggers two backups;
                                    // any other line is read and ignored.
                                    if (line.Equals("DoBackup_all"))
                                    {
                                        try
                                        {
                                            CmdDoBackup();
                                        }
                                        catch (Exception)
                                        {
                                            
                                        }
                                    }
                                }
                            }

                            sr.Close();
                        }

                        // The file is deleted even when the backup threw, because that exception
                        // is swallowed above, so a failed command is not retried.
                        System.IO.File.Delete(file);
                    }
                }
            }
            catch (Exception x)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                    x.ToString();
                }
            }
        }

        private void ClearCommandsDirectory()
        {
            try
            {
                if (ProjectSmall == null) return;

                string commandDir = string.Format("{0}/commands", ProjectSmall.ProjectDirFull);
                if (System.IO.Directory.Exists(commandDir))
                {
                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(commandDir);
                    di.Delete(true);
                }
            }
            catch (Exception x)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                    x.ToString();
                }
            }
        }

        private void CmdDoBackup()
        {
            // Backs up App_Global.CurrentProject rather than the ProjectSmall whose folder this
            // resolver watches.
            BackupManager _BackupManager = new BackupManager(App_Global.CurrentProject);
            _BackupManager.Download_All();
        }

        public void Stop()
        {
            dt.Stop();
        }
    }
}
