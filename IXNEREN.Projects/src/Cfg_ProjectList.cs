/*
 * Keeps two lists of project entries read from "*.sp.sim4" files. The public list comes from the
 * shared root directory, and MyList comes from a per-user folder beneath it. Each load scans its
 * directory, hides entries that carry a Deleted timestamp and counts files it cannot read; the
 * user scan can also rebuild an unreadable entry. Create, import and remove change the files on
 * disk and MyList together, while PublicList is rebuilt on every read. RootDir should be set
 * before Username, because setting the user starts a load that only clears MyList and stops while
 * the root is empty.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace IXNEREN.Projects
{
    public class Cfg_ProjectList : Cfg_Base
    {
        /// <summary>
        /// Backs MyList, so the public field and the property share one collection; it is filled by
        /// LoadUserProjects, CreateProject and ImportProject.
        /// </summary>
        public ObservableCollection<Cfg_ProjectSmall> _MyList = new ObservableCollection<Cfg_ProjectSmall>();
        /// <summary>
        /// Filled only by LoadPublicProjects.
        /// </summary>
        private ObservableCollection<Cfg_ProjectSmall> _PublicList = new ObservableCollection<Cfg_ProjectSmall>();
        private string _Username;
        private string _RootDir = "";
        
        public Cfg_ProjectList() { }
        
        public ObservableCollection<Cfg_ProjectSmall> MyList
        {
            get { return _MyList; }
        }

        /// <summary>
        /// Every read rescans the public directory from disk and discards the error count.
        /// </summary>
        public ObservableCollection<Cfg_ProjectSmall> PublicList
        {
            // The getter clears and refills the same collection instance, so bound views see a
            // reset followed by adds on each read.
            get
            {
                int num_of_errors;
                LoadPublicProjects(out num_of_errors);
                return _PublicList;
            }
        }

        public string Username
        {
            get { return _Username; }
            // Setting the user reloads that user's project list at once.
            set { _Username = value; DoPropertyChanged("Username"); int num_of_errors; int num_of_rested; LoadUserProjects(out num_of_errors, out num_of_rested); }
        }

        public string RootDir
        {
            get { return _RootDir; }
            // Changing the root does not reload either list; MyList keeps entries from the old
            // root until LoadUserProjects runs again.
            set { _RootDir = value; DoPropertyChanged("RootDir"); }
        }

        /// <summary>
        /// Copies an entry file and its project directory from the entry's current RootDir into
        /// UserRootDir, then adds the entry to MyList only if every copy succeeded.
        /// </summary>
        public bool ImportProject(Cfg_ProjectSmall project)
        {

            try
            {
                
                // Copy fails if the target already exists, so an import of an existing project
                // returns false; files copied before the failure stay in place.
                File.Copy(project.RootDir + "\\" + project.Filename, this.UserRootDir + "\\" + project.Filename);
                copyDirectory(project.ProjectDirFull, this.UserRootDir + "\\" + project.ProjectDir);
                // No Save follows, so only the in-memory entry is repointed at the user root.
                project.RootDir = this.UserRootDir;
                
            }
            catch (Exception)
            {
                // A failure before the RootDir assignment leaves the entry pointing at its source
                // root, and it is not added to MyList.
                return false;
            }

            this.MyList.Add(project);
            return true;
        }

        /// <summary>
        /// Creates the destination if needed, copies the files at this level, then recurses into
        /// each subdirectory. CopyTo does not overwrite, so an existing file stops the copy partway
        /// through.
        /// </summary>
        private void copyDirectory(string strSource, string strDestination)
        {
            if (!Directory.Exists(strDestination))
            {
                Directory.CreateDirectory(strDestination);
            }

            DirectoryInfo dirInfo = new DirectoryInfo(strSource);
            foreach (FileInfo fileInfo in dirInfo.GetFiles())
            {
                fileInfo.CopyTo(Path.Combine(strDestination, fileInfo.Name));
            }
            foreach (DirectoryInfo subDirInfo in dirInfo.GetDirectories())
            {
                copyDirectory(Path.Combine(strSource, subDirInfo.Name), Path.Combine(strDestination, subDirInfo.Name));
            }

        }

        /// <summary>
        /// Rebuilds MyList from UserRootDir and creates that folder when it is missing.
        /// num_of_restored counts every loaded entry with Restored set, including entries rebuilt
        /// in an earlier run.
        /// </summary>
        public void LoadUserProjects(out int num_of_errors, out int num_of_restored)
        {
            num_of_errors = 0;
            num_of_restored = 0;

            MyList.Clear();

            if (string.IsNullOrEmpty(RootDir))
            {
                return;
            }
            
            string rootDir = this.UserRootDir;

            if (!Directory.Exists(rootDir))
            {
                Directory.CreateDirectory(rootDir);
            }

            foreach (string filepath in Directory.GetFiles(rootDir, "*.sp.sim4"))
            {
                Cfg_ProjectSmall project = null;
                bool error = false;
                // Two attempts: a load that throws InvalidOperationException is replaced by a
                // "Restored project" entry written over the file, which is then loaded again. A
                // second failure counts as an error.
                for (int i = 0; i < 2; ++i)
                {
                    try
                    {
                        project = Cfg_ProjectSmall.Load(filepath);
                        project.RootDir = rootDir;
                        if (project.Restored)
                        {
                            ++num_of_restored;
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        if (i == 0)
                        {
                            try
                            {
                                // Example: for "alpha.sp.sim4" the rebuilt entry gets Filename
                                // "alpha.sp.sim4" and ProjectDir "alpha".
                                project = new Cfg_ProjectSmall();
                                project.Filename = Path.GetFileName(filepath);
                                // The project directory name is taken from the filename up to its
                                // first dot.
                                project.ProjectDir = project.Filename.Split('.')[0];
                                project.ProjectName = "Restored project";
                                project.RootDir = rootDir;
                                project.Restored = true;
                                // If building or saving the replacement throws, the error is
                                // swallowed and the second attempt reloads the unchanged file,
                                // which then counts as an error.
                                project.Save();
                            }
                            catch { }
                        }
                        else
                        {
                            ++num_of_errors;
                            error = true;
                        }
                        // Moves to the second attempt; the break below ends the loop after a
                        // success or after any other kind of exception.
                        continue;
                    }
                    catch
                    {
                        // Exceptions other than InvalidOperationException count as errors at once,
                        // without a restore attempt.
                        ++num_of_errors;
                        error = true;
                    }
                    break;
                }
                
                // Entries with a Deleted timestamp are soft deleted and stay hidden until
                // RemoveUnused purges them.
                if (!error && project != null && project.Deleted == DateTime.MinValue)
                {
                    this.MyList.Add(project);
                }
            }
        }

        /// <summary>
        /// Rebuilds the public list from RootDir, creating the folder when it is missing. Unlike
        /// the user scan, an unreadable file is only counted and skipped.
        /// </summary>
        public void LoadPublicProjects(out int num_of_errors)
        {
            num_of_errors = 0;

            this._PublicList.Clear();

            if (!Directory.Exists(RootDir))
            {
                Directory.CreateDirectory(RootDir);
            }

            foreach (string filepath in Directory.GetFiles(RootDir, "*.sp.sim4"))
            {
                Cfg_ProjectSmall project;
                try
                {
                    project = Cfg_ProjectSmall.Load(filepath);
                    project.RootDir = RootDir;
                }
                catch
                {
                    ++num_of_errors;
                    continue;
                }


                if (project.Deleted == DateTime.MinValue)
                {
                    this._PublicList.Add(project);
                }
			}
        }

        /// <summary>
        /// Purges soft-deleted entries in the shared root.
        /// </summary>
        public void RemoveUnusedPublicProjects()
        {
            RemoveUnusedProjects(this.RootDir);
        }

        /// <summary>
        /// Purges soft-deleted entries in the user's folder, or in the shared root when no username
        /// is set.
        /// </summary>
        public void RemoveUnusedUserProjects()
        {
            RemoveUnusedProjects(this.UserRootDir);
        }

        /// <summary>
        /// Purges the files of soft-deleted entries; every entry is tried and the first error is
        /// rethrown at the end. Entries that fail to load are skipped.
        /// </summary>
        private void RemoveUnusedProjects(string rDir)
        {
            // A missing directory has nothing to purge, so it is not created here.
            if (!Directory.Exists(rDir))
            {
                return;
            }

            Exception ex = null;

            foreach (string filepath in Directory.GetFiles(rDir, "*.sp.sim4"))
            {
                Cfg_ProjectSmall project;
                try
                {
                    project = Cfg_ProjectSmall.Load(filepath);
                    project.RootDir = rDir;
                }
                catch
                {
                    continue;
                }

                if (project.Deleted != DateTime.MinValue)
                {
                    try
                    {
                        project.DeleteFiles();
                    }
                    catch (Exception e)
                    {
                        if (ex == null)
                        {
                            ex = e;
                        }
                    }
                }
            }

            if (ex != null)
            {
                // Only the first failure reaches the caller; later ones are dropped.
                throw ex;
            }
        }

        /// <summary>
        /// Writes the entry file before creating the project directory.
        /// </summary>
        public void CreateProject(Cfg_ProjectSmall p)
        {
            // New projects always go under the user root, whatever RootDir the caller set. If Save
            // throws, no directory is made and nothing is added.
            p.RootDir = this.UserRootDir;
            
            p.Save();
            Directory.CreateDirectory(p.ProjectDirFull);
            this.MyList.Add(p);
        }

        public void RemoveProject(Cfg_ProjectSmall p)
        {
            // The entry leaves MyList only after Delete returns; if Delete throws, it stays
            // listed.
            p.Delete();
            this.MyList.Remove(p);
        }

        /// <summary>
        /// Writes the entry without touching either list.
        /// </summary>
        public void SaveChanges(Cfg_ProjectSmall p)
        {
            p.Save();
        }

        public string UserRootDir
        {
            get
            {
                // Without a username the user projects live in the public root.
                if (!string.IsNullOrEmpty(Username))
                {
                    return RootDir + "\\users\\" + Username;
                }
                else
                {
                    return RootDir;
                }
            }
        }
    }
}
