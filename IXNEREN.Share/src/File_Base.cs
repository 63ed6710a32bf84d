/*
 * Holds a file's content in a single in-memory stream, together with a relative name split into
 * SubDir and FileName. Setting either part rebuilds FullFilename with a backslash separator and
 * raises change notifications. Setting FullFilename splits it back into the two parts.
 */
using System;
using System.Text;
using System.IO;

namespace IXNEREN.Share
{
    public abstract class File_Base : C_NotifyPropertyChanged
    {
        private MemoryStream _DataStream = new MemoryStream();
        /// <summary>
        /// StreamRead and StreamWrite return the same stream object. StreamRead rewinds to the
        /// start to read all content, and StreamWrite seeks to the end so writes append. Each call
        /// moves the shared position.
        /// </summary>
        public MemoryStream StreamRead { get { _DataStream.Position = 0; return _DataStream; } }
        public MemoryStream StreamWrite { get { _DataStream.Position = _DataStream.Length; return _DataStream; } }

        private string _SubDir = "";
        public string SubDir { get { return _SubDir; } set { _SubDir = value; DoPropertyChanged(); FixFullName(); } }

        private string _FileName = "";

        public string FileName { get { return _FileName; } set { _FileName = value; DoPropertyChanged(); FixFullName(); } }

        private string? _FullFilename = null;
        /// <summary>
        /// Splits on the last backslash. Example: "a\b\c.bin" sets FileName "c.bin" and SubDir
        /// "a\b", while "c.bin" alone sets SubDir "". FileName is assigned first, so FullFilename
        /// is briefly rebuilt with the old SubDir.
        /// </summary>
        public string FullFilename { get { return _FullFilename; } set { var t = value.Split('\\'); FileName = t[t.Length - 1]; SubDir = t.Length > 1 ? value.Substring(0, value.Length - FileName.Length - 1) : ""; } }
        private void FixFullName()
        {
            string s = SubDir;
            if (s.Length > 0)
            {
                _FullFilename = $"{s}\\{FileName}";
            }
            else
            {
                _FullFilename = FileName;
            }
            DoPropertyChanged(nameof(FullFilename));
        }


        public static byte[] GetCryptKey(string pw)
        {
            // Returns the 32-byte SHA-256 of the UTF-8 bytes of "FILE" followed by pw.
            return System.Security.Cryptography.SHA256.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes("FILE" + pw));
        }





    }
}
