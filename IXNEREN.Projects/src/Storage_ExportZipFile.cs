/*
 * Wraps a zip archive and stores Sim4 files under the export directory. On save it converts each
 * one to a File_Sim4t with a header, and on load it converts it back. Create and Open build the
 * wrapper. Open reads the version entry and the optional password-hash entry from an existing
 * archive, and Close writes them for a new archive before closing the zip. When encryption is on,
 * a Sim4 file with a nonzero CryptMode gets a Crypt header with a fresh IV and a key repeated from
 * CryptSHA256. All other files pass straight through to the zip.
 */
using System;
using System.IO;
using System.Linq;
using IXNEREN.Share;

namespace IXNEREN.Projects
{
    /// <summary>
    /// Archive for Export-Files
    /// .Manages Cyption
    /// ZIP-File
    /// -Directory export     -> Each Maschin
    ///     ExportVersion.bin   -> Fileversion number
    ///     PasswordSHA256.bin  -> Existing if encrypted contains sha256 of encryption password
    ///     *.sim               ->  Maschine
    ///     *.sim               ->  Maschine
    ///     ....
    ///     <Sim-File-Struct>
    ///         Header
    ///             HeaderType
    ///                 Normal=2
    ///                      Data-Length:u32 [4 Bytes]
    ///                      HashLength: 1Byte
    ///             
    ///  
    /// 
    /// </summary>
    public class Storage_ExportZipFile : Storage_Base
    {
        #region Prop
        Storage_ZipFile _MyZip;
        public Storage_ZipFile MyZip
        {
            get { return _MyZip; }
            private set
            {
                _MyZip = value;
                DoPropertyChanged("MyZip");
            }
        }

        bool _IsEnabledCrypt;
        byte[] _PasswordSHA256;
        byte[] _CryptSHA256;


        public bool IsEnabledCrypt
        {
            get { return _IsEnabledCrypt; }
            set
            {
                _IsEnabledCrypt = value;
                DoPropertyChanged("IsEnabledCrypt");
            }
        }

        public byte[] PasswordSHA256
        {
            get { return _PasswordSHA256; }
            set
            {
                _PasswordSHA256 = value;
                DoPropertyChanged("PasswordSHA256");
            }
        }
        public byte[] CryptSHA256
        {
            get { return _CryptSHA256; }
            set
            {
                _CryptSHA256 = value;
                DoPropertyChanged("CryptSHA256");
            }
        }



        #endregion

        /// <summary>
        /// The constructor is protected, so instances come only from Create or Open, which set
        /// MyZip before Open runs.
        /// </summary>
        protected Storage_ExportZipFile() : base()
        {

        }
        #region Create/Open
        /// <summary>
        /// For a newly created zip, Open skips ReadHeader, and the header entries are written at
        /// Close.
        /// </summary>
        public static Storage_ExportZipFile Create(string fname)
        {
            var s = new Storage_ExportZipFile();
            s.MyZip = Storage_ZipFile.Create(fname);
            s.Open();
            return s;
        }
        public static Storage_ExportZipFile Open(string fname)
        {
            var s = new Storage_ExportZipFile();
            s.MyZip = Storage_ZipFile.Open(fname);
            s.Open();

            return s;
        }




        #endregion

        #region Constants

        public const string FilenamePasswordSHA256 = "PasswordSHA256.bin";
        public const string FilenameVersion = "ExportVersion.bin";
        public const byte FileVersionNumber = 0x02;
        #endregion

        #region Directories
        public const string ProjectDirectory = "export";
        #endregion


        #region Load/Save File

