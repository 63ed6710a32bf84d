/*
 * A binary project file with a root directory and a crypt mode. It also offers a static reader
 * that opens a project file either as plain text or by decrypting it with AES. DecodeFile returns
 * a StreamReader in both cases, so callers read the result the same way.
 */
using IXNEREN.Share;
using System;
using System.IO;
using System.Security.Cryptography;
namespace IXNEREN.Projects
{
    public class File_Sim4 : File_Binary
    {
        public const int SIM4FILE_AES = 0x00EF0C01;

        private string _DirProjectRoot;
        public string DirProjectRoot
        {
            get { return _DirProjectRoot; }
            set
            {
                _DirProjectRoot = value;
                DoPropertyChanged("DirProjectRoot");
            }
        }

        private E_CryptMode _CryptMode;
        public E_CryptMode CryptMode
        {
            get { return _CryptMode; }
            set
            {
                _CryptMode = value;
                DoPropertyChanged("CryptMode");
            }
        }

        public static StreamReader DecodeFile(string fname, byte[] pwdHash)
        {
            // Decryption applies only when the name ends in "s" and a non-empty hash is given.
            // Otherwise, for example a name ending ".txt" or a null hash, the file is opened as
            // text.
            if (!fname.EndsWith("s") || pwdHash == null || pwdHash.Length < 1)
            {
                return new StreamReader(fname);
            }
            using (BinaryReader br = new BinaryReader(File.Open(fname, FileMode.Open)))
            {
                // An encrypted file must start with the SIM4FILE_AES marker as a 32-bit integer;
                // anything else aborts with an exception.
                if (br.ReadInt32() != SIM4FILE_AES) { throw new Exception("incorrect type of secured file"); }
                byte[] iv = br.ReadBytes(20);
                // The password hash is used directly as the key, so its length must be one AES
                // accepts: 16, 24 or 32 bytes.
                AesManaged aes = new AesManaged() { IV = iv, Key = pwdHash };
                ICryptoTransform d = aes.CreateDecryptor();
                const int chunk = 4096;
                // The whole plaintext is held in memory, starting at the file's length in
                // capacity. The returned reader works on this copy after the file is closed.
                MemoryStream ms = new MemoryStream((int)br.BaseStream.Length);
                byte[] data = new byte[chunk];
                int pos = 0;
                using (CryptoStream rs = new CryptoStream(br.BaseStream, d, CryptoStreamMode.Read))
                {
                    while (true)
                    {
                        int cnt = rs.Read(data, 0, data.Length);

                        // Read returns 0 at the end of the ciphertext, which ends the loop.
                        if (cnt < 1)
                        {
                            break;
                        }

                        ms.Write(data, 0, cnt);
                        pos += cnt;
                    }
                }
                // Rewound so the reader starts at the first decrypted byte.
                ms.Position = 0;
                return new StreamReader(ms);
            }
        }
    }
}
