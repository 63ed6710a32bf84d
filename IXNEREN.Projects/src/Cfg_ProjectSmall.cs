/*
 * Describes a project and stores it as XML at RootDir/Filename. Its project files sit in a folder
 * named ProjectDir under RootDir. Save names a new project by the current tick count and writes
 * the serialized object. Load builds an instance back from a file or stream. RootDir and Storage
 * are not serialized, so a loaded instance needs RootDir set before Save, the file listings or
 * DeleteFiles. Delete only stamps the deletion time, while DeleteFiles removes the files from
 * disk.
 */
using IXNEREN.Share;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace IXNEREN.Projects
{
    public class Cfg_ProjectSmall :Cfg_Base
    {
        private Storage_Base _Storage;
        private string _projectName;
        private string _description;

        public Cfg_ProjectSmall():base()
        {
            ProjectDir = "";
            Filename = "";
            ProjectName = "project1";
            PassHash = "";
            Created = DateTime.Now;
            Modified = DateTime.Now;
            // Deleted starts at DateTime.MinValue, and Delete later replaces it with the current
            // time.
            Deleted = DateTime.MinValue;
            Restored = false;
        }

        public void Save()
        {
            // A project that has never been saved gets a name here. For example, 12345 ticks give
            // ProjectDir "12345" and Filename "12345.sp.sim4".
            if (ProjectDir.Length < 1)
            {
                ProjectDir = string.Format("{0}", DateTime.Now.Ticks);
                Filename = string.Format("{0}.sp.sim4", this.ProjectDir);
            }
            // The object is serialized to memory before the file is created, so a serialization
            // exception leaves any existing file untouched.
            XmlSerializer xml_serialer = new XmlSerializer(typeof(Cfg_ProjectSmall));
            MemoryStream ms = new MemoryStream();
            xml_serialer.Serialize(ms, this);

            // File.Create overwrites an existing file at this path.
            FileStream fs = File.Create(string.Format("{0}/{1}", RootDir, Filename));
            ms.WriteTo(fs);
            fs.Close();
            ms.Close();
        }

        public void Delete()
        {
            // The files stay on disk; only the timestamp is saved.
            Deleted = DateTime.Now;
            Save();
        }
        public static Cfg_ProjectSmall Load(string fname)
        {
      // The whole file is read into memory before it is deserialized.
      using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(fname))) {
        return Load(ms);
      }//using
        }
        public static Cfg_ProjectSmall Load(System.IO.Stream s)
        {
            XmlSerializer xml_serialer = new XmlSerializer(typeof(Cfg_ProjectSmall));
            return (Cfg_ProjectSmall)xml_serialer.Deserialize(s);
        }
        /// <summary>
        /// RootDir is excluded from the XML, so after Load it is null until the caller sets it.
        /// </summary>
        [XmlIgnore]
        public string RootDir { get; set; }
        public string Filename { get; set; }
        public string ProjectDir { get; set; }
        //Полный путь к проекту
        public string ProjectDirFull
        {
            // For example, RootDir "C:/p" and ProjectDir "12345" give "C:/p/12345".
            get { return string.Format("{0}/{1}", this.RootDir, this.ProjectDir);}
        }
        public FileInfo[] GetFileNames()
        {
            List<FileInfo> names = new List<FileInfo>();
            // The main XML file comes first, followed by the top-level files of the project
            // folder. GetFiles throws if that folder does not exist.
            names.Add(new FileInfo(string.Format("{0}/{1}", this.RootDir , this.Filename)));
            DirectoryInfo dir = new DirectoryInfo(this.ProjectDirFull);
            names.AddRange(dir.GetFiles());
            return names.ToArray();
        }
        public File_Sim4[] GetProjectFiles()
        {
            List<File_Sim4> list = new List<File_Sim4>();
            //Главный т.е. xml-файл
            File_Sim4 main = new File_Sim4();
            main.DirProjectRoot = this.RootDir;
            // The main XML file is marked as unencrypted, while project and backup files are left
            // to auto-detection.
            main.CryptMode = E_CryptMode.None;
            //1.Главный файл проекта
            main.SubDir = "";
            main.FileName = this.Filename;

            list.Add(main);
            //Файлы проекта
            DirectoryInfo dir = new DirectoryInfo(this.ProjectDirFull);
            foreach (FileInfo finfo in dir.GetFiles())
            {
                File_Sim4 f = new File_Sim4();
                f.CryptMode = E_CryptMode.AutoDetect;
                f.DirProjectRoot = this.RootDir;
                f.SubDir = this.ProjectDir;
                f.FileName = finfo.Name;
                list.Add(f);
            }
            //Папка backup
            string backup_dir = string.Format("{0}\\{1}\\backup", this.RootDir, this.ProjectDir);
            if (Directory.Exists(backup_dir))
            {
                //2. Достаем все каталоги в папке Backup
                DirectoryInfo[] dirs_backup = (new DirectoryInfo(backup_dir)).GetDirectories();
                foreach (DirectoryInfo subdir in dirs_backup)
                {
                    string s = subdir.FullName;
                    // This turns the full path into one relative to RootDir. For example, RootDir
                    // "C:\p" and folder "C:\p\12345\backup\b1" give "12345\backup\b1".
                    s = s.Replace(this.RootDir + "\\", "");
                    //3. Достаем все файлы в папке Backup/xxxx
                    foreach (FileInfo finfo in subdir.GetFiles())
                    {
                        File_Sim4 f = new File_Sim4();
                        f.CryptMode = E_CryptMode.AutoDetect;
                        f.DirProjectRoot = this.RootDir;
                        f.SubDir = s;
                        f.FileName = finfo.Name;
                        list.Add(f);
                    }
                }
            }
            return list.ToArray();
        }

        [XmlIgnore]
        public Storage_Base Storage
        {
            get 
            {
                // The storage is created lazily from RootDir as it stands at the first read, and
                // no change event is raised then.
                if (this._Storage == null)
                {
                    this._Storage = new Storage_Directory(this.RootDir);
                }
                return this._Storage; 
            }
            set
            {
                this._Storage = value;
                DoPropertyChanged("Storage");
            }
        }
        /// <summary>
        /// Имя проекта
        /// </summary>
        public string ProjectName
        {
            get { return this._projectName; }
            set 
            {
                this._projectName = value;
                DoPropertyChanged("ProjectName");
            }
        }
        /// <summary>
        /// Комментарий к проекту
        /// </summary>
        public string Description
        {
            get { return this._description; }
            set
            {
                this._description = value;
                DoPropertyChanged("Description");
            }
        }
        /// <summary>
        /// Хэшированный Пароль
        /// </summary>
        public string PassHash { get; set; }
        /// <summary>
        /// Дата создания
        /// </summary>
        public DateTime Created { get; set; }
        /// <summary>
        /// Дата последней модификации
        /// </summary>
        public DateTime Modified { get; set; }
        /// <summary>
        /// Дата удаления
        /// </summary>
        public DateTime Deleted { get; set; }

        public string Version4 { get; set; }
        /// <summary>
        /// Вернули из Корзины
        /// </summary>
        public bool Restored { get; set; }
        public void DeleteFiles()
        {
            DirectoryInfo dir = new DirectoryInfo(this.ProjectDirFull);
            // The main file is deleted before the folder, so a failure in the recursive folder
            // delete leaves the main file already gone.
            File.Delete(string.Format("{0}/{1}", this.RootDir, this.Filename));
            dir.Delete(true);
        }

    }
}
