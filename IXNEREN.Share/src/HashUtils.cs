using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace IXNEREN.Share
{
    /// <summary>
    /// File hashing helpers. They report failure through the return value instead of throwing.
    /// </summary>
    public static class HashUtils
    {
        // Function for calculating SHA256 hash
        public static bool CalculateSHA256(
            string filePath, out string hash)
        {
            // Create a string to store the calculated hash
            hash = string.Empty;

            // Check if file exists
            if (File.Exists(filePath) == false)
            {
                // A missing file returns false and leaves hash empty.
                return false;
            }

            try
            {
                // Create a file stream with a large read buffer
                using (FileStream fileStream =
                    new FileStream(
                        filePath,
                        FileMode.Open,
                        FileAccess.Read,
                        FileShare.Read,
                        bufferSize: 8*1024*1024
                        )
                    )
                {
                    // Create a SHA256 hash object (you can use other types here, not only SHA256)
                    using (SHA256 hashObj = new SHA256Cng())
                    {
                        // Calculate hash
                        byte[] hashBytes =
                            hashObj.ComputeHash(fileStream);

                        // Create a new Stringbuilder to collect the bytes
                        // and create a string
                        StringBuilder sb = new StringBuilder();

                        // Loop through each byte of the hashed data 
                        // and format each one as a two-digit hexadecimal string
                        for (int i = 0; i < hashBytes.Length; i++)
                        {
                            // hash is reassigned on every byte, so after the loop it holds all
                            // bytes as uppercase hex: 64 characters for SHA-256.
                            hash =
                            sb.Append(hashBytes[i].ToString("x2").ToUpper()).ToString();
                        }

                        // Return the hash
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                // Read errors such as denied access return false. hash may then be empty.
                return false;
            }
        }

    }






}
