using DeviceGenerator;
using IXNEREN.Simuland4.Devices.Resources;
using System;
using System.Text;

namespace IXNEREN.Devices.Resources
{
    /// <summary>
    /// Dml Files are outdated and outmoded.
    /// </summary>
    public static class DmlFile
    {
        /// <summary>
        /// returns DmlFile Version with a UTF8 encoding to read it correctly.
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static byte[] GetConfig(ProductMios p)
        {
            string s = p.ToString();
            // Looks up the string resource "<product>_c". The configuration and status variants
            // share a product name and differ only in the suffix.
            string o = (string)DmlFiles.ResourceManager.GetObject(string.Format("{0}_c", s));
            // UTF8.GetBytes throws ArgumentNullException if the resource is missing or not a
            // string.
            return Encoding.UTF8.GetBytes(o);
        }
        /// <summary>
        /// returns DmlFile Status with a UTF8 encoding to read it correctly.
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static byte[] GetStatus(ProductMios p)
        {
            string s = p.ToString();
            string o = (string)DmlFiles.ResourceManager.GetObject(string.Format("{0}_s", s));
            return Encoding.UTF8.GetBytes(o);
        }
    }
}
