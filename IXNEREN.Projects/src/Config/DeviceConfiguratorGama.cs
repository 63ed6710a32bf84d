/*
 * Keeps three configuration caches for one device and moves values between them, the device's
 * config items and SML XML files. The download cache holds the items' current Value entries and
 * the working cache their pending NewValue entries. Each cache maps a config item key to a list of
 * property-name/value pairs, read by reflection from the item's public RWItem-typed properties.
 * Loading a cache from a file replaces it, and SendToDevice then writes its entries back into the
 * matching items. Rebuilding the working cache also rebuilds the default cache from the download
 * cache, so the download cache should be filled first.
 */
using IXNEREN.Devices;
using IXNEREN.Simuland4.Devices;
using SimulandFileConverter;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace IXNEREN.Projects.Config
{
    public class DeviceConfiguratorGama
    {
        /// <summary>
        /// The three caches start empty; each property getter creates its cache on first use.
        /// </summary>
        public DeviceConfiguratorGama(Cfg_DeviceIxnerenObretoGama device)
        {
            _device = device;

        }
        /// <summary>
        /// Converts the parsed SML config with DeviceConfigurator.LoadCache and copies the result
        /// into the existing download cache object rather than assigning a new instance.
        /// </summary>
        public void UpdateDownloadCache(SMLConfig sml)
        {
            try
            {
                UpdateDownloadCache(DeviceConfigurator.LoadCache(sml));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void UpdateDownloadCache(ConfigCache cache)
        {
            try
            {
                DownloadCache.CopyFrom(cache);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The download cache is cleared before either branch, so a false return (file not found)
        /// leaves it empty. With loadFromFile the cache is replaced by the file's contents and
        /// written to the items' Value properties; otherwise it is rebuilt from the device's config
        /// items.
        /// </summary>
        public bool UpdateDownloadCache(bool loadFromFile = false)
        {

            DownloadCache.Clear();

            if (loadFromFile)
            {
                if (File.Exists(_device.ConfigDownloadFilenameFull))
                {
                    try
                    {
                        // The loaded cache is assigned before SendToDevice because SendToDevice
                        // writes Value instead of NewValue only when its argument is the same
                        // instance as DownloadCache.
                        DownloadCache = LoadCacheFromFile(_device.ConfigDownloadFilenameFull);
                        SendToDevice(DownloadCache);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                foreach (BaseNewConfig item in _device.NewConfig.Config)
                {
                    // When two config items share a key, the later item's list replaces the
                    // earlier one.
                    DownloadCache[item.Key] = new List<KeyValuePair<string, object>>();
                    PropertyInfo[] properties = item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                    // Only properties whose declared type is RWItem or derives from it are cached.
                    // For example, an item with RWItem properties A and B and an int property C
                    // yields [(A, A.Value), (B, B.Value)].
                    foreach (PropertyInfo prop in properties.Where(x => typeof(RWItem).IsAssignableFrom(x.PropertyType)))
                    {
                        RWItem v = (RWItem)prop.GetValue(item);
                        DownloadCache[item.Key].Add(new KeyValuePair<string, object>(prop.Name, v.Value));
                    }
                }
                return true;
            }
        }
        public void UpdateWorkingCache(SMLConfig sml)
        {
            try
            {
                UpdateWorkingCache(DeviceConfigurator.LoadCache(sml));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void UpdateWorkingCache(ConfigCache cache)
        {
            try
            {
                WorkingCache.CopyFrom(cache);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Has the same shape as UpdateDownloadCache(bool) but works on pending edits: values come
        /// from NewValue. Both successful branches end by rebuilding DefaultCache from
        /// DownloadCache plus these working entries.
        /// </summary>
        public bool UpdateWorkingCache(bool loadFromFile = false)
        {


            WorkingCache.Clear();

            if (loadFromFile)
            {
                if (File.Exists(_device.ConfigFilenameFull))
                {
                    try
                    {
                        WorkingCache = LoadCacheFromFile(_device.ConfigFilenameFull);
                        // WorkingCache is not the DownloadCache instance, so SendToDevice sets
                        // NewValue on the matching items.
                        SendToDevice(WorkingCache);
                        // DefaultCache starts from a copy of the download values, and
                        // CopyFromUpdate then applies the working entries over it.
                        DefaultCache = DownloadCache.Copy();
                        DefaultCache.CopyFromUpdate(WorkingCache);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                foreach (BaseNewConfig item in _device.NewConfig.Config)
                {
                    WorkingCache[item.Key] = new List<KeyValuePair<string, object>>();
                    PropertyInfo[] properties = item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                    foreach (PropertyInfo prop in properties.Where(x => typeof(RWItem).IsAssignableFrom(x.PropertyType)))
                    {
                        RWItem v = (RWItem)prop.GetValue(item);
                        // Properties with no pending NewValue are left out, so a working list
                        // holds only changed properties and may be empty.
                        if (v.NewValue != null)
                        {
                            WorkingCache[item.Key].Add(new KeyValuePair<string, object>(prop.Name, v.NewValue));
                        }
                    }
                }
                DefaultCache = DownloadCache.Copy();
                DefaultCache.CopyFromUpdate(WorkingCache);
                return true;
            }

        }
        /// <summary>
        /// Matches each cache key against item keys and each entry name against the item's public
        /// property names; entries with no matching item or property are ignored. Entries are
        /// written to Value when cache is the DownloadCache instance (a reference comparison) and
        /// to NewValue otherwise, so a copy of the download cache sets NewValue.
        /// </summary>
        public void SendToDevice(ConfigCache cache)
        {
            foreach (KeyValuePair<string, List<KeyValuePair<string, object>>> itemConfig in cache)
            {
                foreach (BaseNewConfig newConfig in _device.NewConfig.Config.Where(x => x.Key.Equals(itemConfig.Key)))
                {
                    foreach (KeyValuePair<string, object> itemProperty in itemConfig.Value)
                    {
                        foreach (PropertyInfo prop in newConfig.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(x => x.Name.Equals(itemProperty.Key)))
                        {
                            RWItem val = (RWItem)prop.GetValue(newConfig);
                            // A failing assignment is swallowed so the remaining properties are
                            // still written. With a debugger attached, execution stops here.
                            try
                            {
                                if (cache == DownloadCache)
                                {
                                    val.Value = itemProperty.Value;
                                }
                                else
                                {
                                    val.NewValue = itemProperty.Value;
                                }
                            }
                            catch (Exception ex)
                            {
                                if (Debugger.IsAttached)
                                {
                                    Debugger.Break();
                                }
                            }
                        }
                    }
                }
            }

        }


        #region Cache functions
        /// <summary>
        /// Reads an SMLConfig from XML and turns it into a ConfigCache. A name whose extension is
        /// exactly .sim4a (a case-sensitive match) is first converted into a temporary file by
        /// SimulandFileConverter using the salt. A false result from that conversion throws
        /// InvalidHashException. FixConfigBugs runs on the deserialized config before it becomes a
        /// cache.
        /// </summary>
        private ConfigCache LoadCacheFromFile(string fname)
        {
            SMLConfig cfg;
            XmlSerializer xs = new XmlSerializer(typeof(SMLConfig));
            if (Path.GetExtension(fname) == ".sim4a")
            {
                string temp_file = Path.GetTempFileName();
                if (!SimulandFileConverter.Convert.ToSim4(fname, temp_file, HashComputer.ITALY_SALT))
                {
                    throw new InvalidHashException();
                }
                fname = temp_file;
            }
            using (FileStream fs = File.OpenRead(fname))
            {
                cfg = (SMLConfig)xs.Deserialize(fs);
            }
            cfg.FixConfigBugs();
            return DeviceConfigurator.LoadCache(cfg);
        }
        /// <summary>
        /// Creates or overwrites fname with the cache serialized as SMLConfig XML. Returns the
        /// entries CreateSmlConfig could not record.
        /// </summary>
        public IEnumerable<SMLItemException> SaveToFile(string fname, ConfigCache Cache)
        {
            SMLConfig Cfg = CreateSmlConfig(Cache);
            XmlSerializer xs = new XmlSerializer(typeof(SMLConfig));
            using (FileStream fs = File.Create(fname))
            {
                xs.Serialize(fs, Cfg);
            }
            return Cfg.Errors;
        }
        /// <summary>
        /// Builds one SMLCache per cache key and one SMLItem per entry. Type is set to the value's
        /// runtime full type name and Value to its text form.
        /// </summary>
        private SMLConfig CreateSmlConfig(ConfigCache cc)
        {
            SMLConfig Cfg = new SMLConfig();
            foreach (KeyValuePair<string, List<KeyValuePair<string, object>>> itemCache in cc)
            {
                SMLCache sc = new SMLCache();
                sc.Name = itemCache.Key;
                foreach (KeyValuePair<string, object> itemItem in cc[itemCache.Key])
                {
                    SMLItem si = new SMLItem();
                    si.Name = itemItem.Key;
                    // A null value makes GetType throw; the entry is then recorded in Errors and
                    // left out of the output.
                    try
                    {
                        si.Type = itemItem.Value.GetType().FullName;
                    }
                    catch (Exception ex)
                    {
                        Cfg.Errors.Add(new SMLItemException(si));
                        continue;
                    }

                    // The listed config types, enums, other value types and strings are all stored
                    // through ToString. For example, an int 5 gives Type System.Int32 and Value 5.
                    if (itemItem.Value is MacAddr)
                    {
                        si.Value = itemItem.Value.ToString();
                    }
                    else if (itemItem.Value is IpAddr)
                    {
                        si.Value = itemItem.Value.ToString();
                    }
                    else if (itemItem.Value is IpMask)
                    {
                        si.Value = itemItem.Value.ToString();
                    }
                    else if (itemItem.Value is MultiBools)
                    {
                        si.Value = itemItem.Value.ToString();
                    }
                    else if (itemItem.Value is MultiEnums)
                    {
                        si.Value = itemItem.Value.ToString();
                    }
                    else if (itemItem.Value is RemapRow)
                    {
                        si.Value = itemItem.Value.ToString();
                    }
                    else if (itemItem.Value.GetType().IsEnum)
                    {
                        si.Value = itemItem.Value.ToString();
                    }
                    else if (itemItem.Value.GetType().IsValueType)
                    {
                        si.Value = itemItem.Value.ToString();
                    }
                    else if (itemItem.Value is string)
                    {
                        si.Value = itemItem.Value.ToString();
                    }
                    else if (itemItem.Value is Array)
                    {
                        si.Value = "{";
                        foreach (var item in itemItem.Value as Array)
                        {
                            si.Value += item.GetType()?.ToString();
                            si.Value += ":";
                            si.Value += item.ToString();
                            si.Value += ";";
                        }
                        si.Value += "}";
                    }
                    else
                    {
                        // Any other reference type is dropped without an entry in Errors.
                        continue;
                    }
                    sc.Items.Add(si);
                }
                Cfg.Caches.Add(sc);
            }
            return Cfg;
        }
        #endregion

        #region Cache states
        /// <summary>
        /// Makes the working entries the new download baseline; WorkingCache itself is left as it
        /// is.
        /// </summary>
        public void SaveAsDefault()
        {
            DownloadCache.CopyFrom(WorkingCache);
        }
        /// <summary>
        /// The getter never returns null: it creates an empty cache whenever the field is null,
        /// including after null is assigned. The same holds for DefaultCache and DownloadCache.
        /// </summary>
        public ConfigCache WorkingCache
        {
            get
            {
                if (_workingCache == null)
                {
                    _workingCache = new ConfigCache();
                }
                return _workingCache;
            }
            set
            {
                _workingCache = value;
            }
        }
        public ConfigCache DefaultCache
        {
            get
            {
                if (_defaultCache == null)
                {
                    _defaultCache = new ConfigCache();
                }
                return _defaultCache;
            }
            set
            {
                _defaultCache = value;
            }
        }
        public ConfigCache DownloadCache
        {
            get
            {
                if (_downloadCache == null)
                {
                    _downloadCache = new ConfigCache();
                }
                return _downloadCache;
            }
            set
            {
                _downloadCache = value;
            }
        }
        internal IEnumerable<SMLItemException> SaveFileDefault(string fname)
        {
            return SaveToFile(fname, DownloadCache);

        }
        /// <summary>
        /// Writes DefaultCache rather than WorkingCache alone, that is, the download values
        /// overlaid with the working entries when UpdateWorkingCache built it.
        /// </summary>
        internal IEnumerable<SMLItemException> SaveFileWorking(string fname)
        {

            return SaveToFile(fname, DefaultCache);
        }


        internal SMLConfig SaveSMLConfigDefault()
        {
            return CreateSmlConfig(DownloadCache);
        }

        /// <summary>
        /// Unlike SaveFileWorking, this converts WorkingCache alone, so only entries with pending
        /// values appear.
        /// </summary>
        internal SMLConfig SaveSMLConfigWorking()
        {
            return CreateSmlConfig(WorkingCache);
        }

        #endregion

        /// <summary>
        /// Reads the Description entry from the list keyed by the BasicConfigItem type name. A
        /// missing list makes the lookup throw, a missing entry yields a null value, and a
        /// non-string value fails the cast; all three end as null.
        /// </summary>
        public string Description_download
        {
            get
            {
                try
                {
                    return (string)DownloadCache.FirstOrDefault(x => x.Key.Equals(typeof(BasicConfigItem).Name)).Value.FirstOrDefault(x => x.Key == "Description").Value;
                }
                catch (Exception ex)
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Runs the same lookup on WorkingCache, which holds Description only when it has a pending
        /// NewValue.
        /// </summary>
        public string Description_working
        {
            get
            {
                try
                {
                    return (string)WorkingCache.FirstOrDefault(x => x.Key.Equals(typeof(BasicConfigItem).Name)).Value.FirstOrDefault(x => x.Key == "Description").Value;
                }
                catch (Exception ex)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the device's IpConfigItem only when exactly one exists; none or several give
        /// null.
        /// </summary>
        public IpConfigItem Ip
        {
            get
            {
                IEnumerable<BaseNewConfig> list = _device.NewConfig.Config.Where(c => c is IpConfigItem);
                if (list.Count() != 1)
                {
                    return null;
                }
                return (IpConfigItem)list.Single();
            }
        }


        List<string> CopyFromCacheMissingKeys = new List<string>();
        /// <summary>
        /// Resets the list to the keys of download cache lists that hold at least one value; empty
        /// lists are skipped.
        /// </summary>
        internal void ClearCopyFromCache()
        {
            CopyFromCacheMissingKeys.Clear();
            foreach (var item in DownloadCache)
            {
                if (item.Value.Count() > 0)
                {
                    CopyFromCacheMissingKeys.Add(item.Key);
                }
            }
        }
        /// <summary>
        /// The device whose NewConfig items are read and written by reflection.
        /// </summary>
        private Cfg_DeviceIxnerenObretoGama _device;

        private ConfigCache _workingCache;
        private ConfigCache _defaultCache;
        private ConfigCache _downloadCache;
    }
}
