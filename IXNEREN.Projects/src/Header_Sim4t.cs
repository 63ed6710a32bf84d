/*
 * Defines the header stored ahead of a Sim4t file's payload and how that payload is encoded.
 * DetectHeader peeks at the first byte and creates either the Normal variant, which copies data
 * unchanged, or the Crypt variant, which uses AES. Each variant writes its type byte through the
 * base class, then its own big-endian length, hash length and hash fields. Before writing, Update
 * fills the hash and length from the File_Sim4t; after loading, Check compares them with the data.
 * The Crypt variant needs its key from GenerateCryptKey, and its IV from GenerateCryptIv or
 * ReadFrom, before data is encoded or decoded.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using IXNEREN.Share;
using IXNEREN.Share.Files;

namespace IXNEREN.Projects
{
    /// <summary>
    /// The base class carries no type byte of its own, and its encode and decode methods throw. It
    /// is only usable through a subclass that overrides HeaderType.
    /// </summary>
    public class Header_Sim4t_Base : Header_Base
    {
        /// <summary>
        /// Identifies the File Header Format
        /// </summary>
        public static readonly byte HeaderType_Normal = 0x02;
        public static readonly byte HeaderType_Crypt = 0x03;
        public static readonly E_HashType DefaultHashType = E_HashType.SHA512;

        #region HeaderType

        public virtual byte HeaderType
        {
            get
            {
                // WriteTo and ReadFrom both read HeaderType, so calling either on the base class
                // throws here.
                throw new InvalidDataException("HeaderType for BASE should not be read");
            }
        }

        #endregion

        #region ReadWrite

        public virtual void WriteTo(MemoryStream dst)
        {
            dst.WriteByte(HeaderType);
        }
        public override void ReadFrom(MemoryStream src)
        {
            // At end of stream ReadByte returns -1, which casts to 0xFF; that matches no type and
            // throws.
            byte fHeaderType = (byte)src.ReadByte();
            if (fHeaderType != HeaderType) throw new InvalidDataException("Invalid HeaderType");
        }
        public static Header_Sim4t_Base DetectHeader(MemoryStream src)
        {
            // Peeks the type byte and seeks back one byte, so the chosen header's ReadFrom reads
            // it again. Unknown values, including 0xFF at end of stream, return null.
            byte HeaderType = (byte)src.ReadByte();
            src.Seek(-1, SeekOrigin.Current);

            if (HeaderType == HeaderType_Normal) return new Header_Sim4t_Normal();
            if (HeaderType == HeaderType_Crypt) return new Header_Sim4t_Crypt();
            return null;
        }
        #endregion


        #region Security

        /// <summary>
        /// The base Update and Check do nothing, so subclasses call them only to keep the chain.
        /// </summary>
        public virtual void Update(File_Sim4t f)
        {

        }
        public virtual void EncodeData(MemoryStream src, MemoryStream dst)
        {
            throw new NotSupportedException();
        }
        public virtual void DecodeData(MemoryStream src, MemoryStream dst)
        {
            throw new NotSupportedException();
        }
        public virtual void Check(File_Sim4t f)
        {

        }
        #endregion


    }

    public class Header_Sim4t_Crypt : Header_Sim4t_Base
    {


        private int _DataLength;
        private int _BlockSize;
        private int _KeySize;
        private int _HashLength;
        private byte[] _HashData;
        byte _IVLength;
        private byte[] _IVData;

        Aes _CryptEngine;
        /// <summary>
        /// The AES engine uses a 128-bit block, a 256-bit key and CBC mode. BlockSize and KeySize
        /// mirror it, so WriteTo records 16 and 32 bytes.
        /// </summary>
        public Header_Sim4t_Crypt()
        {
          
            var aes = System.Security.Cryptography.Aes.Create();
            aes.BlockSize = 128;
            aes.KeySize = 256;
            aes.Mode = CipherMode.CBC;

            _CryptEngine = aes;
            BlockSize = aes.BlockSize;
            KeySize = aes.KeySize;
            _CryptEngine = aes;

        }
        public override byte HeaderType
        {
            get
            {
                return HeaderType_Crypt;
            }
        }

        #region Prop

        public int DataLength
        {
            get { return _DataLength; }
            set
            {
                _DataLength = value;
                DoPropertyChanged("DataLength");
            }
        }

        public int BlockSize
        {
            get { return _BlockSize; }
            set
            {
                // The range is in bits. ReadFrom multiplies the stored byte by 8, so a stored 16
                // becomes 128, and any stored value above 128 throws here.
                if (value < 1 || value > 1024) throw new InvalidDataException("BlockSize allowed between 1 and 1024");
                _BlockSize = value;
                DoPropertyChanged("BlockSize");
            }
        }

        public int KeySize
        {
            get { return _KeySize; }
            set
            {
                if (value < 1 || value > 1024) throw new InvalidDataException("KeySize allowed between 1 and 1024");
                _KeySize = value;
                DoPropertyChanged("KeySize");
            }
        }

        public int HashLength
        {
            get { return _HashLength; }
            set
            {
                if (value < 1 || value > 200) throw new InvalidDataException("HashLength allowed between 1 and 200");
                _HashLength = value;
                DoPropertyChanged("HashLength");
            }
        }

        public byte[] HashData
        {
            get { return _HashData; }
            set
            {
                _HashData = value;
                DoPropertyChanged("HashData");
            }
        }

        public byte IVLength
        {
            get { return _IVLength; }
            set
            {
                // The IV length is limited to 200 bytes.
                if (value < 0 || value > 200) throw new InvalidDataException("IVLength allowed between 0 and 200");
                _IVLength = value;
                DoPropertyChanged("IVLength");
            }
        }

        public byte[] IVData
        {
            get { return _IVData; }
            set
            {
                _IVData = value;
                DoPropertyChanged("IVData");
            }
        }

        protected Aes CryptEngine
        {
            get { return _CryptEngine; }
        }
        #endregion

        /// <summary>
        /// The engine makes a random IV, and IVData keeps it so that WriteTo stores it for
        /// decoding.
        /// </summary>
        public void GenerateCryptIv()
        {

            CryptEngine.GenerateIV();
            IVData = CryptEngine.IV;

        }
        /// <summary>
        /// Fills the engine's key length by repeating kk. For a 256-bit key the buffer is 32 bytes,
        /// so a 20-byte kk gives bytes 0–19 followed by bytes 0–11. An empty kk throws
        /// DivideByZeroException from the modulo.
        /// </summary>
        public void GenerateCryptKey(byte[] kk)
        {

            var buff = new byte[CryptEngine.KeySize / 8];
            for (int i = 0; i < buff.Length; i++) buff[i] = kk[i % kk.Length];

            CryptEngine.Key = buff;
        }
        #region ReadWrite
        /// <summary>
        /// The layout is: type byte, DataLength as four big-endian bytes (1000 gives 00 00 03 E8),
        /// hash length, block size in bytes, key size in bytes, IV length, two zero bytes, the
        /// hash, then the IV.
        /// </summary>
        public override void WriteTo(MemoryStream dst)
        {
            base.WriteTo(dst);
            dst.WriteByte((byte)((DataLength >> 24) & 0xFF));
            dst.WriteByte((byte)((DataLength >> 16) & 0xFF));
            dst.WriteByte((byte)((DataLength >> 8) & 0xFF));
            dst.WriteByte((byte)((DataLength >> 0) & 0xFF));

            dst.WriteByte((byte)HashLength);
            dst.WriteByte((byte)(BlockSize / 8));
            dst.WriteByte((byte)(KeySize / 8));
            dst.WriteByte((byte)IVLength);
            for (int i = 0; i < 2; i++) dst.WriteByte(0);
            dst.Write(HashData, 0, HashData.Length);
            dst.Write(IVData, 0, IVData.Length);

        }
        /// <summary>
        /// Reads fields in the same order WriteTo wrote them. BlockSize and KeySize are only
        /// recorded, and the engine keeps the sizes set by the constructor. The IV read from the
        /// file is loaded into the engine so decryption matches encryption, but the key must still
        /// be set by GenerateCryptKey.
        /// </summary>
        public override void ReadFrom(MemoryStream src)
        {
            base.ReadFrom(src);
            int fDataLength = 0;
            fDataLength |= src.ReadByte() << 24;
            fDataLength |= src.ReadByte() << 16;
            fDataLength |= src.ReadByte() << 8;
            fDataLength |= src.ReadByte() << 0;
            DataLength = fDataLength;

            HashLength = (byte)src.ReadByte();


            BlockSize = src.ReadByte() * 8;
            KeySize = src.ReadByte() * 8;
            IVLength = (byte)src.ReadByte();
            for (int i = 0; i < 2; i++) src.ReadByte();
            byte[] fHashData = new byte[HashLength];
            src.Read(fHashData, 0, fHashData.Length);
            HashData = fHashData;
            byte[] fIvData = new byte[IVLength];
            src.Read(fIvData, 0, fIvData.Length);
            IVData = fIvData;
            CryptEngine.IV = IVData;

        }
        #endregion


        #region Security
        /// <summary>
        /// The SHA512 hash is 64 bytes, well inside the 1–200 range. IVLength is taken from IVData,
        /// so GenerateCryptIv must run first; otherwise IVData is null and this throws.
        /// </summary>
        public override void Update(File_Sim4t f)
        {
            base.Update(f);
            HashData = f.GetDataHash(DefaultHashType);
            HashLength = (byte)HashData.Length;
            DataLength = (int)f.StreamWrite.Length;
            IVLength = (byte)IVData.Length;

        }

        /// <summary>
        /// ToArray encrypts the whole source buffer whatever its position. FlushFinalBlock emits
        /// the padded last block, and the CryptoStream is left unclosed so dst stays open.
        /// </summary>
        public override void EncodeData(MemoryStream src, MemoryStream dst)
        {
            var fDst = new CryptoStream(dst, CryptEngine.CreateEncryptor(), CryptoStreamMode.Write);
            var buff = src.ToArray();
            fDst.Write(buff, 0, buff.Length);
            fDst.FlushFinalBlock();
        }
        /// <summary>
        /// Reads exactly DataLength plain bytes, looping because Read may return fewer, and stops
        /// early at end of data. The full buffer is always written, so short data leaves trailing
        /// zeros. Closing the CryptoStream also closes src.
        /// </summary>
        public override void DecodeData(MemoryStream src, MemoryStream dst)
        {
            var fSrc = new CryptoStream(src, CryptEngine.CreateDecryptor(), CryptoStreamMode.Read);
            byte[] buff = new byte[DataLength];
            int fRead = 0;
            while (fRead < buff.Length)
            {
                int n = fSrc.Read(buff, fRead, buff.Length - fRead);
                if (n <= 0) break;
                fRead += n;
            }
            fSrc.Close();
            dst.Write(buff, 0, buff.Length);


        }

        /// <summary>
        /// The hash is recomputed over the loaded data and must equal the stored hash and its
        /// stored length byte. DataLength must also equal the length of f.StreamRead.
        /// </summary>
        public override void Check(File_Sim4t f)
        {
            base.Check(f);
            var fHash = f.GetDataHash(DefaultHashType);
            if (HashData == null || fHash == null || !HashData.SequenceEqual(fHash) || (HashLength != (byte)HashData.Length)) throw new InvalidDataException("Invalid Hash");
            if (DataLength != f.StreamRead.Length) throw new InvalidDataException("Invalid DataLength");

        }
        #endregion

    }

    /// <summary>
    /// The payload is stored unencoded. The header is the type byte, DataLength as four big-endian
    /// bytes, HashLength, six zero bytes, then the hash.
    /// </summary>
    public class Header_Sim4t_Normal : Header_Sim4t_Base
    {
        public override byte HeaderType => HeaderType_Normal;


        #region Prop

        int _DataLength;
        public int DataLength
        {
            get { return _DataLength; }
            set
            {
                _DataLength = value;
                DoPropertyChanged("DataLength");
            }
        }

        byte _HashLength;
        public byte HashLength
        {
            get { return _HashLength; }
            set
            {
                if (value < 1 || value > 200) throw new InvalidDataException("HashLength allowed between 1 and 200");
                _HashLength = value;
                DoPropertyChanged("HashLength");
            }
        }

        byte[] _HashData;
        public byte[] HashData
        {
            get { return _HashData; }
            set
            {
                _HashData = value;
                DoPropertyChanged("HashData");
            }
        }

        #endregion


        public override void WriteTo(MemoryStream dst)
        {
            base.WriteTo(dst);
            dst.WriteByte((byte)((DataLength >> 24) & 0xFF));
            dst.WriteByte((byte)((DataLength >> 16) & 0xFF));
            dst.WriteByte((byte)((DataLength >> 8) & 0xFF));
            dst.WriteByte((byte)((DataLength >> 0) & 0xFF));
            dst.WriteByte(HashLength);

            for (int i = 0; i < 6; i++) dst.WriteByte(0);
            dst.Write(HashData, 0, HashData.Length);

        }

        public override void ReadFrom(MemoryStream src)
        {
            base.ReadFrom(src);
            int fDataLength = 0;
            fDataLength |= src.ReadByte() << 24;
            fDataLength |= src.ReadByte() << 16;
            fDataLength |= src.ReadByte() << 8;
            fDataLength |= src.ReadByte() << 0;
            DataLength = fDataLength;
            
            HashLength = (byte)src.ReadByte();
            for (int i = 0; i < 6; i++) src.ReadByte();
            byte[] fHashData = new byte[HashLength];
            src.Read(fHashData, 0, fHashData.Length);
            HashData = fHashData;
        }

        #region Security
        public override void Update(File_Sim4t f)
        {
            base.Update(f);
            HashData = f.GetDataHash(DefaultHashType);
            HashLength = (byte)HashData.Length;
            DataLength = (int)f.StreamWrite.Length;

        }

        /// <summary>
        /// MemoryStream.WriteTo copies the whole buffer regardless of src's position.
        /// </summary>
        public override void EncodeData(MemoryStream src, MemoryStream dst)
        {
            src.WriteTo(dst);
        }
        /// <summary>
        /// Copies from src's current position to its end in 512-byte chunks. Unlike the Crypt
        /// variant, the copy is not limited to DataLength.
        /// </summary>
        public override void DecodeData(MemoryStream src, MemoryStream dst)
        {
            byte[] buff = new byte[512];

            while (true)
            {
                int n = src.Read(buff, 0, buff.Length);
                if (n <= 0) break;
                dst.Write(buff, 0, n);
            }

        }

        public override void Check(File_Sim4t f)
        {
            base.Check(f);
            var fHash = f.GetDataHash(DefaultHashType);
            if (HashData == null || fHash == null || !HashData.SequenceEqual(fHash) || (HashLength != (byte)HashData.Length)) throw new InvalidDataException("Invalid Hash");
            if (DataLength != f.StreamRead.Length) throw new InvalidDataException("Invalid DataLength");

        }
        #endregion
    }
}
