using DeviceGenerator;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices.Resources;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace IXNEREN.Devices.Resources
{
    /// <summary>
    /// Returns device model of the firmware stock configurations for use inside Bulk/Simuland/Factory.
    /// </summary>
    public static class ModelDevice
    {
        /// <summary>
        /// Returns the device model of the latest firmware stock configuration inside Bulk/Simuland/Factory.
        /// </summary>
        /// <param name="p">Product</param>
        /// <param name="v">Firmware Version</param>
        public static X_DeviceIxneren GetModel(ProductIxneren p, int v)
        {
            // Sort our array for configs
            List<string> l = new List<string>(typeof(ModelDevices)
                .GetProperties(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static |
                System.Reflection.BindingFlags.GetProperty).Select(s => s.Name));
            l.Remove("ResourceManager");
            l.Remove("Culture");
            l.Sort();

            string pstr = p.ToString();
            // Get List of configs with similar product firmwares
            List<string> c = new List<string>(l.Where(w => w.StartsWith(string.Format("{0}_", pstr))));
            List<int> l2 = new List<int>(from s in c select int.Parse(s.Substring(s.Length - 3, 3)));

            // Default selection
            int m = 0;
            if (l2.Count() >= 1)
            {
                // We may be in backwards compatibility mode.
                m = l2.IndexOf(l2.Last());
            }
            else
            {
                // No model available for this product
                throw new Exception("FixMe");
            }

            string o = c[m];

            // GetString returns null for a missing name, and then GetBytes throws.
            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(ModelDevices.ResourceManager.GetString(o)));

            XmlSerializer serializer = new XmlSerializer(typeof(X_DeviceIxneren));

            X_DeviceIxneren devicemodel = (X_DeviceIxneren)serializer.Deserialize(ms);

            // Update enum category of all ports. Fixes issues with old, out of date DevFiles.
            DeviceGenerator.E_PortCategory cat = p.GetPortCategory();
            foreach (X_Port port in devicemodel.Ports)
            {
                port.PortCategory = cat;
            }

            return devicemodel;
        }

        /// <summary>
        /// Same lookup as the IXNEREN overload, but the port categories are not rewritten. v is
        /// unused here as well.
        /// </summary>
        public static X_DeviceMios GetModel(ProductMios p, int v)
        {
            // Sort our array for configs
            List<string> l = new List<string>(typeof(ModelDevices)
                .GetProperties(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static |
                System.Reflection.BindingFlags.GetProperty).Select(s => s.Name));
            l.Remove("ResourceManager");
            l.Remove("Culture");
            l.Sort();

            string pstr = p.ToString();
            // Get List of configs with similar product firmwares
            List<string> c = new List<string>(l.Where(w => w.StartsWith(string.Format("{0}_", pstr))));
            List<int> l2 = new List<int>(from s in c select int.Parse(s.Substring(s.Length - 3, 3)));

            // Default selection
            int m = 0;
            if (l2.Count() >= 1)
            {
                // We may be in backwards compatibility mode.
                m = l2.IndexOf(l2.Last());
            }
            else
            {
                // No model available for this product
                throw new Exception("FixMe");
            }

            string o = c[m];

            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(ModelDevices.ResourceManager.GetString(o)));

            XmlSerializer serializer = new XmlSerializer(typeof(X_DeviceMios));

            X_DeviceMios devicemodel = (X_DeviceMios)serializer.Deserialize(ms);
            return devicemodel;
        }
    }
}
