/*
 * Keeps a per-device set of status objects, cloned from a device's configs, and tracks every
 * property write made through them in three caches: a log of all writes, a baseline, and the items
 * that differ from that baseline. The constructor points each clone's read and write callbacks at
 * CfgPropRead and CfgPropWrite. As a result, writes land in CacheWrite, update CacheUpdate against
 * CacheDefault, and then raise both change events. Values come in from a live device
 * (CopyFromDevice), from caches (CopyFromCache, TryCopyFromCache), or from XML files and byte
 * resources that LoadCache turns into caches. CreateSmlConfig and SaveToFile go the other way,
 * turning a cache into an SMLConfig and then XML. Calling ClearUpdate after loading makes the
 * current writes the baseline, so only later edits show up in IsChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using DeviceGenerator;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using SimulandFileConverter;

namespace IXNEREN.Simuland4.Devices
{
    public class DeviceStatus : INotifyPropertyChanged
    {
        /// <summary>
        /// Status clones owned by this object; every accessor and copy method below searches this
        /// list by type or by Key.
        /// </summary>
        public List<BaseConfig> Configs;
        /// <summary>
        /// Baseline values, filled only by SaveAsDefault from CacheWrite; CfgPropWrite compares
        /// each write against it to decide whether the write is a change.
        /// </summary>
        ConfigCache CacheDefault=new ConfigCache ();
        /// <summary>
        /// Ordered log of every write through CfgPropWrite; a repeated write to the same item is
        /// appended, not replaced.
        /// </summary>
        ConfigCache CacheWrite = new ConfigCache();
        /// <summary>
        /// Pending changes: per config key, at most one entry per item whose last written value
        /// differs from the baseline; an empty cache means IsChanged is false.
        /// </summary>
        public ConfigCache CacheUpdate=new ConfigCache();

        /// <summary>
        /// Only BaseStatus configs are kept; each is replaced by a new instance from
        /// CreateNew(true), so the device's own objects are left as they are and only the new
        /// instances carry this object's callbacks.
        /// </summary>
        public DeviceStatus(Device d)
        {
            BaseConfig[] cc = d.GetConfigs();
            List<BaseConfig> cs = new List<BaseConfig>();
            foreach (var c in cc)
            {
                if (c is BaseStatus)
                {
                    BaseConfig n = c.CreateNew(true);
                    n.ReadFunc = CfgPropRead;
                    n.WriteFunc = CfgPropWrite;
                    cs.Add(n);
                }
            }
            Configs = cs;
            if (d is IPortsList)
            {
                IPortsList ipbe7500 = (IPortsList)d;
                List<string> br = new List<string>();
                // Names are collected in port order, so name j belongs to Ports[j] when passed to
                // PortsList together with the port count.
                for (int j = 0; j < ipbe7500.Ports.Count; j++) br.Add(ipbe7500.Ports[j].PortName);
                _ports = new PortsList(ipbe7500.Ports.Count, Configs, br.ToArray());
            }
            if (d is IRstpPortList)
            {
                // The RSTP port view is built over the same Configs list as the accessors, so it
                // sees the same status instances.
                _rstpPorts = new TopologyRstpPortListStatus(Configs);
            }
        }

		
        /// <summary>
        /// Saves the baseline, not the pending changes, and returns the errors gathered while
        /// building the SMLConfig.
        /// </summary>
        public IEnumerable<SMLItemException> SaveFileDefault(string fname)
        {
           return SaveToFile(fname,  CacheDefault);
        }

		public void CopyFromDevice(Device dev)
		{
			CopyFromDevice(dev, Configs);
		}

		/// <summary>
		/// Matches by Key; a config with zero or several matching device configs is left unchanged.
		/// On a copy failure with a debugger attached, execution breaks and the loop moves on to
		/// the next config; without a debugger the exception is rethrown, and configs copied before
		/// it stay copied.
		/// </summary>
		public void CopyFromDevice(Device dev,IEnumerable<BaseConfig> configs)
		{
			BaseConfig[] cc = dev.GetConfigs();
		    foreach(var c in configs)
		    {
		        var dcs = from mc in cc
		                  where mc.Key.Equals(c.Key)
		                  select mc;
		        if (dcs.Count() == 1)
		        {
					try
					{
						c.CopyFrom(dcs.Single(), false);
					}
					catch (Exception e)
					{
						if (Debugger.IsAttached)
						{
							Debugger.Break();
						}
						else
						{
							throw;
						}
					}
		        }
		    }		
		}

		/// <summary>
		/// Same matching as CopyFromDevice over all Configs, but pauses delayMs before every
		/// group-th config, counting from 1: with group 3 it sleeps before the 3rd, 6th, 9th and so
		/// on. A group of zero makes the modulo throw, and copy exceptions are not caught here.
		/// </summary>
		public void CopyFromDeviceDelayed(Device dev, int group, int delayMs)
		{
			BaseConfig[] cc = dev.GetConfigs();
			int counter = 0;
			foreach (var c in Configs)
			{
				counter++;
				if ((counter % group) == 0) { Thread.Sleep(delayMs); }
				var dcs = from mc in cc
						  where mc.Key.Equals(c.Key)
						  select mc;
				if (dcs.Count() == 1)
				{
					c.CopyFrom(dcs.Single(), false);
				}
			}
		}

		/// <summary>
		/// Writes each stored item through WriteProperty of the config whose Key equals the cache
		/// key; keys without exactly one match are skipped without any report.
		/// </summary>
		public void CopyFromCache(ConfigCache cc)
		{
			foreach (var pair in cc)
			{
				var cs = from c in Configs
						 where c.Key.Equals(pair.Key)
						 select c;
				if (cs.Count() == 1)
				{
					var c = cs.Single();
					foreach (var value in cc[pair.Key])
					{
						// LoadCache stores this entry as a list of a DynamicMacBaseStatus subtype,
						// so it is passed on as an array of the base type.
						if ("DynamicMacListStatus"==pair.Key)
						{
							c.WriteProperty(value.Key, (value.Value as IEnumerable<DynamicMacBaseStatus>).ToArray());
						}
						else
						{
							c.WriteProperty(value.Key, value.Value);
						}
					}

				}
			}
		}

		/// <summary>
		/// Like the other single-status accessors, returns null when Configs holds none or more
		/// than one instance of the type; subclasses count as matches.
		/// </summary>
		public SupplyPriSecStatus Supply
		{
			get
			{
				var css = from c in Configs
						  where c is SupplyPriSecStatus
						  select c;
				if (css.Count() != 1) return null;
				return css.Single() as SupplyPriSecStatus;
			}
		}

		public DynamicMacListStatus DynamicMacList
		{
			get
			{
				var css = from c in Configs
						  where c is DynamicMacListStatus
						  select c;
				if (css.Count() != 1) return null;
				return css.Single() as DynamicMacListStatus;
			}
		}

		public RingIxnerenStatus Ring
		{
			get
			{
				var css = from c in Configs
						  where c is RingIxnerenStatus
						  select c;
				if (css.Count() != 1) return null;
				return css.Single() as RingIxnerenStatus;
			}
		}

		/// <summary>
		/// Returns every match in list order, or an empty array when there are none.
		/// </summary>
		public RingBaseIdxStatus[] Rings
		{
			get
			{
				var css = from c in Configs
						  where c is RingBaseIdxStatus
						  select c;
				List<RingBaseIdxStatus> items = new List<RingBaseIdxStatus>();
				foreach(var item in css)
				{
					items.Add((RingBaseIdxStatus)item);
				}
				return items.ToArray();
			}
		}

        public TemperatureBoardStatus Temperature
        {
            get
            {
                var css = from c in Configs
                          where c is TemperatureBoardStatus
                          select c;
                if (css.Count() != 1) return null;
                return css.Single() as TemperatureBoardStatus;
            }
        }

        public LicenceV03Status Licence
        {
            get
            {
                var css = from c in Configs
                          where c is LicenceV03Status
                          select c;
                if (css.Count() != 1) return null;
                return css.Single() as LicenceV03Status;
            }
        }

		public TimeStatus Time
		{
			get
			{
				var css = from c in Configs
						  where c is TimeStatus
						  select c;
				if (css.Count() != 1) return null;
				return css.Single() as TimeStatus;
			}
		}

		public SfpBaseStatus SfpStatus
		{
			get
			{
				var css = from c in Configs
						  where c is SfpBaseStatus
						  select c;
				if (css.Count() != 1) return null;
				return css.Single() as SfpBaseStatus;
			}
		}

		public TopologyRstpBasicStatus BasicTopology
		{
			get
			{
				var css = from c in Configs
						  where c is TopologyRstpBasicStatus
						  select c;
				if (css.Count() != 1) return null;
				return css.Single() as TopologyRstpBasicStatus;
			}
		}

		public GsmSimStatus Gsm
		{
		    get
		    {
		        var css = from c in Configs
		                  where c is GsmSimStatus
		                  select c;
		        if (css.Count() != 1) return null;
		        return css.Single() as GsmSimStatus;
		    }
		}

		/// <summary>
		/// Null unless the device given to the constructor implements IPortsList.
		/// </summary>
		PortsList _ports;
		public PortsList Ports
		{
			get { return _ports; }

		}

		/// <summary>
		/// Null unless the device given to the constructor implements IRstpPortList.
		/// </summary>
		TopologyRstpPortListStatus _rstpPorts;
		public TopologyRstpPortListStatus RstpPorts
		{
			get { return _rstpPorts; }
		}

        /// <summary>
        /// Read callback: returns the value held by the descriptor and ignores the config.
        /// </summary>
        public object CfgPropRead(BaseConfig c,PropDescriptor pd)
		{
			return pd.Value;
		}

      

		/// <summary>
		/// Makes the current writes the baseline and drops the pending changes, so IsChanged
		/// becomes false; an empty name in PropertyChanged signals that any property may have
		/// changed.
		/// </summary>
		public void ClearUpdate()
        {
            SaveAsDefault();
            CacheUpdate = new ConfigCache(); 
            OnProperyChanged("");
        }

        public void SaveAsDefault()
        {
            // CacheWrite itself is not cleared, so the write log keeps growing across baselines.
            CacheDefault.CopyFrom(CacheWrite);
        }

        public SMLConfig CreateSmlDefault()
        {
            return CreateSmlConfig(CacheDefault);
        }

        public SMLConfig CreateSmlUpdate()
        {
            return CreateSmlConfig(CacheUpdate);
        }

        /// <summary>
        /// Builds one SMLCache per cache key and one SMLItem per stored item. Type holds the
        /// runtime type's full name so that LoadCache can choose a parser when reading it back.
        /// </summary>
        private SMLConfig CreateSmlConfig(ConfigCache cc)
        {

            SMLConfig cf = new SMLConfig();
            foreach (var pair in cc)
            {
                SMLCache cache = new SMLCache();
                cache.Name = pair.Key;
                foreach (var value in cc[pair.Key])
                {
                    SMLItem i = new SMLItem();
                    i.Name = value.Key;
                    i.Type = value.Value.GetType().FullName;
                    if (value.Value is PortStats6097StatusV057)
                    {
                        i.Value = value.ToString();
                    }
                    else if (value.Value is MacAddr)
                    {
                        i.Value = value.Value.ToString();
                    }
                    else if (value.Value is IpAddr)
                    {
                        i.Value = value.Value.ToString();
                    }
                    else if (value.Value is IpMask)
                    {
                        i.Value = value.Value.ToString();
                    }
                    else if (value.Value is MultiBools)
                    {
                        i.Value = value.Value.ToString();
                    }
                    else if (value.Value.GetType().IsEnum)
                    {
                        i.Value = value.Value.ToString();
                    }
                    else if (value.Value.GetType().IsValueType)
                    {
                        i.Value = value.Value.ToString();
                    }
                    else if (value.Value is string)
                    {
                        i.Value = value.Value.ToString();
                    }
                    else if (value.Value is IEnumerable<BaseConfig>)
                    {
                        IEnumerable<BaseConfig> list = (value.Value as IEnumerable<BaseConfig>);
                        for (int j = 0; j < list.Count(); j++)
                        {
                            SMLCache cache_a = new SMLCache();
                            BaseConfig bx = list.ElementAt(j);
                            cache_a.Name = bx.Key + "[" + j.ToString() + "]";

                            // Saves only public read/write properties other than the callback and
                            // dependency properties and those marked ValueDoNotDisplay. A property
                            // whose read throws is left out, after a debugger break if one is
                            // attached.
                            foreach (var p in bx.GetType().GetProperties())
                            {
                                try
                                {
                                    if (p.Name.Equals("ReadFunc")) continue;
                                    if (p.Name.Equals("WriteFunc")) continue;
                                    if (p.Name.Equals("DependencyItems")) continue;
                                    if (!(p.CanRead && p.CanWrite)) continue;
                                    if (p.GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), true).Length != 0) continue;
                                    SMLItem ia = new SMLItem();
                                    ia.Name = p.Name;
                                    ia.Type = p.PropertyType.FullName;
                                    // A null property value gives a null Value rather than
                                    // throwing.
                                    ia.Value = p.GetValue(bx, null)?.ToString();
                                    MultiBools mb = p.GetValue(bx, null) as MultiBools;
                                    if (mb!=null)
                                    {
                                        // Port names are kept in PortNames so that LoadCache can
                                        // put them back on the parsed MultiBools.
                                        ia.PortNames = mb.Names;
                                    }
                                    cache_a.Items.Add(ia);
                                }
                                catch (Exception e)
                                {
                                    if (Debugger.IsAttached)
                                    {
                                        Debugger.Break();
                                    }
                                }
                            }
                            cf.Caches.Add(cache_a);
                        }

                    }
                    else
                    {
                        // Reference types not matched above produce no item at all.
                        continue;
                    }

                    cache.Items.Add(i);
                }
                // The DynamicMacListStatus cache itself is left out; its elements were already
                // written as indexed caches, and LoadCache rebuilds the list from them.
                if (!(cache.Name == "DynamicMacListStatus")) cf.Caches.Add(cache);
            }


            return cf;
        }

        public IEnumerable<SMLItemException> SaveToFile(string fname, ConfigCache Cache)
        {
            SMLConfig sc = CreateSmlConfig(Cache);

            // CheckCharacters false turns off the writer's check that characters are valid XML.
            using (XmlWriter wr = XmlWriter.Create(fname, new XmlWriterSettings() { CheckCharacters = false }))
            {
                XmlSerializer xsr = new XmlSerializer(typeof(SMLConfig));
                xsr.Serialize(wr, sc);
            }
            return sc.Errors;
        }

        /// <summary>
        /// Cuts at the last '[': "Foo[12]" becomes "Foo"; a name without '[' is returned unchanged.
        /// </summary>
        static string TrimArrayIndexerFromString(string input)
        {
            int lastOccurence = input.LastIndexOf('[');
            if (lastOccurence != -1)
            {
                return input.Substring(0, lastOccurence);
            }
            return input;
        }

        /// <summary>
        /// Turns each SMLCache into a cache entry of name/value pairs. Indexed caches whose type
        /// derives from DynamicMacBaseStatus are instead rebuilt as objects and gathered into a
        /// single DynamicMacListStatus entry.
        /// </summary>
        public static ConfigCache LoadCache(SMLConfig sml)
        {
            ConfigCache cc = new ConfigCache();
            IList il = null;
            foreach (var sCache in sml.Caches)
            {
                List<KeyValuePair<string, object>> items = new List<KeyValuePair<string, object>>();
                foreach (var item in sCache.Items)
                {
                    object ov = null;
                    // Type.GetType with a name that has no assembly resolves only types in the
                    // calling assembly or the core library; an item whose type does not resolve is
                    // dropped silently.
                    Type ii = Type.GetType(item.Type);
                    if (ii != null)
                    {
                        bool unknownType = false;
                        if (ii.Equals(typeof(MacAddr)))
                        {
                            ov = MacAddr.Parse(item.Value);
                        }
                        else if (ii.Equals(typeof(IpAddr)))
                        {
                            ov = IpAddr.Parse(item.Value);
                        }
                        else if (ii.Equals(typeof(IpMask)))
                        {
                            ov = IpMask.Parse(item.Value);
                        }
                        else if (ii.Equals(typeof(MultiBools)))
                        {
                            ov = MultiBools.Parse(item.Value);
                            (ov as MultiBools).Names = item.PortNames;
                        }
                        else if (ii.IsEnum)
                        {
                            // Parse errors here and below are not caught, so one bad value stops
                            // the whole load.
                            ov = Enum.Parse(ii, item.Value);
                        }
                        else if (ii.Equals(typeof(string)))
                        {
                            ov = item.Value;
                        }
                        else if (ii.Equals(typeof(bool)))
                        {
                            ov = bool.Parse(item.Value);
                        }
                        else if (ii.Equals(typeof(decimal)))
                        {
                            ov = decimal.Parse(item.Value);
                        }
                        else if (ii.Equals(typeof(int)))
                        {
                            ov = int.Parse(item.Value);
                        }
                        else if (ii.Equals(typeof(UInt32)))
                        {
                            ov = uint.Parse(item.Value);
                        }
                        else if (ii.Equals(typeof(object[])))
                        {
                            // Expects "{Type:value;Type:value}", for example
                            // "{System.Int32:5;System.String:ab}" gives [5, "ab"]; empty segments
                            // are skipped, and only int and string elements are kept.
                            string strippedValue = item.Value.Trim(new char[] { '{', '}' });
                            List<object> oo = new List<object>();
                            foreach (var oarr in strippedValue.Split(';'))
                            {
                                if (!string.IsNullOrEmpty(oarr))
                                {
                                    string[] pair = oarr.Split(':');
                                    if (Type.GetType(pair[0]).Equals(typeof(int)))
                                    {
                                        oo.Add(int.Parse(pair[1]));
                                    }
                                    else if (Type.GetType(pair[0]).Equals(typeof(string)))
                                    {
                                        oo.Add(pair[1]);
                                    }
                                }
                            }
                            ov = oo.ToArray();
                        }
                        else
                        {
                            // Items of any other type are dropped.
                            unknownType = true;
                        }
                        if (!unknownType)
                        {
                            KeyValuePair<string, object> kv = new KeyValuePair<string, object>(item.Name, ov);
                            items.Add(kv);
                        }
                    }
                }
                // Takes the first type in any loaded assembly whose short name equals the cache
                // name without its index. When there is none, aType is null, IsAssignableFrom
                // returns false, and the cache is stored as is.
                Type aType = AppDomain.CurrentDomain.GetAssemblies().SelectMany(x => x.GetTypes()).
                    FirstOrDefault(t => t.Name == TrimArrayIndexerFromString(sCache.Name));
                if (typeof(DynamicMacBaseStatus).IsAssignableFrom(aType))
                {
                    // The first element creates a List of its own type under DynamicMacListStatus
                    // with a single "Items" entry; il outlives the loop, so later elements are
                    // appended to that same list.
                    if (!cc.ContainsKey("DynamicMacListStatus"))
                    {
                        Type dynamicMacListType = typeof(System.Collections.Generic.List<>).MakeGenericType(aType);
                        il = (IList)Activator.CreateInstance(dynamicMacListType);
                        cc.Add("DynamicMacListStatus", new List<KeyValuePair<string, object>>());
                        cc["DynamicMacListStatus"].Add(new KeyValuePair<string, object>("Items", il));
                    }

                    dynamic r = Activator.CreateInstance(aType);
                    foreach (var kv in items)
                    {
                        // Every parsed item must name a property of the type, because GetProperty
                        // returns null for an unknown name.
                        aType.GetProperty(kv.Key).SetValue(r, kv.Value, null);
                    }
                    il.Add(r);
                }
                else
                {
                    // Other caches are stored under their full name, including any index.
                    cc.Add(sCache.Name, items);
                }
            }
            return cc;
        }

        /// <summary>
        /// Like CopyFromCache, but returns errors for keys, properties and values that do not fit
        /// this device instead of skipping or throwing. Values that pass the checks are still
        /// written, even when other errors are reported.
        /// </summary>
        public BaseError[] TryCopyFromCache(ConfigCache cc)
        {
            List<BaseError> errors = new List<BaseError>();
            bool product_and_version_check = false;
            foreach (var pair in cc)
            {
                string p = null;
                string v = null;
                var cs = from cfg in Configs
                         where cfg.Key.Equals(pair.Key)
                         select cfg;
                if (cs.Count() != 1)
                {
                    ConfigNotExistsError a = new ConfigNotExistsError();
                    a.ConfigName = pair.Key;
                    errors.Add(a);
                    // This product check runs at most once, and never once a basic config with
                    // product and version has been matched.
                    if (!product_and_version_check)
                    {
                        product_and_version_check = true;
                        var be = from w in cc[pair.Key]
                                 where w.Key.Equals("Product")
                                 select w;
                        if (be.Count() == 1)
                        {
                            dynamic t = (from u in Configs.OfType<BasicIxnerenConfig>()
                                         select u).SingleOrDefault();
                            var src_prod = be.Single();
                            if (!t.Product.ToString().Equals(src_prod.Value.ToString()))
                            {
                                ProductNotSameError pnse = new ProductNotSameError();
                                pnse.ProductSrc = src_prod.Value.ToString();
                                pnse.ProductDst = t.Product.ToString();
                                errors.Add(pnse);
                                return errors.ToArray();
                            }
                            // A matching product in a config unknown to this device is reported as
                            // revision "0".
                            errors.Add(new RevisionNotSameError() { Revision = "0" });
                        }
                    }
                    continue;
                }
                var c = cs.Single();
                // The matched basic config's product and version are remembered and compared with
                // the Product, Revision and Version items of the same entry.
                if (c is BasicIxnerenConfigRevision)
                {
                    var a = (BasicIxnerenConfigRevision)c;
                    p = a.Product.ToString();
                    v = a.Revision;
                    product_and_version_check = true;
                }
                else if (c is BasicIxnerenConfig)
                {
                    var a = (BasicIxnerenConfig)c;
                    product_and_version_check = true;
                    p = a.Product.ToString();
                    v = a.Version.ToString();
                }
                foreach (var value in cc[pair.Key])
                {
                    try
                    {
                        // A read that throws means the config has no such property; the source
                        // value is reported and not written.
                        c.ReadProperty(value.Key);
                    }
                    catch
                    {
                        ConfigPropNotExistsError cpe = new ConfigPropNotExistsError();
                        cpe.ConfigName = pair.Key;
                        cpe.PropName = value.Key;
                        cpe.PropSrcVal = value.Value.ToString();
                        errors.Add(cpe);
                        continue;
                    }
                    // A product mismatch ends the whole copy at once, and values written before it
                    // stay written.
                    if (p != null && value.Key.Equals("Product") && (!p.Equals(value.Value.ToString())))
                    {
                        ProductNotSameError pnse = new ProductNotSameError();
                        pnse.ProductSrc = p;
                        pnse.ProductDst = value.Value.ToString();
                        errors.Add(pnse);
                        return errors.ToArray();
                    }
                    // A version or revision difference is only reported; the value is still
                    // written below.
                    if (v != null)
                    {
                        if (value.Key.Equals("Revision") || value.Key.Equals("Version"))
                        {
                            if (!v.Equals(value.Value))
                            {
                                errors.Add(new RevisionNotSameError() { Revision = value.Value.ToString() });
                            }
                        }
                    }
                    // Counts must match: for example, a 10-entry value from the file against an
                    // 8-entry value on this device is reported and skipped.
                    if (value.Value is MultiBools)
                    {
                        var src = (MultiBools)value.Value;
                        var dst = (MultiBools)c.ReadProperty(value.Key);
                        if (src.Count != dst.Count)
                        {
                            errors.Add(new MultiBoolsCountMismatchError() { ConfigName = pair.Key, PropName = value.Key, PropSrcVal = src.ToString(), PropDstVal = dst.ToString() });
                            continue;
                        }
                    }
                    if (value.Value is MultiEnums)
                    {
                        var src = (MultiEnums)value.Value;
                        var dst = (MultiEnums)c.ReadProperty(value.Key);
                        if (src.Count != dst.Count)
                        {
                            errors.Add(new MultiEnumsCountMismatchError() { ConfigName = pair.Key, PropName = value.Key, PropSrcVal = src.ToString(), PropDstVal = dst.ToString() });
                            continue;
                        }
                        // Beyond the count, each element's value must have the same type on both
                        // sides, or the whole property is skipped.
                        bool skipIt = false;
                        for (int i = 0; i < src.Count; i++)
                        {
                            if (!src[i].Value.GetType().Equals(dst[i].Value.GetType()))
                            {
                                errors.Add(new MultiEnumsTypeMismatchError() { ConfigName = pair.Key, PropName = value.Key, PropSrcType = src[i].Value.GetType().ToString(), PropDstType = dst[i].Value.GetType().ToString() });
                                skipIt = true;
                                break;
                            }
                        }
                        if (skipIt)
                        {
                            continue;
                        }
                    }
                    c.WriteProperty(value.Key, value.Value);
                }
            }
            return errors.ToArray();
        }

        public static ConfigCache LoadFromFile(string fname)
        {
            XmlSerializer xss = new XmlSerializer(typeof(SMLConfig));
            // .sim4a files are first converted into a temporary file with the given salt, and a
            // false result throws InvalidHashException; the extension comparison is
            // case-sensitive.
            if (Path.GetExtension(fname) == ".sim4a")
            {
                string t = Path.GetTempFileName();
                if (!SimulandFileConverter.Convert.ToSim4(fname, t, HashComputer.ITALY_SALT))
                {
                    throw new InvalidHashException();
                }
                fname = t;
            }
            SMLConfig sc;
            using (XmlReader xr = XmlReader.Create(fname, new XmlReaderSettings() { IgnoreWhitespace = true, CheckCharacters=false }))
            {
                sc = (SMLConfig)xss.Deserialize(xr);
            }
            // Runs FixConfigBugs on the deserialized config before it is turned into a cache.
            sc.FixConfigBugs();
            return LoadCache(sc);

        }

        /// <summary>
        /// Deserializes an SMLConfig from in-memory bytes and runs FixConfigBugs, but does not
        /// convert it to a cache.
        /// </summary>
        public static SMLConfig GetSmlFromRes(byte[] bb)
        {
            XmlSerializer xss = new XmlSerializer(typeof(SMLConfig));
            SMLConfig sc;
            using (MemoryStream xr = new MemoryStream(bb))
            {
                sc = (SMLConfig)xss.Deserialize(xr);
            }
            sc.FixConfigBugs();
            return sc;
        }

        public static ConfigCache LoadFromRes(byte[] bb)
        {
            // Uses DeviceConfigurator.GetSmlFromRes, not the method above, before converting with
            // LoadCache.
            return LoadCache(DeviceConfigurator.GetSmlFromRes(bb));
        }

        /// <summary>
        /// Write callback for every status clone. It logs the write in CacheWrite and, when the
        /// baseline knows the item, adds the item to CacheUpdate or removes it from there.
        /// </summary>
        public void CfgPropWrite(BaseConfig c,PropDescriptor pd, object val)
        {
            var curKey = c.Key;
            var curItemKey=pd.Name;
            if(c is RemapRingIoConfig)
            {
                c.ToString();
            }
            if(!CacheWrite.ContainsKey (curKey))
            {
                CacheWrite[curKey] = new List<KeyValuePair<string, object>>(); 
            }
            CacheWrite[curKey].Add(new KeyValuePair<string, object>(curItemKey, val));

            // With no baseline entry for the item, CacheUpdate is left untouched, so the write is
            // not counted as a change.
            if (CacheDefault.ContainsKey(curKey) && CacheDefault[curKey].Exists(kvp => kvp.Key == curItemKey))
            {
                // KeyValuePair equality compares both key and value with Equals. For example, with
                // baseline Speed=100, writing 10 puts Speed=10 in CacheUpdate; writing 100 again
                // removes it, and the key too once its list is empty.
                if (!CacheWrite[curKey].Last(kvp => kvp.Key == curItemKey).Equals(CacheDefault[curKey].First(kvp => kvp.Key == curItemKey)))
                {
                    if(!CacheUpdate.ContainsKey (curKey))
                    CacheUpdate[curKey] = new List<KeyValuePair<string, object>>();
                    CacheUpdate[curKey].RemoveAll(item=>item.Key==curItemKey);
                    CacheUpdate[curKey].Add(new KeyValuePair<string, object>(curItemKey, val));
                }
                else
                {
                    if(CacheUpdate.ContainsKey(curKey))
                    {
                    if (CacheUpdate[curKey].Exists(kvp => kvp.Key == curItemKey)) 
                    {
                            CacheUpdate[curKey].Remove (CacheUpdate[curKey].First(item => item.Key == curItemKey));
                    }
                        if (CacheUpdate[curKey].Count == 0)
                        {
                            CacheUpdate.Remove(curKey);
                        }
                    }
                }
            }
            // Events are raised only after all caches are updated, so handlers reading IsChanged
            // see the new state.
            OnConfigPropertyChanged(c, pd.Name, val);
            OnProperyChanged("");
        }

        public bool IsChanged
        {
            get { return CacheUpdate.Count > 0; }
        }

		public event PropertyChangedEventHandler PropertyChanged;

		public void OnProperyChanged(string n)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(n));
			}
		}

        /// <summary>
        /// Raised once per write with the config, property name and new value.
        /// </summary>
        public event ConfigAccess ConfigPropertyChanged;

        public void OnConfigPropertyChanged(BaseConfig c, string pname, object val)
        {
            if (ConfigPropertyChanged != null)
            {
                ConfigPropertyChanged(this, c, pname, val);
            }
        }

		public void CopyFromSml(SMLConfig sml)
		{
			// Goes through LoadCache and CopyFromCache, so unknown keys and properties are skipped
			// without any error report.
			CopyFromCache(LoadCache(sml));
		}

	}
}
