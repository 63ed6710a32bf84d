/*
 * Stores files as parts of a System.IO.Packaging zip package, and the package itself lives as one
 * file in a directory storage. Create starts an empty package that writes into an in-memory
 * File_Binary, and Close flushes it and saves that file through ZipStorage. Open loads the
 * existing file from the directory and reads the package from it. Names used by callers have
 * backslashes and no leading separator, while part URIs use forward slashes with a leading one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Windows;


namespace IXNEREN.Share
{
    public class Storage_ZipFile : Storage_Base
    {
        private string _ZipFilename;
        private Package _ZipPackage;
        private File_Binary _ZipFile;
        private Storage_Base _ZipStorage;

        /// <summary>
        /// Set only by Create; Close writes the archive back only when this is true, so an archive
        /// obtained from Open is not saved by Close.
        /// </summary>
        private bool _IsCreated;

        protected Storage_ZipFile()
            : base()
        {

        }
        public string ZipFilename
        {
            get { return _ZipFilename; }
            set
            {
                this._ZipFilename = value;
                DoPropertyChanged("ZipFilename");
            }
        }
        public Package ZipPackage
        {
            get { return _ZipPackage; }
            set
            {
                this._ZipPackage = value;
                DoPropertyChanged("ZipPackage");
            }
        }
        public File_Binary ZipFile
        {
            get { return _ZipFile; }
            set
            {
                this._ZipFile = value;
                DoPropertyChanged("ZipFile");
            }
        }
        public Storage_Base ZipStorage
        {
            get { return _ZipStorage; }
            set
            {
                this._ZipStorage = value;
                DoPropertyChanged("ZipStorage");
            }
        }
        public bool IsCreated
        {
            get { return _IsCreated; }
            set
            {
                this._IsCreated = value;
                DoPropertyChanged("IsCreated");
            }
        }



        /// <summary>
        /// The package is opened on ZipFile.StreamWrite in Create mode, so nothing reaches the
        /// directory until Close saves ZipFile.
        /// </summary>
        public static Storage_ZipFile Create(string fname)
        {
            var pkg = new Storage_ZipFile() { IsCreated = true };
            var file = new File_Binary();
            pkg.ZipFile = file;

            pkg.ZipPackage = Package.Open(pkg.ZipFile.StreamWrite, FileMode.Create);
            var dir = new Storage_Directory(Storage_Directory.GetRootDir(fname));
            pkg.ZipStorage = dir;

            pkg.ZipFile.FileName = Storage_Directory.GetFilename(fname);


            pkg.Open();
            return pkg;
        }
        /// <summary>
        /// Package.Open reads the archive from StreamRead, so dir.LoadFile has to fill the
        /// File_Binary before the package is opened.
        /// </summary>
        public static Storage_ZipFile Open(string fname)
        {
            var pkg = new Storage_ZipFile();
            var dir = new Storage_Directory(Storage_Directory.GetRootDir(fname));
            pkg.ZipStorage = dir;
            var file = new File_Binary();
            pkg.ZipFile = file;
            pkg.ZipFile.FileName = Storage_Directory.GetFilename(fname);

            dir.LoadFile(file);

            pkg.ZipPackage = Package.Open(pkg.ZipFile.StreamRead, FileMode.Open);

            pkg.Open();
            return pkg;
        }
        /// <summary>
        /// Turns a storage name into a part URI path: "fw\a.bin" becomes "fw/a.bin" and then
        /// "/fw/a.bin", while "/x" is returned unchanged.
        /// </summary>
        public string GetFixFilename(string fname)
        {
            string s1 = fname.Replace(@"\", @"/");
            if (s1.StartsWith(@"/")) return s1;
            return string.Format(@"/{0}", s1);
        }
        public override void LoadFile(File_Binary f)
        {
            foreach (PackagePart part in ZipPackage.GetParts())
            {
                // Reverses GetFixFilename: "/fw/a.bin" becomes "\fw\a.bin" and then "fw\a.bin".
                // The comparison with FullFilename is exact and case-sensitive, and only the first
                // matching part is copied.
                string file_name1 = part.Uri.OriginalString.Replace("/", "\\");
                string file_name2 = (file_name1.StartsWith("\\")) ? file_name1.Substring(1) : file_name1;
                if (string.Equals(f.FullFilename, file_name2))
                {
                    part.GetStream().CopyTo(f.StreamWrite);
                    return;
                }
            }
            // Reached only when no part name matches f.FullFilename.
            throw new FileNotFoundException();
        }
        public override void SaveFile(File_Binary f)
        {
            string s1 = GetFixFilename(f.FullFilename);
            // The part gets an empty content type and normal compression; saving the same name
            // twice makes CreatePart throw, because that part already exists.
            PackagePart part = ZipPackage.CreatePart(new Uri(s1, UriKind.Relative), "", CompressionOption.Normal);
            f.StreamRead.WriteTo(part.GetStream());
        }
        public override void Close()
        {
            // The package is closed first so that the complete zip data is in ZipFile before the
            // directory storage saves it.
            if (IsCreated)
            {
                ZipPackage.Close();
                ZipStorage.SaveFile(ZipFile);
            }
        }
        /// <summary>
        /// Each returned entry carries only FullFilename, in the same backslash form that LoadFile
        /// matches; its content has to be fetched with LoadFile.
        /// </summary>
        public override File_Binary[] GetFiles()
        {
            List<File_Binary> list = new List<File_Binary>();
            foreach (PackagePart part in ZipPackage.GetParts())
            {
                string file_name1 = part.Uri.OriginalString.Replace("/", "\\");
                string file_name2 = (file_name1.StartsWith("\\")) ? file_name1.Substring(1) : file_name1;
                File_Binary f = new File_Binary();
                f.FullFilename = file_name2;
                list.Add(f);
            }
            return list.ToArray();
        }
    }
}
