/*
 * Turns keys into localized text through resource managers that read the UI culture chosen by
 * SetLanguageDefault. Enum lookups check an in-memory table of overrides keyed "TypeName_Value"
 * before the EnumStrings resources. Config and property lookups fall back to their key when
 * nothing is found, and warnings fall back to an empty string. Log appends one line per call to a
 * fixed text file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Globalization;

using System.Resources;
using IXNEREN.Translates.Resources;

namespace IXNEREN.Translates
{
    public class Translate
    {
        /// <summary>
        /// Only the calling thread's UI culture changes, and the parameterless GetString lookups
        /// below read it; any value other than the three listed selects English ("en").
        /// </summary>
        public static void SetLanguageDefault(MyLanguage m)
        {
            switch (m)
            {
                case MyLanguage.Czech:
                    {
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("cs");
                        break;
                    }
                case MyLanguage.Poland:
                    {
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("pl");
                        break;
                    }
                case MyLanguage.Ukraine:
                    {
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("uk");
                        break;
                    }
                default:
                    {
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                        break;
                    }
            }
        }
        public static void Log(string resource, string str)
        {
            // Append mode adds one line per call, e.g. Log("X", "Y") writes "{RESX=X}Y".
            using (System.IO.FileStream fs = new System.IO.FileStream(@"C:\log.txt", System.IO.FileMode.Append, System.IO.FileAccess.Write))
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs))
                {
                    sw.WriteLine("{RESX=" + resource + "}" + str);
                }
            }
        } 
        /// <summary>
        /// Same as the overload above, but writes "{RESX=X}Y=Z" when value is Z.
        /// </summary>
        public static void Log(string resource, string str,string value)
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(@"C:\log.txt", System.IO.FileMode.Append, System.IO.FileAccess.Write))
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs))
                {
                    sw.WriteLine("{RESX=" + resource + "}" + str + "=" + value);
                }
            }
        }
        /// <summary>
        /// Overrides registered by AddEnumStrings; GetEnumString consults them before the
        /// EnumStrings resources.
        /// </summary>
        private static Dictionary<string, string> enumCache = new Dictionary<string, string>();
        public static void AddEnumStrings(System.Enum e, string s)
        {
            string str = string.Format("{0}_{1}", e.GetType().Name, e.ToString());
            // The first text registered for a key wins; later calls for the same value are ignored
            // instead of making Add throw.
            if (enumCache.ContainsKey(str))
                return;
            
            enumCache.Add(str, s);
        }
        public static string GetEnumString(System.Enum e)
        {
            // For an enum Color with value Red the key is "Color_Red"; only the simple type name
            // is used, so same-named enums in different namespaces share keys.
            string str = string.Format("{0}_{1}", e.GetType().Name, e.ToString());
            if (enumCache.ContainsKey(str))
                return enumCache[str];

            // With no override and no resource entry, the key itself is returned.
            return EnumStrings.ResourceManager.GetString(str) ?? (str);
        }
        public static string GetConfigString(string res)
        {
            // TryGetConfigString gives null for a missing key, and this wrapper returns the key
            // instead.
            string res_val = TryGetConfigString(res);
            return res_val ?? (res);
        }
        public static string TryGetConfigString(string res)
        {
            return ConfigStrings.ResourceManager.GetString(res);
        }
        public static string GetConfigPropertyString(string cfg, string pname)
        {
            // e.g. cfg "Main" and pname "Size" give the key "Main_Size", which is returned as-is
            // when no entry exists.
            string res = string.Format("{0}_{1}", cfg, pname);
            return ConfigPropertyStrings.ResourceManager.GetString(res) ?? (res);
        }
        public static string GetTranslatedWarning(string warningTranslateKey)
        {
            if (warningTranslateKey == null)
                return string.Empty;

            // Looks up with the UI culture set by SetLanguageDefault; a
            // missing key yields an empty string.
            return TM_Text.ResourceManager.GetString(warningTranslateKey, CultureInfo.CurrentUICulture) ?? string.Empty;

        }
    }
}
