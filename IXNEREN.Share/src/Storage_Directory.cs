/*
 * Stores files in a filesystem directory tree. Each file's FullFilename is resolved relative to
 * RootDir. Listing the tree builds File_Binary entries whose SubDir is relative to RootDir, and
 * these entries carry names only, since content is read later through LoadFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;


namespace IXNEREN.Share
{
    public class Storage_Directory : Storage_Base
    {

        private string _RootDir = "";
        public string RootDir { get { return _RootDir; } private set { _RootDir = value; DoPropertyChanged(); } }

        public Storage_Directory(string rootDir)
        {
            RootDir = rootDir;
        }

        public string GetFilenameFull(File_Binary f)
        {
            string fname;
            // The root is prefixed only when it is longer than one character. Example: RootDir
            // "C:\data" and "fw\a.bin" give "C:\data\fw\a.bin".
            if ((RootDir != null) && (RootDir.Length > 1))
            {
                fname = $"{RootDir}\\{f.FullFilename}";
            }
            else
            {
                fname = f.FullFilename;
            }


            return fname;
        }

        public override void LoadFile(File_Binary f)
        {
            // Replaces the file object's content with the entire file on disk.
            byte[] data = File.ReadAllBytes(GetFilenameFull(f));
            f.StreamWrite.SetLength(0);
            f.StreamWrite.Write(data, 0, data.Length);
        }

        public override void SaveFile(File_Binary f)
        {
            string fn = GetFilenameFull(f);
            // Missing parent directories are created before the file is written.
            Directory.CreateDirectory(Path.GetDirectoryName(fn));

            FileStream fw = File.Create(fn);
            f.StreamRead.WriteTo(fw);
            fw.Close();
        }

        public static string GetRootDir(string fname)
        {
            string fnLast = GetFilename(fname);
            // The result keeps the trailing separator. Example: "a/b/c.bin" gives "a/b/", because
            // GetFilename treats '/' like '\'.
            return fname.Substring(0, fname.Length - fnLast.Length);
        }

        public static string GetFilename(string fname)
        {
            string[] t = fname.Replace("/", "\\").Split('\\');
            return t[t.Length - 1];
        }

        private void AddFiles(List<File_Binary> ff, string p)
        {
            // An empty path lists the current directory. Subdirectories are then visited
            // recursively, depth first.
            DirectoryInfo d = new DirectoryInfo(p.Length > 0 ? p : ".\\");
            foreach (var f in d.GetFiles())
            {
                File_Binary f2 = new File_Binary();
                f2.FileName = f.Name;
                if (RootDir.Length > 0)
                {
                    // SubDir strips the root and its separator. Example: RootDir "R" with p "R\x"
                    // gives SubDir "x", and the root itself gives "".
                    f2.SubDir = (RootDir == p) ? "" : p.Substring(RootDir.Length + 1); ;
                }
                else
                {
                    f2.SubDir = p;
                }
                ff.Add(f2);
            }
            foreach (var f in d.GetDirectories())
            {
                string s = p.Length > 0 ? $"{p}\\{f.Name}" : f.Name;
                AddFiles(ff, s);
            }
        }
        public override File_Binary[] GetFiles()
        {
            List<File_Binary> ff = new List<File_Binary>();
            AddFiles(ff, RootDir);
            return ff.ToArray();
        }
    }
}
