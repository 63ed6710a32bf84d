using DeviceGenerator;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.Devices.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace IXNEREN.Devices.Resources
{
    /// <summary>
    /// DeviceConfigHelper contains a series of methods to get device configurations or check to see available firmware upgrades.
    /// </summary>
    public static class DeviceConfigHelper
    {
        /// <summary>
        /// Returns the stock firmware configuration matching the version provided.
        /// For versions above 57 the closest earlier configuration is returned.
        /// </summary>
        /// <param name="v">Version to check back from</param>
        /// <param name="p">Product needing checked</param>
        /// <returns>Byte array of the matching firmware configuration</returns>
        public static byte[] GetConfig(ProductIxneren p, int v)
        {
            // Sort our array for configs
            List<string> l = new List<string>(typeof(DeviceConfigs)
                .GetProperties(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static |
                System.Reflection.BindingFlags.GetProperty).Select(s => s.Name));
            // The generated resource class exposes these two non-resource properties. They are
            // removed so that only configuration names remain.
            l.Remove("ResourceManager");
            l.Remove("Culture");
            // The ordinal sort keeps versions ascending only because every name ends in a
            // three-digit, zero-padded version. The later Last() and IndexOf lookups depend on
            // that order.
            l.Sort();

            string pstr = p.ToString();

            // Get List of configs with similar product firmwares
            List<string> c = new List<string>(l.Where(w => w.StartsWith(string.Format("{0}_v", pstr))));
            // The version is taken from the last three characters. For example, "Fc_v057" gives
            // 57. A name without three trailing digits makes int.Parse throw FormatException.
            List<int> l2 = new List<int>(from s in c select int.Parse(s.Substring(s.Length - 3, 3)));

            // Just do a == check INITIALLY to make sure we have no exact matches
            IEnumerable<int> q = from w in l2
                                 where w == v
                                 select w;
            // Up to 57 only an exact version is accepted. Above 57 the highest stored version at
            // or below v is used instead. For example, asking for 59 with 057 and 058 stored
            // returns 058.
            if (v > 57)
            {
                q = from w in l2
                    where w <= v
                    select w;
            }

            // Default selection
            int m = 0;
            // With no exact match, and no earlier match above 57, this throws instead of returning
            // a default.
            if (q.Count() >= 1)
            {
                // We may be in backwards compatibility mode.
                m = l2.IndexOf(q.Last());
            }
            else
            {
                // No configuration available for this version
                throw new DeviceNoDefaultConfigException(p, v);
            }

            // l2 is built from c in the same order, so an index into l2 selects the matching name
            // in c.
            string o = c[m];
            return (byte[])DeviceConfigs.ResourceManager.GetObject(o);
        }

        /// <summary>
        /// Finds closest matching stock firmware configuration at or below the version provided.
        ///
        /// Returns null when no such configuration exists.
        /// </summary>
        /// <param name="v">Version to check back from</param>
        /// <param name="p">Product needing checked</param>
        /// <param name="resolvedVersion">Returned closest matching version</param>
        /// <returns>Closest matching firmware available</returns>
        public static byte[] GetClosestConfig(ProductIxneren p, int v, out int resolvedVersion)
        {
            // resolvedVersion stays 0 whenever null is returned.
            resolvedVersion = 0;
            // Sort our array for configs
            List<string> l = new List<string>(typeof(DeviceConfigs)
                .GetProperties(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static |
                System.Reflection.BindingFlags.GetProperty).Select(s => s.Name));
            l.Remove("ResourceManager");
            l.Remove("Culture");
            l.Sort();

            string pstr = p.ToString();

            // Get List of configs with similar product firmwares
            l = new List<string>(l.Where(w => w.StartsWith(string.Format("{0}_v", pstr))));
            if (l.Count == 0)
            {
                return null;
            }
            // If any name lacks a three-digit suffix, int.Parse throws here rather than the method
            // returning null.
            List<int> l2 = new List<int>(from s in l select int.Parse(s.Substring(s.Length - 3, 3)));

            IEnumerable<int> q = (from w in l2
                                 where w <= v
                                 select w);
            if(!q.Any())
            {
                return null;
            }
            // Because of the ascending sort, Last() is the highest version at or below v. For
            // example, v = 50 with 040 and 045 stored gives 45.
            resolvedVersion = q.Last();

            int m = l2.IndexOf(resolvedVersion);

            string o = l[m];
            return (byte[])DeviceConfigs.ResourceManager.GetObject(o);
        }

        /// <summary>
        /// Lists the stored versions for a product in ascending order. Version 59 is added when 57
        /// exists, even though no 59 resource is matched, and the IXNEREN GetConfig then maps 59 to
        /// the nearest earlier configuration.
        /// </summary>
        public static int[] GetFirmwareList( ProductIxneren p)
        {
            List<string> l = new List<string>(typeof(DeviceConfigs)
              .GetProperties(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static |
              System.Reflection.BindingFlags.GetProperty).Select(s => s.Name));
            l.Remove("ResourceManager");
            l.Remove("Culture");
            l.Sort();
            string pstr = p.ToString();

            List<string> c = new List<string>(l.Where(w => w.StartsWith(string.Format("{0}_v", pstr))));
            List<int> l2 = new List<int>(from s in c select int.Parse(s.Substring(s.Length - 3, 3)));

            if(l2.Contains(57))
            {
                if (l2.Contains(58))
                {
                    // 59 is placed right after 58, or right after 57 if 58 is absent. For example,
                    // [56, 57, 58] becomes [56, 57, 58, 59]. If 59 is already stored, it appears
                    // twice.
                    l2.Insert(l2.IndexOf(58) + 1, 59);
                }
                else
                {
                    l2.Insert(l2.IndexOf(57) + 1, 59);
                }
            }

            return l2.ToArray();
        }

        /// <summary>
        /// Unlike the IXNEREN list, no extra version is added here.
        /// </summary>
        public static int[] GetFirmwareMiosList(ProductMios p)
        {
            List<string> l = new List<string>(typeof(DeviceConfigs)
              .GetProperties(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static |
              System.Reflection.BindingFlags.GetProperty).Select(s => s.Name));
            l.Remove("ResourceManager");
            l.Remove("Culture");
            l.Sort();
            string pstr = p.ToString();

            List<string> c = new List<string>(l.Where(w => w.StartsWith(string.Format("{0}_v", pstr))));
            List<int> l2 = new List<int>(from s in c select int.Parse(s.Substring(s.Length - 3, 3)));

            return l2.ToArray();
        }

        /// <summary>
        /// Returns the stock firmware configuration matching the version provided.
        /// </summary>
        /// <param name="p">Product</param>
        /// <param name="v">Firmware Version</param>
        /// <returns></returns>
        public static byte[] GetConfig(ProductMios p, int v)
        {
            // Sort our array for configs
            List<string> l = new List<string>(typeof(DeviceConfigs)
                .GetProperties(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static |
                System.Reflection.BindingFlags.GetProperty).Select(s => s.Name));
            l.Remove("ResourceManager");
            l.Remove("Culture");
            l.Sort();

            string pstr = p.ToString();
            // Get List of configs with similar product firmwares
            List<string> c = new List<string>(l.Where(w => w.StartsWith(string.Format("{0}_v", pstr))));
            List<int> l2 = new List<int>(from s in c select int.Parse(s.Substring(s.Length - 3, 3)));

            // Just do a == check INITIALLY to make sure we have no exact matches
            IEnumerable<int> q = from w in l2
                                 where w == v
                                 select w;

            // Default selection
            int m = 0;
            // MIOS products accept only an exact version match; there is no fallback to an earlier
            // one.
            if (q.Count() >= 1)
            {
                // We may be in backwards compatibility mode.
                m = l2.IndexOf(q.Last());
            }
            else
            {
                // No configuration available for this version
                throw new DeviceNoDefaultConfigException(p, v);
            }

            string o = c[m];
            return (byte[])DeviceConfigs.ResourceManager.GetObject(o);
        }


        /// <summary>
        /// Returns last configuration version supported for a product.
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static int GetLastVersion(ProductIxneren p)
        {
            // These numbers are fixed here, not read from the stored resources. They can therefore
            // disagree with GetFirmwareList and with the upper bound in isValidDevice. A product
            // not listed gets the highest version of its stored configurations.
            switch(p)
            {
                case ProductIxneren.U123G:
                case ProductIxneren.U456G:
                case ProductIxneren.E123G:
                case ProductIxneren.E456G:
                    return 40;

                case ProductIxneren.NotSW:
                    return 36;

                case ProductIxneren.FSI_Station:
                    return 6;

                case ProductIxneren.OBRETO_OneWire:
                    return 18;

                case ProductIxneren.OBRETO:
                case ProductIxneren.OBRETO_Plain:
                case ProductIxneren.OBRETO_4_20mA:
                case ProductIxneren.OBRETO_TempAlarm:
                case ProductIxneren.OBRETO_Input:
                case ProductIxneren.OBRETO_Output:
                case ProductIxneren.OBRETO_PNP:
                case ProductIxneren.OBRETO_FMA:
                    return 17;

                case ProductIxneren.OBRETO_Temp:
                case ProductIxneren.OBRETO_Current:
                case ProductIxneren.OBRETO_Light:
                    return 21;

                case ProductIxneren.OBRETO_Light_PIC:
                    return 23;

                case ProductIxneren.OBRETO_Inputx2:
                case ProductIxneren.OBRETO_Outputx2:
                case ProductIxneren.OBRETO_Humidity:
                case ProductIxneren.OBRETO_Plainx2:
                    return 18;

                case ProductIxneren.Cradlepoint:
                    return 4;

                case ProductIxneren.E9:
                case ProductIxneren.E11:
                case ProductIxneren.E21:
                case ProductIxneren.E33:
                case ProductIxneren.E36:
                    return 3;

                case ProductIxneren.Ethernet_Converterm:
                    return 21;

                case ProductIxneren.e0000_mast:
                    return 54;

                case ProductIxneren.Ethernet_Converter:
                    return 33;

                case ProductIxneren.Ethernet_Converteri:
                    return 37;

                case ProductIxneren.ekvk09_mast:
                    return 40;

                case ProductIxneren.ekv10_ptp:
                case ProductIxneren.e0401_cl:
                    return 42;

                case ProductIxneren.Ethernet_Converterix:
                    return 35;

                case ProductIxneren.ekv10_u:
                    return 22;

                case ProductIxneren.ekv09_u:
                    return 44;

                case ProductIxneren.ek800:
                    return 50;

                case ProductIxneren.e0803:
                case ProductIxneren.e8008:
                case ProductIxneren.e0803_ptp:
                case ProductIxneren.e8009_PTP:
                    return 54;

                case ProductIxneren.e0401:
                case ProductIxneren.e0401_ptp:
                case ProductIxneren.e0805:
                case ProductIxneren.e0805_ptp:
                case ProductIxneren.e8009_MOD:
                case ProductIxneren.e0808:
                case ProductIxneren.e8040:
                case ProductIxneren.e0808_ptp:
                case ProductIxneren.e0880:
                case ProductIxneren.e0908:
                case ProductIxneren.e0908_ptp:
                case ProductIxneren.ekv11:
                    return 60;

                case ProductIxneren.MDI1:
                case ProductIxneren.MDI2:
                    return 62;

                case ProductIxneren.E011_EIP:
                    return 72;

                case ProductIxneren.Fc:
                case ProductIxneren.Fc10_256:
                case ProductIxneren.Fc10_IP_256:
                case ProductIxneren.Fc20_IP_256:
                case ProductIxneren.Fc21_IP_256:
                case ProductIxneren.e4800:
                case ProductIxneren.e5150:
                case ProductIxneren.ekn15:
                case ProductIxneren.ekn24:
                case ProductIxneren.ekn31:
                case ProductIxneren.ekv17_ptp:
                case ProductIxneren.ekv10:
                case ProductIxneren.ekv20_ptp:
                case ProductIxneren.ekv21_ptp:
                case ProductIxneren.ekv20_u:
                case ProductIxneren.ekv21_u:
                case ProductIxneren.ekv20p:
                case ProductIxneren.ekv21p:
                case ProductIxneren.ekv17p:
                case ProductIxneren.ekv25p:
                case ProductIxneren.ekv26p:
                case ProductIxneren.ekv27p:
                case ProductIxneren.ekv28p:
                case ProductIxneren.ekv49_ptp:
                case ProductIxneren.ekv50_ptp:
                case ProductIxneren.ekn36p:
                case ProductIxneren.ekn37p:
                case ProductIxneren.ekn38p:
                case ProductIxneren.ekn42p:
                case ProductIxneren.ekn43p:
                case ProductIxneren.ekn44p:
                case ProductIxneren.ekn45p:
                case ProductIxneren.ekn52p:
                case ProductIxneren.ekn53p:
                case ProductIxneren.ekn54p:
                case ProductIxneren.ekn55p:
                case ProductIxneren.ekn62p:
                case ProductIxneren.ekn63p:
                case ProductIxneren.ekn64p:
                case ProductIxneren.ekn65p:
                case ProductIxneren.ekn46p:
                case ProductIxneren.ekn56p:
                    return 73;

                case ProductIxneren.ek40p:
                case ProductIxneren.ek50p:
                case ProductIxneren.ek52p:
                case ProductIxneren.ek53p:
                case ProductIxneren.ek54p:
                case ProductIxneren.ek58p:
                case ProductIxneren.ek60p:
                case ProductIxneren.ek62p:
                case ProductIxneren.ek63p:
                case ProductIxneren.ek67p:
                case ProductIxneren.ek68p:
                    return 6;

                case ProductIxneren.ek07p:
                case ProductIxneren.ek08p:
                    return 8;

                case ProductIxneren.ek400_mast:
                case ProductIxneren.ek500_mast:
                case ProductIxneren.e0880_pp:
                case ProductIxneren.e0880_pp_opt:
                    return 57;

                case ProductIxneren.e8005:
                case ProductIxneren.e4807_PTP:
                case ProductIxneren.e5157_PTP:
                case ProductIxneren.e8007_PTP:
                case ProductIxneren.ekv09_hotspot_4p:
                case ProductIxneren.ekv09_hotspot_3p:
                case ProductIxneren.e0000_mast_hub:
                case ProductIxneren.e0000_mast_sfp:
                    return 50;

                case ProductIxneren.ekv09_hotspot:
                case ProductIxneren.ekv09_mast:
                    return 52;

                // e9008 has an explicit case, but it returns the same 0 as default.
                case ProductIxneren.e9008:
                    return 0;

                case ProductIxneren.CBR:
                    return 32;

                // Any product not listed above: its highest stored version, 0 when none is stored.
                case ProductIxneren.BX200:
                case ProductIxneren.PoE200:
                default:
                    GetClosestConfig(p, int.MaxValue, out int lastStored);
                    return lastStored;
            }
        }

        /// <summary>
        /// Returns last version supported for MIOS side products.
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static int GetLastVersion(ProductMios p)
        {
            switch(p)
            {
                case ProductMios.MET10798A:
                case ProductMios.MET10798:
                case ProductMios.MSV1011:
                case ProductMios.MEC2008:
                case ProductMios.MEC2008_10:
                    return 2;

                case ProductMios.MGF1001:
                case ProductMios.MVD1001:
                case ProductMios.MCX1010:
                case ProductMios.MMB1001:
                case ProductMios.MMB1002:
                case ProductMios.MSI1001:
                    return 2;

                // Any other product: its highest stored version, 0 when none is stored.
                default:
                    return GetFirmwareMiosList(p).DefaultIfEmpty(0).Max();
            }
        }
    }
}