        /// <summary>
        /// For a Sim4, reads the raw entry under the export directory: SubDir "m1" with FileName
        /// "a.sim" reads "export\m1\a.sim". It then parses the header, decodes the data and copies
        /// the result into f.
        /// </summary>
        public override void LoadFile(File_Binary f)
        {
            if (f is File_Sim4)
            {
                File_Binary fb;
                fb = new File_Binary();
                if (f.SubDir.Length > 0)
                    fb.SubDir = string.Format("{0}\\{1}",ProjectDirectory, f.SubDir);
                else fb.SubDir = ProjectDirectory;
                fb.FileName = f.FileName;
                MyZip.LoadFile(fb);
                var fh = File_Sim4t.CreateFromBinary(fb);

                fh.SubDir = f.SubDir;
                fh.FileName = fh.FileName;

                // The key always comes from CryptSHA256, whether or not IsEnabledCrypt is set, so
                // it must be assigned before a Crypt-headered file is loaded.
                if (fh.Header is Header_Sim4t_Crypt) (fh.Header as Header_Sim4t_Crypt).GenerateCryptKey(CryptSHA256);

                fh.LoadData(fb);

                ((File_Binary)f).CopyDataFrom(fh);


            }
            else MyZip.LoadFile(f);
        }
        /// <summary>
        /// A Sim4 is given a Crypt header only when IsEnabledCrypt is true and its CryptMode is
        /// nonzero. Otherwise it keeps the File_Sim4t's own header.
        /// </summary>
        public override void SaveFile(File_Binary f)
        {
            File_Binary fOut = f;
            if (f is File_Sim4)
            {
                var fs4 = (File_Sim4)f;

                var fs4t = new File_Sim4t();
                if (f.SubDir.Length > 0)
                    fs4t.SubDir = string.Format("{0}\\{1}", ProjectDirectory, f.SubDir);
                else fs4t.SubDir = ProjectDirectory;
                fs4t.FileName = f.FileName;
                fs4t.CopyDataFrom(f);
                if (IsEnabledCrypt)
                {
                    if (fs4.CryptMode != 0)
                    {
                        var fHeader = new Header_Sim4t_Crypt();
                        fs4t.Header = fHeader;
                        fHeader.GenerateCryptIv();
                        fHeader.GenerateCryptKey(CryptSHA256);
                    }

                } 

                // The header and the encoded data become the bytes stored in the zip.
                fOut = fs4t.GetBinaryFile();
            }


            MyZip.SaveFile(fOut);
        }



        #region Header
        /// <summary>
        /// The version byte is always written at the archive root. The password hash is written
        /// only when encryption is enabled, and PasswordSHA256 must then be non-null.
        /// </summary>
        protected void SaveHeader()
        {
            File_Binary f;

            f = new File_Binary();
            f.FileName = FilenameVersion;
            f.StreamWrite.WriteByte(FileVersionNumber);
            SaveFile(f);

            if (IsEnabledCrypt)
            {
                f = new File_Binary();
                f.FileName = FilenamePasswordSHA256;
                f.StreamWrite.Write(PasswordSHA256, 0, PasswordSHA256.Length);
                SaveFile(f);
            }


        }

        /// <summary>
        /// A version byte other than FileVersionNumber throws. Encryption is detected only by the
        /// presence of a PasswordSHA256.bin entry whose full name equals that file name.
        /// </summary>
        protected void ReadHeader()
        {
            File_Binary f;

            f = new File_Binary();
            f.FileName = FilenameVersion;
            LoadFile(f);
            if (f.StreamRead.ReadByte() != FileVersionNumber) throw new InvalidDataException("Invalid FileVersionNumber");

            var f2 = MyZip.GetFiles().Where(w => w.FullFilename.Equals(FilenamePasswordSHA256)).FirstOrDefault();

            IsEnabledCrypt = f2 != null;
            if (IsEnabledCrypt)
            {
                f = f2;
                LoadFile(f);
                PasswordSHA256 = f.StreamRead.ToArray();

            }



        }

        #endregion

        #region FileTrans overribes
        /// <summary>
        /// The zip must be opened before ReadHeader can load entries from it.
        /// </summary>
        public override void Open()
        {
            MyZip.Open();
            if (!MyZip.IsCreated)
            {
                ReadHeader();
            }
        }
        /// <summary>
        /// The header entries are written only for a created archive, and before the zip is closed.
        /// </summary>
        public override void Close()
        {
            if (MyZip.IsCreated)
            {
                SaveHeader();
            }

            MyZip.Close();
        }
        #endregion


        /// <summary>
        /// Entries whose SubDir starts with "export" are replaced by File_Sim4 objects with that
        /// prefix and its separator removed: "export\m1" becomes "m1", and "export" becomes "".
        /// </summary>
        public override File_Binary[] GetFiles()
        {
            var list = MyZip.GetFiles();
            for (int i=0;i<list.Length;i++)
            {
                var fI = list[i];

                if (fI.SubDir.StartsWith(ProjectDirectory))
                {
                    File_Sim4 f = new File_Sim4();
                    f.SubDir = (fI.SubDir.Length> ProjectDirectory.Length) ? fI.SubDir.Substring(ProjectDirectory.Length + 1) : "";
                    f.FileName = fI.FileName;
                    list[i] = f;
                }
            }

            return list.ToArray();
        }

        #endregion
    }
}
