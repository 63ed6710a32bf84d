/*
 * Manual experiments kept with the application: writing a file through directory and zip storage,
 * building a text file by repeating a template, an AES encrypt and decrypt round trip,
 * deserializing device model XML and querying a firmware list. Test, TestForm and TestThread have
 * empty bodies; each of the other methods stands alone and keeps only local state.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.IO.Compression;

using DeviceGenerator;
using IXNEREN.Devices;
using IXNEREN.Devices.Resources;
using IXNEREN.Projects;
using IXNEREN.Share;

namespace IXNEREN.Simuland4
{
    public abstract class TestSim4
    {
        public static void Test()
        {

        }

        private static void TestFile()
        {
            //
            // Create new storage
            //

            Storage_Directory st1 = new Storage_Directory("d:\\work");
            // Both storages receive the same file: the directory gets the binary form from
            // GetBinaryFile, the zip gets the File_Sim4t object itself, and both are closed at the
            // end, the zip first.
            Storage_ZipFile st2 = Storage_ZipFile.Create("D:\\work\\myzip.zip");

            //
            // File
            //
            File_Sim4t file = new File_Sim4t();

            file.FileName = "soubor4.txt";
            Header_Sim4t_Crypt header = new Header_Sim4t_Crypt();
            // IV and key are generated on the header before it is attached and before any data is
            // written to StreamWrite.
            header.GenerateCryptIv();
            header.GenerateCryptKey( new byte[] { 0x00, 0x00, 0x00 } );

            file.Header = header;
            file.StreamWrite.WriteByte(4);

            st1.SaveFile(file.GetBinaryFile() );
            st2.SaveFile(file);
            st2.Close();st1.Close();
        }

        public static void TestForm()
        {
        }

        private static void TestThread()
        {
        }

        private static void CreateOffline()
        {
            List<string> lst = new List<string>();

            // The template is re-read for each b from 32 to 63 and every MiosEventTableConfig[7]
            // reference is changed to index b, so the output holds 32 consecutive copies.
            for (int b = 32; b < 64; b++)
            {
                string[] tmp = File.ReadAllLines("d:\\work\\tmp.txt");

                for (int a = 0; a < tmp.Length; a++)
                {
                    tmp[a] = tmp[a].Replace("MiosEventTableConfig[7]", string.Format("MiosEventTableConfig[{0}]", b));
                }

                lst.AddRange(tmp);
            }

            File.WriteAllLines("d:\\work\\tmp1.txt", lst.ToArray());
        }

        private static void AesTest()
        {
            AesManaged cry = new AesManaged();

            AesCryptoServiceProvider crl = new AesCryptoServiceProvider();

            crl.GenerateIV();

            SHA256 hash = SHA256.Create();
            Byte[] hashvalue = hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes("tester"));
            hashvalue.ToArray<byte>();

            // The key is the 32-byte SHA-256 digest of a UTF-8 string, which makes this AES-256;
            // the IV comes from the separate provider's GenerateIV.
            cry.Key = hashvalue;
            cry.IV = crl.IV;

            ICryptoTransform crt = cry.CreateEncryptor();

            byte[] crypted;

            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (CryptoStream CryptoStream = new CryptoStream(memoryStream,
                  crt, CryptoStreamMode.Write))
                {
                    using (StreamWriter stem = new StreamWriter(CryptoStream))
                    {
                        stem.Write("tester");
                    }

                    // The array is taken after the StreamWriter is disposed, which also disposes
                    // the CryptoStream and so flushes the final padded block into memoryStream;
                    // taken earlier it would miss that block.
                    crypted = memoryStream.ToArray();
                }
            }

            ICryptoTransform d = cry.CreateDecryptor();
            // Decryption uses the same key and IV and reads the whole plaintext back through the
            // stream.
            using (MemoryStream msDecrypt = new MemoryStream(crypted))
            {
                using (CryptoStream cs = new CryptoStream(msDecrypt, d, CryptoStreamMode.Read))
                {
                    using (StreamReader reader = new StreamReader(cs))
                    {
                        reader.ReadToEnd().ToCharArray();                        
                    }
                }
            }
        }

        private static void ModelTest()
        {
            // Any failure while reading or deserializing either file is caught below.
            try
            {
                // Product a Modelu
                X_DeviceIxneren x1 = null;
                using (StreamReader reader = new StreamReader(@"D:\work\test.txt"))
                {
                    XmlSerializer xmlS = new XmlSerializer(typeof(X_DeviceIxneren));
                    x1 = (X_DeviceIxneren)xmlS.Deserialize(reader);
                }

                X_DeviceMios x2 = null;
                using (StreamReader reader = new StreamReader(@"D:\work\test2.txt"))
                {
                    XmlSerializer xmlS = new XmlSerializer(typeof(X_DeviceMios));
                    x2 = (X_DeviceMios)xmlS.Deserialize(reader);
                }

                // Product, Version and Name of each model's Product are read, which checks that
                // deserialization filled them.
                x1.Product.Product.ToString();
                x1.Product.Version.ToString();
                x1.Product.Name.ToArray<char>();

                x2.Product.Product.ToString();
                x2.Product.Version.ToString();
                x2.Product.Name.ToArray<char>();
            }
            catch (System.Exception x)
            {
                x.ToString();
            }
        }

        // Firmware list
        private static void FirmwareListTest()
        {
            DeviceConfigHelper.GetFirmwareList(ProductIxneren.MOXA_MEBM_F0920).ToString();
        }
    }
}
