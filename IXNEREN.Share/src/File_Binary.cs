/*
 * Concrete in-memory file that can hash its content and copy content from another instance.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace IXNEREN.Share
{
    public class File_Binary : File_Base
    {
        private static System.Security.Cryptography.MD5 _HashMD5;
        private static System.Security.Cryptography.SHA1 _HashSHA1;

        /// <summary>
        /// MD5 and SHA1 instances are created on first use and shared by all callers. SHA512 is
        /// created for each call and disposed afterwards.
        /// </summary>
        public static System.Security.Cryptography.MD5 HashMD5 { get { if (_HashMD5 == null) { _HashMD5 = System.Security.Cryptography.MD5.Create(); } return _HashMD5; } }
        public static System.Security.Cryptography.SHA1 HashSHA1 { get { if (_HashSHA1 == null) { _HashSHA1 = System.Security.Cryptography.SHA1.Create(); } return _HashSHA1; } }

        public static byte[] GetDataHash(File_Binary f, Files.E_HashType h)
        {
            switch (h)
            {
                case Files.E_HashType.MD5:
                    // StreamRead rewinds first, so the hash covers the whole content. The stream's
                    // position is left at the end.
                    return HashMD5.ComputeHash(f.StreamRead);
                case Files.E_HashType.SHA1:
                    return HashSHA1.ComputeHash(f.StreamRead);
                case Files.E_HashType.SHA512:
                    using (var sha512 = System.Security.Cryptography.SHA512.Create()) return sha512.ComputeHash(f.StreamRead);
            }
            // Any hash type not listed above throws.
            throw new NotImplementedException();

        }
        public byte[] GetDataHash(Files.E_HashType h)
        {
            return GetDataHash(this, h);
        }

        public void CopyDataFrom(File_Binary src)
        {
            // Truncates to zero first, so StreamWrite then positions at 0. The result is a full
            // replacement of the content rather than an append.
            StreamWrite.SetLength(0);
            src.StreamRead.CopyTo(StreamWrite);
        }


        public override string ToString()
        {
            return $"{FullFilename}";
        }

    }
}
