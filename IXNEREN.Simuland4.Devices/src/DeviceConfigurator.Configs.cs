/*
 * Builds an editable working set of device configuration objects and moves their values between a
 * device, property-name/value caches and SML XML files. The constructor takes the device's
 * configs, leaving out status objects, and sends every property write through CfgPropWrite. It
 * also builds the typed list helpers over the same Configs list. CfgPropWrite records each write
 * in _cacheWrite and keeps CacheUpdate holding only the properties whose value differs from
 * CacheDefault, which is what IsChanged reports. CreateSmlConfig turns a cache into
 * type-name/value strings for XML, and LoadCache parses them back. The copy methods match configs
 * by Key and act only when exactly one config matches.
 */
using IXNEREN.Share;
using SimulandFileConverter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.Management;


#pragma warning disable CS0618 // Type or member is obsolete
namespace IXNEREN.Simuland4.Devices
{
    public partial class DeviceConfigurator : INotifyPropertyChanged
    {
        /// <summary>
        /// Entries have the form "Key:PropertyName". CfgPropWrite checks this list only when the
        /// property already has a value in the write cache, so the first write to a listed property
        /// goes through and later writes are ignored.
        /// </summary>
        private List<string> ReadOnly = new List<string>();

        /// <summary>
        /// Set once by the constructor. When true, configs whose type carries NoUsbConfigAttribute
        /// are dropped for older firmware of three device types.
        /// </summary>
        bool IsUsbConfig = false;
        public List<BaseConfig> Configs;
        /// <summary>
        /// Holds the configs the constructor removed from Configs in USB mode; it stays empty
        /// otherwise.
        /// </summary>
        public List<BaseConfig> usbExclusion = new List<BaseConfig>();
        /// <summary>
        /// Defaults to a single "LAN" entry; the constructor replaces it only for the two device
        /// types it checks.
        /// </summary>
        public string[] PortNames = new string[] { "LAN" };
        /// <summary>
        /// Empty unless the device is a DeviceIxnerenSwitch, whose remap array is taken as it is.
        /// </summary>
        public int[] PortRemap=new int[0];
        
        /// <summary>
        /// Builds the same "Key:prop" string that IsReadOnly looks up; adding a pair twice just
        /// stores it twice, which changes nothing for Contains.
        /// </summary>
        private void AddReadOnly(BaseConfig c, string prop)
        {
            ReadOnly.Add(string.Format("{0}:{1}", c.Key, prop));
        }

        private bool IsReadOnly(BaseConfig c, string prop)
        {
            string key = string.Format("{0}:{1}", c.Key, prop);
            return ReadOnly.Contains(key);
        }

        /// <summary>
        /// Same as the two-argument constructor with USB mode off.
        /// </summary>
        public DeviceConfigurator(Device d)
            : this(d, false)
        {



        }


        /// <summary>
        /// Order matters here. Configs must be final, including the USB removals, before the
        /// read-only scan and before the helpers are built, because every helper receives this same
        /// Configs list.
        /// </summary>
        public DeviceConfigurator(Device d, bool isUsbConf)
        {
            IsUsbConfig = isUsbConf;

            // Port names and remap come from the device only for these types; any other device
            // keeps the field defaults.
            if (d is DeviceIxnerenSwitch)
            {
                PortNames = (d as DeviceIxnerenSwitch).PortNamesPublic;
                PortRemap = (d as DeviceIxnerenSwitch).PortRemapPublic;
            }
            else if (d is Device2G6S116E)
            {
                PortNames = (d as Device2G6S116E).PortNamesPublic;
            }





            List<BaseConfig> cfgs = new List<BaseConfig>();
            BaseConfig[] bcs = d.GetConfigs();

            foreach (BaseConfig i in bcs)
            {
                // Status objects are not configuration, so they never enter the working set.
                if (i is BaseStatus) continue;

                // Each working config gets this configurator's callbacks. Its reads then return
                // the descriptor value, and its writes go through CfgPropWrite and its caches.
                BaseConfig c = i.CreateNew(true);
                c.ReadFunc = new CfgRead(CfgPropRead);
                c.WriteFunc = new CfgWrite(CfgPropWrite);
                cfgs.Add(c);
            }


            Configs = cfgs;


            #region remove configuration for USB special

            // In USB mode a config is dropped when its type has NoUsbConfigAttribute and the
            // device is one of three types below a firmware version. For example, a Device2G6S116E
            // with Version 41 loses such configs, while one with Version 42 keeps them.
            if (IsUsbConfig) 
            {

                foreach(var conf in Configs)
                {
                    // Passing true for inherit means the attribute also counts when it is declared
                    // on a base config class.
                    var atts=conf.GetType().GetCustomAttributes(typeof(NoUsbConfigAttribute),true);
                    if(atts.FirstOrDefault() is NoUsbConfigAttribute)
                    {
                        // && binds tighter than ||, so each type is paired only with its own
                        // version limit.
                        if(d is Device2G6S116E && (d as DeviceIxneren).Version < 42 || d is DeviceIxnerenSwitchERing &&(d as DeviceIxneren).Version<54 || d is DeviceLan4B2Mini &&(d as DeviceIxneren).Version <39)
                        {
                            usbExclusion.Add(conf);
                        }
                    }
                }  

                // Removal happens in a second loop because Configs cannot be changed while the
                // first loop enumerates it.
                foreach (BaseConfig i in usbExclusion)
                {
                    Configs.Remove(i);
                }
            }

            #endregion


            // A property with ValueReadOnlyAttribute is registered as read-only only when
            // IncludeInWriteSave is false; with true it stays writable.
            foreach (BaseConfig i in Configs)
            {
                foreach (PropertyInfo pi in i.GetType().GetProperties())
                {
                    if (pi.HasAttribute<ValueReadOnlyAttribute>())
                    {
                        if (pi.GetAttribute<ValueReadOnlyAttribute>().IncludeInWriteSave == false)
                        {
                            AddReadOnly(i, pi.Name);
                        }
                        
                    }
                }

            }

            // Each optional helper is built only when the device implements the matching
            // interface. Otherwise its field stays null, and so does the public property that
            // returns it.
            if (d is IPortsList)
            {
                IPortsList p = (IPortsList)d;
                List<string> names = new List<string>();
                for (int kk = 0; kk < p.Ports.Count; kk++)
                {
                    names.Add(p.Ports[kk].PortName);
                }

                // The port count and names are taken from the device's Ports in index order.
                _ports = new PortsList(p.Ports.Count, Configs, names.ToArray());
            }

            if (d is ISlotsList)
            {
                _slots = new SlotList(Configs);
            }

            if (d is IRingList)
            {
                _rings = new RingList(Configs);
            }

            if (d is IRstpPortList)
            {
                _rstpPorts = new TopologyRstpPortListConfig(Configs);
            }

            if (d is IBusList)
            {
                _buses = new BusList(Configs);
            }

            if (d is IEthernetList)
            {
                _eths = new EthernetList(Configs);
            }

            if (d is ICmList)
            {
                _cm = new CmList(Configs);
            }

            // These helpers are built for every device, whatever interfaces it implements.
            _inputs = new InputPinList(Configs);
            _outputs = new OutputPinList(Configs);
            _segments = new SegmentList(Configs);
            _remap = new RemapList(Configs);
            _vlan = new VlanList(Configs);
            _staticMac = new StaticMacList(Configs);
            _ipWatch = new IpWatchList(Configs);
        }

        /// <summary>
        /// Copies values into each working config from the device config with the same Key,
        /// updating DownloadProgress as it goes. Configs with no match, or with more than one, are
        /// skipped.
        /// </summary>
        public void CopyFromDevice(Device dev)
        {
            IKey[] b = dev.GetConfigs();

            IKey[] devCfgs=b as IKey[];

            DownloadProgress = 0;
            for (int c = 0; c < this.Configs.Count; c++)
            {

                try
                {
                    BaseConfig i = Configs[c];

                    // Matching is done on IKey.Key, and the single match is then cast to
                    // BaseConfig.
                    IEnumerable<IKey> e = devCfgs.Where(mc => mc.Key.Equals(i.Key));
                    if (e.Count() != 1) continue;

                    BaseConfig newer = (BaseConfig)e.Single();

                    i.CopyFrom(newer, false);

                    // Progress uses the index before it is incremented. With 50 configs the last
                    // copy reports 49*100/50 = 98, so this loop never reports 100.
                    DownloadProgress =System.Convert.ToUInt16((c * 100) / Configs.Count);
                }
                catch(Exception)
                {
                    // With a debugger attached, the exception breaks into it and the loop carries
                    // on with the next config. Otherwise the exception is rethrown and the copy
                    // stops.
                    if (Debugger.IsAttached) Debugger.Break();
                    else throw;
                }
            }
        }

        


        /// <summary>
        /// Uses the same Key matching as CopyFromDevice, but reports no progress and handles no
        /// exceptions. It sleeps delayMs before every group-th config: with group 3 the pause comes
        /// before the 3rd, 6th and 9th configs. A group of 0 throws DivideByZeroException at the
        /// first config.
        /// </summary>
        public void CopyFromDeviceDelayed(Device dev, int group, int delayMs)
        {
            BaseConfig[] devCfgs = dev.GetConfigs();

            int progress = 0;
            foreach (BaseConfig i in this.Configs)
            {
                progress++;
                if(progress%group == 0)
                {
                    System.Threading.Thread.Sleep(delayMs);
                }


                IEnumerable<BaseConfig> e = devCfgs.Where(mc => mc.Key.Equals(i.Key));

                if (e.Count() == 1)
                {
                    BaseConfig newer = e.Single();

                    i.CopyFrom(newer, false);
                }
            }
        }

        /// <summary>
        /// Writes every cached property into the working config with the same Key by calling
        /// WriteProperty. Cache keys that match no config, or several, are ignored. A key that gets
        /// at least one property written is removed from CopyFromCacheMissingKeys, which
        /// ClearCopyFromCache fills.
        /// </summary>
        public void CopyFromCache(ConfigCache cc)
        {
            foreach (KeyValuePair<string, List<KeyValuePair<string, object>>> kvp in cc)
            {
                IEnumerable<BaseConfig> b = Configs.Where(c => c.Key.Equals(kvp.Key));

                if (b.Count() == 1)
                {
                    BaseConfig c = b.Single();

                    bool firsTime = false;

                    foreach (KeyValuePair<string, object> p in cc[kvp.Key])
                    {

                        // The missing-key check runs only for the first property of a key, so a
                        // key with an empty property list is never removed.
                        if (!firsTime)
                        {
                            if (CopyFromCacheMissingKeys.Contains(kvp.Key))
                            {
                                CopyFromCacheMissingKeys.Remove(kvp.Key);
                            }
                        }
                        firsTime = true;


                        c.WriteProperty(p.Key, p.Value);
                    }

                }
            }
   
        }

        /// <summary>
        /// Works like CopyFromCache, but first checks each cached config and property against the
        /// working set and returns the problems found. Properties that pass their checks are
        /// written even when other errors have been recorded. Only a product mismatch stops the
        /// copy early.
        /// </summary>
        public BaseError[] TryCopyFromCache(ConfigCache cc)
        {
            List<BaseError> errors = new List<BaseError>();
            // Becomes true at the first unknown key or when a basic config is matched. After that,
            // the fallback product check for unknown keys no longer runs.
            bool productFixed = false;

            foreach (KeyValuePair<string, List<KeyValuePair<string, object>>> kvpSrc in cc)
            {
                string productSrc = null;
                string revSrc = null;
                IEnumerable<BaseConfig> b = Configs.Where(c => c.Key.Equals(kvpSrc.Key));

                // A cache key that matches no config, or several, is reported as
                // ConfigNotExistsError, and its properties are not copied.
                if (b.Count() != 1)
                {
                    ConfigNotExistsError ex = new ConfigNotExistsError();
                    ex.ConfigName = kvpSrc.Key;
                    errors.Add(ex);

                    if(productFixed==false)
                    {
                        productFixed = true; // von switch auf switch plus ok bestimmen aber fehlercode vermeiden

                        // The fallback looks for a "Product" entry among the unknown config's
                        // cached properties.
                        IEnumerable<KeyValuePair<string, object>> w =cc[kvpSrc.Key].Where(item => item.Key.Equals("Product"));

                        if(w.Count()==1)
                        {
                            // This assumes a BasicIxnerenConfig exists. Without one, cfgBasic is
                            // null and the comparison throws.
                            BasicIxnerenConfig cfgBasic = (BasicIxnerenConfig)(from BaseConfig bc in Configs where bc is BasicIxnerenConfig select bc).SingleOrDefault();

                            var kvp = w.Single();

                            // If the products differ, an error is recorded and the method returns
                            // at once. If they are the same, a RevisionNotSameError with Revision
                            // "0" is recorded and the scan goes on.
                            if(cfgBasic.Product.ToString().Equals(kvp.Value.ToString())==false)
                            {
                                ProductNotSameError pne = new ProductNotSameError();
                                pne.ProductSrc = kvp.Value.ToString();
                                pne.ProductDst = cfgBasic.Product.ToString();
                                errors.Add(pne);
                                return errors.ToArray();
                            }
                            else
                            {
                                RevisionNotSameError rne = new RevisionNotSameError();
                                rne.Revision = "0";
                                errors.Add(rne);
                            }


                        }
                    }
                    continue;
                }
                var cfg = b.Single();
                // The revision subtype is checked first because BasicIxnerenConfigRevision would
                // also match the BasicIxnerenConfig test.
                if (cfg is BasicIxnerenConfigRevision)
                {
                    // productSrc and revSrc are read from the working config before any cached
                    // value is written, so the checks below compare the target's current values
                    // with the cached ones.
                    var cfgProd = (BasicIxnerenConfigRevision)cfg;
                    productSrc = cfgProd.Product.ToString();
                    revSrc = cfgProd.Revision;
                    productFixed = true;
                }
                else if (cfg is BasicIxnerenConfig)
                {
                    BasicIxnerenConfig cfgProd = (BasicIxnerenConfig)cfg;
                    productFixed = true;
                    productSrc = cfgProd.Product.ToString();
                    revSrc = cfgProd.Version.ToString();
                }


                // Each property is checked in turn, and a failed check skips only that property.
                foreach (var kvpProp in cc[kvpSrc.Key])
                {
                    try
                    {
                        // ReadProperty serves as an existence test: any exception counts as a
                        // missing property.
                        cfg.ReadProperty(kvpProp.Key);
                    }
                    catch
                    {
                        ConfigPropNotExistsError ex = new ConfigPropNotExistsError();
                        ex.ConfigName = kvpSrc.Key;
                        ex.PropName = kvpProp.Key;
                        ex.PropSrcVal = kvpProp.Value.ToString();
                        errors.Add(ex);
                        continue;
                    }

                    if (productSrc != null && kvpProp.Key.Equals("Product"))
                    {
                        if (productSrc.Equals(kvpProp.Value.ToString()) == false)
                        {
                            ProductNotSameError ex = new ProductNotSameError();
                            ex.ProductSrc = productSrc;
                            ex.ProductDst = kvpProp.Value.ToString();

                            errors.Add(ex);
                            // A product mismatch ends the copy at once; properties already written
                            // stay written.
                            return errors.ToArray();
                        }
                    }
                    else if(revSrc != null)
                    {
                        if (kvpProp.Key.Equals("Revision") || kvpProp.Key.Equals("Version")) 
                        {
                            if (revSrc.Equals(kvpProp.Value) == false)
                            {
                                RevisionNotSameError ex = new RevisionNotSameError();
                                ex.Revision = kvpProp.Value.ToString();
                                errors.Add(ex);
                            }
                        }
                    }

                    // List-valued properties must have the same element count in the cache and in
                    // the working config. Otherwise that property is skipped and an error is
                    // recorded.
                    if (kvpProp.Value is MultiBools)
                    {
                        MultiBools srcMBs = (MultiBools)kvpProp.Value;
                        MultiBools dstMBs = (MultiBools)cfg.ReadProperty(kvpProp.Key);

                        if (srcMBs.Count != dstMBs.Count)
                        {
                            MultiBoolsCountMismatchError ex = new MultiBoolsCountMismatchError();
                            ex.ConfigName = kvpSrc.Key;
                            ex.PropName = kvpProp.Key;
                            ex.PropSrcVal = srcMBs.ToString();
                            ex.PropDstVal = dstMBs.ToString();
                            errors.Add(ex);
                            continue;
                        }
                    }
                    else if (kvpProp.Value is MultiEnums)
                    {
                        MultiEnums srcMBs = (MultiEnums)kvpProp.Value;
                        MultiEnums dstMBs = (MultiEnums)cfg.ReadProperty(kvpProp.Key);

                        if (srcMBs.Count != dstMBs.Count)
                        {
                            MultiEnumsCountMismatchError ex = new MultiEnumsCountMismatchError();
                            ex.ConfigName = kvpSrc.Key;
                            ex.PropName = kvpProp.Key;
                            ex.PropSrcVal = srcMBs.ToString();
                            ex.PropDstVal = dstMBs.ToString();
                            errors.Add(ex);
                            continue;
                        }

                        bool err = false;
                        for (int c = 0; c < srcMBs.Count; c++)
                        {
                            if (srcMBs[c].Value.GetType().Equals(dstMBs[c].Value.GetType()))
                            {
                                break;
                            }

                            MultiEnumsTypeMismatchError ex = new MultiEnumsTypeMismatchError();
                            ex.ConfigName = kvpSrc.Key;
                            ex.PropName = kvpProp.Key;
                            ex.PropSrcType = srcMBs[c].Value.GetType().ToString();
                            ex.PropDstType = dstMBs[c].Value.GetType().ToString();
                            errors.Add(ex);
                            err = true;
                        }

                        // Any recorded type mismatch skips the write for this property.
                        if (err)
                        {
                            continue;
                        }

                    }

                    // Reached only when every check for this property has passed.
                    cfg.WriteProperty(kvpProp.Key, kvpProp.Value);
                }
            }

            return errors.ToArray();
        }


        /// <summary>
        /// Writes each cached property straight into the device's own config with the same Key, and
        /// also appends it to CacheDefault under that key. Keys that match no device config, or
        /// several, are ignored.
        /// </summary>
        private void CopyCacheToDevice(ConfigCache cc, Device dev)
        {
            BaseConfig[] bts = dev.GetConfigs();
            foreach (KeyValuePair<string, List<KeyValuePair<string, object>>> kvp in cc)
            {
                IEnumerable<BaseConfig> w = bts.Where(c => c.Key.Equals(kvp.Key));

                if (w.Count() == 1)
                {
                    BaseConfig d = w.Single();
                    foreach (KeyValuePair<string, object> p in cc[kvp.Key])
                    {
                        CacheDefault[kvp.Key].Add(p);
                        d.WriteProperty(p.Key, p.Value);
                    }
                                      
                }
            }
        }





        /// <summary>
        /// Like the other single-config accessors below, this returns null unless exactly one
        /// config of the type is in Configs. An instance of a subclass also counts as a match.
        /// </summary>
        public BasicIxnerenConfig Basic
        {
            get
            {

                IEnumerable<BaseConfig> bc = from BaseConfig c in Configs where c is BasicIxnerenConfig select c;

                if (bc.Count() != 1) return null;
                return (BasicIxnerenConfig)bc.Single();
            }
        }


        public LicenceV03Config Licence
        {
            get
            {

                IEnumerable<BaseConfig> bc = from BaseConfig c in Configs where c is LicenceV03Config select c;

                if (bc.Count() != 1) return null;
                return bc.Single() as LicenceV03Config;
            }
        }


        /// <summary>
        /// True when at least one DstIpTrapConfig is present.
        /// </summary>
        public bool hasExtension
        {
            get
            {
                if (Configs.OfType<DstIpTrapConfig>().Count() > 0) return true;
                return false;
            }
        }


        public OutputRemapBaseConfig OutputRemap
        {
            get
            {
                IEnumerable<BaseConfig> w = from BaseConfig c in Configs where c is OutputRemapBaseConfig select c;

                if (w.Count() != 1) return null;
                return (OutputRemapBaseConfig)w.Single();
            }
        }

        public SecurityIxnerenConfig Security
        {
            get
            {
                IEnumerable<BaseConfig> w = from BaseConfig c in Configs where c is SecurityIxnerenConfig select c;

                if (w.Count() != 1) return null;
                return (SecurityIxnerenConfig)w.Single();
            }
        }

        public IpIxnerenConfig Ip
        {
            get
            {
                IEnumerable<BaseConfig> w = from BaseConfig c in Configs where c is IpIxnerenConfig select c;

                if (w.Count() != 1) return null;
                return (IpIxnerenConfig)w.Single();
            }
        }

        public DnsBaseConfig Dns
        {
            get
            {
                IEnumerable<BaseConfig> w = from BaseConfig c in Configs where c is DnsBaseConfig select c;

                if (w.Count() != 1) return null;
                return (DnsBaseConfig)w.Single();
            }
        }


        public SensBasicConfig SensBasic
        {
            get
            {
                IEnumerable<BaseConfig> w = from BaseConfig c in Configs where c is SensBasicConfig select c;

                if (w.Count() != 1) return null;
                return (SensBasicConfig)w.Single();
            }
        }

        public RingBaseConfig Ring
        {
            get
            {
                IEnumerable<BaseConfig> w = from BaseConfig c in Configs where c is RingBaseConfig select c;

                if (w.Count() != 1) return null;
                return (RingBaseConfig)w.Single();
            }
        }

        public TopologyModeBaseConfig TopologyMode
        {
            get
            {
                IEnumerable<BaseConfig> w = from BaseConfig c in Configs where c is TopologyModeBaseConfig select c;

                if (w.Count() != 1) return null;
                return (TopologyModeBaseConfig)w.Single();
            }
        }

        public TopologyRstpBasicConfig BasicTopology
        {
            get
            {
                IEnumerable<BaseConfig> w = from BaseConfig c in Configs where c is TopologyRstpBasicConfig select c;

                if (w.Count() != 1) return null;
                return (TopologyRstpBasicConfig)w.Single();
            }
        }

       

       





        /// <summary>
        /// Unlike the single accessors, this returns every matching config, and it returns null
        /// rather than an empty array when there are none.
        /// </summary>
        public AudioBaseConfig[] AudioBase
        {


            
            get
            {
                IEnumerable<BaseConfig> w = from BaseConfig c in Configs where c is AudioBaseConfig select c;
                if (w.Count() == 0) return null;
                return w.Cast<AudioBaseConfig>().ToArray();
            }
        }



        public SntpBaseConfig Sntp
        {
            get
            {
                IEnumerable<BaseConfig> w = from BaseConfig c in Configs where c is SntpBaseConfig select c;

                if (w.Count() != 1) return null;
                return (SntpBaseConfig)w.Single();
            }
        }

        public SmtpBaseConfig Smtp
        {
            get
            {
                IEnumerable<BaseConfig> w = from BaseConfig c in Configs where c is SmtpBaseConfig select c;

                if (w.Count() != 1) return null;
                return (SmtpBaseConfig)w.Single();
            }
        }

        public MirroringBaseConfig Mirror
        {
            get
            {
                IEnumerable<BaseConfig> w = from BaseConfig c in Configs where c is MirroringBaseConfig select c;

                if (w.Count() != 1) return null;
                return (MirroringBaseConfig)w.Single();
            }
        }

        public EthernetBaseConfig Ethernet
        {
            get
            {
                IEnumerable<BaseConfig> w = from BaseConfig c in Configs where c is EthernetBaseConfig select c;

                if (w.Count() != 1) return null;
                return (EthernetBaseConfig)w.Single();
            }
        }


        public BusBaseConfig Bus
        {
            get
            {
                IEnumerable<BaseConfig> w = from BaseConfig c in Configs where c is BusBaseConfig select c;

                if (w.Count() != 1) return null;
                return (BusBaseConfig)w.Single();
            }
        }



        public RadiusBaseConfig Radius
        {
            get
            {
                IEnumerable<BaseConfig> w = from BaseConfig c in Configs where c is RadiusBaseConfig select c;

                if (w.Count() != 1) return null;
                return (RadiusBaseConfig)w.Single();
            }
        }




        public SnmpBaseConfig Snmp
        {
            get
            {
                IEnumerable<BaseConfig> w = from BaseConfig c in Configs where c is SnmpBaseConfig select c;

                if (w.Count() != 1) return null;
                return (SnmpBaseConfig)w.Single();
            }
        }

        public IgmpBaseConfig Igmp
        {
            get
            {
                IEnumerable<BaseConfig> w = from BaseConfig c in Configs where c is IgmpBaseConfig select c;

                if (w.Count() != 1) return null;
                return (IgmpBaseConfig)w.Single();
            }
        }

        

        /// <summary>
        /// Null unless the device implements IPortsList.
        /// </summary>
        PortsList _ports;
        public PortsList Ports
        {
            get
            {
                return _ports;
            }
        }



        InputPinList _inputs;
        public InputPinList Inputs
        {
            get
            {
                return _inputs;
            }
        }

        OutputPinList _outputs;
        public OutputPinList Outputs
        {
            get
            {
                return _outputs;
            }
        }

        SegmentList _segments;
        public SegmentList Segments
        {
            get
            {
                return _segments;
            }
        }

        /// <summary>
        /// Null unless the device implements ISlotsList.
        /// </summary>
        SlotList _slots;
        public SlotList Slots
        {
            get
            {
                return _slots;
            }
        }

        /// <summary>
        /// Null unless the device implements IRingList.
        /// </summary>
        RingList _rings;
        public RingList Rings
        {
            get
            {
                return _rings;
            }
        }

        /// <summary>
        /// Null unless the device implements IRstpPortList.
        /// </summary>
        TopologyRstpPortListConfig _rstpPorts;
        public TopologyRstpPortListConfig RstpPorts
        {
            get
            {
                return _rstpPorts;
            }
        }

        /// <summary>
        /// Null unless the device implements IBusList.
        /// </summary>
        BusList _buses;
        public BusList Buses
        {
            get
            {
                return _buses;
            }
        }

        /// <summary>
        /// Null unless the device implements IEthernetList.
        /// </summary>
        EthernetList _eths;
        public EthernetList Eths
        {
            get
            {
                return _eths;
            }
        }

        RemapList _remap;
        public RemapList Remap
        {
            get
            {
                return _remap;
            }
        }

        VlanList _vlan;
        public VlanList Vlan
        {
            get
            {
                return _vlan;
            }
        }

        StaticMacList _staticMac;
        public StaticMacList StaticMac
        {
            get
            {
                return _staticMac;
            }
        }

        IpWatchList _ipWatch;
        public IpWatchList IpWatch
        {
            get
            {
                return _ipWatch;
            }
        }

        /// <summary>
        /// Null unless the device implements ICmList.
        /// </summary>
        CmList _cm;
        public CmList Cm
        {
            get
            {
                return _cm;
            }
        }




        /// <summary>
        /// Read callback for every working config: it returns the descriptor's stored value and
        /// does not look at the config itself.
        /// </summary>
        public object CfgPropRead(BaseConfig c, PropDescriptor pd)
        {
            return pd.Value;
        }

        /// <summary>
        /// Baseline values. CfgPropWrite compares each write against these to decide whether a
        /// property counts as changed.
        /// </summary>
        private ConfigCache _cacheDefault = new ConfigCache();
        /// <summary>
        /// The last value written to each property through CfgPropWrite, keyed by config Key and
        /// then by property name.
        /// </summary>
        private ConfigCache _cacheWrite = new ConfigCache();
        public ConfigCache CacheDefault
        {
            get
            {
                return _cacheDefault;
            }
        }

        

        /// <summary>
        /// Makes the current written values the new baseline, then empties CacheUpdate so IsChanged
        /// becomes false. It raises PropertyChanged with an empty name, which under
        /// INotifyPropertyChanged means all properties.
        /// </summary>
        public void ClearUpdateCache()
        {
            SaveCacheDefault();
            CacheUpdate = new ConfigCache();
            OnProperyChanged("");
        }


        

        /// <summary>
        /// Copies the written values into the baseline cache using ConfigCache.CopyFrom.
        /// </summary>
        public void SaveCacheDefault()
        {
            CacheDefault.CopyFrom(this._cacheWrite);
        }

        


        /// <summary>
        /// Builds a new cache from the schema snapshot of each non-status working config, keyed by
        /// Key.
        /// </summary>
        public ConfigCache SnapshotConfigCache()
        {
            ConfigCache ccNew = new ConfigCache();

            foreach (var cfg in Configs)
            {
                if (cfg is BaseStatus) continue;

                ccNew[cfg.Key] = cfg.SnapshotSchema();

            }

            return ccNew;
        }

        
        public IEnumerable<SMLItemException> SaveDefaultConfigToFile(string fname)
        {
            return SaveDefaultCacheToFile(fname);
        }

        public SMLConfig CreateSmlDefault()
        {
            return CreateSmlConfig(CacheDefault);
        }

        /// <summary>
        /// Turns each cached property into an SMLItem that holds the value's full type name and a
        /// string form; LoadCache reverses this. A null value has no type, so it is added to Errors
        /// and left out. Values of kinds not handled below are dropped without an error.
        /// </summary>
        private SMLConfig CreateSmlConfig(ConfigCache cc)
        {
            SMLConfig smlc = new SMLConfig();

            foreach (var kvp in cc)
            {
                SMLCache smlCache = new SMLCache();
                smlCache.Name = kvp.Key;

                foreach (var itm in cc[kvp.Key])
                {
                    SMLItem si = new SMLItem();
                    si.Name = itm.Key;

                    try
                    {
                        si.Type = itm.Value.GetType().FullName;
                    }
                    catch (Exception)
                    {
                        smlc.Errors.Add(new SMLItemException(si));
                        continue;
                    }

                    // Address, list, enum, value-type and string values are all stored with
                    // ToString. The order of the chain only matters for arrays and for the final
                    // skip.
                    if (itm.Value is MacAddr)
                    {
                        si.Value = itm.Value.ToString();
                    }
                    else if (itm.Value is IpAddr)
                    {
                        si.Value = itm.Value.ToString();
                    }
                    else if (itm.Value is IpMask)
                    {
                        si.Value = itm.Value.ToString();
                    }
                    else if (itm.Value is MultiBools)
                    {
                        si.Value = itm.Value.ToString();
                    }
                    else if (itm.Value is MultiEnums)
                    {
                        si.Value = itm.Value.ToString();
                    }
                    else if (itm.Value is RemapRow)
                    {
                        si.Value = itm.Value.ToString();
                    }
                    else if (itm.Value.GetType().IsEnum)
                    {
                        si.Value = itm.Value.ToString();
                    }
                    else if (itm.Value.GetType().IsValueType)
                    {
                        si.Value = itm.Value.ToString();
                    }
                    else if (itm.Value is String)
                    {
                        si.Value = itm.Value.ToString();
                    }
                    else if (itm.Value is System.Array)
                    {
                        // Arrays become "{Type:value;...}". For example, an object[] holding 5 and
                        // "a" gives "{System.Int32:5;System.String:a;}".
                        si.Value = "{";
                        foreach (var i in (System.Array)itm.Value)
                        {
                            si.Value += i.GetType()?.ToString();
                            si.Value += ":";
                            si.Value += i.ToString();
                            si.Value += ";";

                        }
                        si.Value += "}";
                    }
                    else
                    {
                        continue;
                    }

                    smlCache.Items.Add(si);
                }

                smlc.Caches.Add(smlCache);
            }

            return smlc;
        }

        /// <summary>
        /// Serializes the baseline cache to an XML file at fname and returns the items that could
        /// not be stored. The file is written even when some items failed.
        /// </summary>
        public IEnumerable<SMLItemException> SaveDefaultCacheToFile(string fname)
        {


            SMLConfig smlc = CreateSmlConfig(CacheDefault);


            

            XmlWriterSettings settings = new XmlWriterSettings();
            // Character checking is off, so string values containing characters that XML does not
            // allow are still written. LoadFromFile reads with the same setting.
            settings.CheckCharacters = false;

            // XmlWriter.Create replaces any existing file at fname.
            using (XmlWriter xmlw = XmlWriter.Create(fname, settings))
            {
                XmlSerializer xs = new XmlSerializer(typeof(SMLConfig));
                xs.Serialize(xmlw, smlc);
            }

            return smlc.Errors;

        }

        /// <summary>
        /// Same as SaveDefaultCacheToFile, but for a cache the caller supplies.
        /// </summary>
        public IEnumerable<SMLItemException> SaveToFile(string fname, ConfigCache Cache)
        {


            SMLConfig smlc = CreateSmlConfig(Cache);

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.CheckCharacters = false;


            using (XmlWriter xmlw = XmlWriter.Create(fname, settings))
            {
                XmlSerializer xs = new XmlSerializer(typeof(SMLConfig));
                xs.Serialize(xmlw, smlc);
            }

            return smlc.Errors;

        }

        /// <summary>
        /// Rebuilds a cache from SML items by resolving each stored type name and parsing the value
        /// string with that type's parser. Items whose type cannot be resolved, or is not handled
        /// below, are dropped without error, but every cache name still gets an entry, possibly
        /// empty. Parse failures are not caught and reach the caller.
        /// </summary>
        public static ConfigCache LoadCache(SMLConfig sml)
        {
            ConfigCache ccRet = new ConfigCache();

            foreach (var smlCache in sml.Caches)
            {
                ccRet[smlCache.Name] = new List<KeyValuePair<string, object>>();

                foreach (var itm in smlCache.Items)
                {
                    object value = null;

                    // For a name without an assembly qualifier, Type.GetType searches only this
                    // assembly and the core library.
                    Type t = Type.GetType(itm.Type);
                    // Both stored spellings of ProductIxneren map to the DeviceGenerator type.
                    if (itm.Type.Equals("DeviceGenerator.ProductIxneren") || 
                        itm.Type.Equals("IXNEREN.Simuland4.Devices.ProductIxneren"))
                    {
                        t = typeof(DeviceGenerator.ProductIxneren);
                    }

                    if (t == null)
                    {
                        // Type names with the "Simuland." prefix are retried under the
                        // "IXNEREN.Simuland4." namespace.
                        if (itm.Type.StartsWith("Simuland."))
                        {
                            t = Type.GetType(itm.Type.Replace("Simuland.", "IXNEREN.Simuland4."));
                            if (t == null)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }

                    if (t.Equals(typeof(IpAddr)))
                    {
                        value = IpAddr.Parse(itm.Value);
                    }
                    else if (t.Equals(typeof(IpMask)))
                    {
                        value = IpMask.Parse(itm.Value);
                    }
                    else if (t.Equals(typeof(MacAddr)))
                    {
                        value = MacAddr.Parse(itm.Value);
                    }
                    else if (t.Equals(typeof(MultiBools)))
                    {
                        value = MultiBools.Parse(itm.Value);
                    }
                    else if (t.Equals(typeof(MultiEnums)))
                    {
                        // Element type names inside the MultiEnums string get the same namespace
                        // rewrite as item type names.
                        itm.Value = itm.Value.Replace("Simuland.", "IXNEREN.Simuland4.");
                        value = MultiEnums.Parse(itm.Value);
                    }
                    else if (t.Equals(typeof(RemapRow)))
                    {
                        value = RemapRow.Parse(itm.Value);
                    }
                    else if (t.IsEnum)
                    {
                        // Enum.Parse accepts the names written by ToString, including
                        // comma-separated lists for flag values.
                        value = Enum.Parse(t, itm.Value);
                    }
                    else if (t.Equals(typeof(String)))
                    {
                        value = itm.Value;
                    }
                    else if (t.Equals(typeof(Boolean)))
                    {
                        value = Boolean.Parse(itm.Value);
                    }
                    else if (t.Equals(typeof(decimal)))
                    {
                        value = decimal.Parse(itm.Value);
                    }
                    else if (t.Equals(typeof(Int32)))
                    {
                        value = Int32.Parse(itm.Value);
                    }
                    else if (t.Equals(typeof(UInt32)))
                    {
                        value = UInt32.Parse(itm.Value);
                    }
                    else if (t.Equals(typeof(object[])))
                    {
                        // Reverses the array format of CreateSmlConfig: the braces are trimmed and
                        // the rest is split on ';'.
                        string trimmed = itm.Value.Trim('{', '}');
                        string[]strings = trimmed.Split(';');
                        List<object> objs = new List<object>();

                        // Trace for "{System.Int32:5;System.String:a;b;}", which splits into
                        // "System.Int32:5", "System.String:a", "b" and "". At n=1, "b" has no type
                        // prefix and is not the last piece, so it is appended and the element
                        // becomes the string "a;b". At n=3, the empty piece is skipped.
                        for (int n = 0; n < strings.Length; n++)
                        {
                            string s = strings[n];
                            if (string.IsNullOrEmpty(s)) continue;

                            // A string element may contain ';'. Following pieces that do not start
                            // with a type name belong to the same element; the last piece is the end.
                            while (n + 2 < strings.Length && !StartsWithTypeName(strings[n + 1]))
                            {
                                n++;
                                s += ";" + strings[n];
                            }

                            // Only the first ':' separates the type name from the value.
                            string[] objStr = s.Split(new[] { ':' }, 2);

                            // Only Int32 and String elements are kept, and elements of any other
                            // resolvable type are dropped. An element whose type name cannot be
                            // resolved makes Type.GetType return null, so Equals is called on null
                            // and throws.
                            if (Type.GetType(objStr[0]).Equals(typeof(Int32)))
                            {
                                objs.Add(Int32.Parse(objStr[1]));
                            }
                            else if (Type.GetType(objStr[0]).Equals(typeof(String)))
                            {
                                objs.Add(objStr[1]);
                            }
                        }
                        value = objs.ToArray();


                    }
                    else
                    {
                        continue;
                    }

                    KeyValuePair<string, object> kvp = new KeyValuePair<string, object>(itm.Name, value);

                    ccRet[smlCache.Name].Add(kvp);
                }

            }
            return ccRet;

        }
        /// <summary>
        /// True when the text before the first ':' names a type. A leading ':' or no ':' at all
        /// gives false. For example, "System.Int32:5" gives true and "b" gives false.
        /// </summary>
        private static bool StartsWithTypeName(string s)
        {
            int idx = s.IndexOf(':');
            return idx > 0 && Type.GetType(s.Substring(0, idx)) != null;
        }

        /// <summary>
        /// Reads an SML XML file into a cache. A file whose extension is exactly ".sim4a" is first
        /// converted into a temporary file by SimulandFileConverter using a salt constant, and a
        /// failed conversion throws InvalidHashException. The deserialized SMLConfig goes through
        /// FixConfigBugs before LoadCache parses it.
        /// </summary>
        public static ConfigCache LoadFromFile(string fname)
        {
            SMLConfig smlc;

            XmlSerializer xs = new XmlSerializer(typeof(SMLConfig));


            if (Path.GetExtension(fname) == ".sim4a")
            {
                string tempFile = System.IO.Path.GetTempFileName();
                bool best = SimulandFileConverter.Convert.ToSim4(fname, tempFile, HashComputer.ITALY_SALT);
                if (best == false) throw new InvalidHashException();
                fname = tempFile;
            }


            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            settings.CheckCharacters = false;

            using (XmlReader xmlr = XmlReader.Create(fname, settings))
            {
                smlc = (SMLConfig)xs.Deserialize(xmlr);
            }

            smlc.FixConfigBugs();
            return LoadCache(smlc);
        }

        
        /// <summary>
        /// Same as LoadFromFile, but for a serialized SML byte array: there is no .sim4a conversion
        /// and no reader settings, and it returns the SMLConfig rather than a cache.
        /// </summary>
        public static SMLConfig GetSmlFromRes(byte[] bb)
        {
            SMLConfig smlc;

            XmlSerializer xs = new XmlSerializer(typeof(SMLConfig));



            using (MemoryStream stream = new MemoryStream(bb))
            {


                smlc = (SMLConfig)xs.Deserialize(stream);

            }

            
            smlc.FixConfigBugs();
            return smlc;
        }

        public static ConfigCache LoadFromRes(byte[] bb)
        {
            return LoadCache(GetSmlFromRes(bb));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This class passes an empty name to signal that any property may have changed.
        /// </summary>
        public void OnProperyChanged(string n)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(n));
            }
        }

        /// <summary>
        /// Raised by CfgPropWrite after each accepted write, with the config, the property name and
        /// the new value.
        /// </summary>
        public event ConfigAccess ConfigPropertyChanged;


        public void OnConfigPropertyChanged(BaseConfig c, string pname, object val)
        {
            if (ConfigPropertyChanged!=null)
            {
                ConfigPropertyChanged(this, c, pname, val);
            }
        }

        /// <summary>
        /// Parses the SML and writes it into the working configs the same way CopyFromCache does,
        /// without the checks of TryCopyFromCache.
        /// </summary>
        public void CopyFromSml(SMLConfig sml)
        {
            CopyFromCache(LoadCache(sml));
        }



        #region file access


        /// <summary>
        /// Write callback for every working config. It stores the value as the last write for
        /// Key/property and replaces any earlier value. For a read-only property that already has a
        /// value, it returns at once without storing anything or raising events. Otherwise it
        /// updates CacheUpdate against CacheDefault and raises both change events.
        /// </summary>
        public void CfgPropWrite(BaseConfig c, PropDescriptor pd, object val)
        {
            string key = c.Key;
            string key2 = pd.Name;

            if (!_cacheWrite.ContainsKey(key))
            {
                _cacheWrite[key] = new List<KeyValuePair<string, object>>();
            }

            if (_cacheWrite[key].Exists(kvp => kvp.Key == key2))
            {
                if (this.IsReadOnly(c, key2)) return;

                var remove = _cacheWrite[key].First(kvp => kvp.Key == key2);
                _cacheWrite[key].Remove(remove);
            }

            KeyValuePair<string, object> kvp2 = new KeyValuePair<string, object>(key2, val);
            _cacheWrite[key].Add(kvp2);


            // CacheUpdate is touched only for properties that have a baseline; without one, the
            // write is recorded but not counted as a change. Example: with baseline Port=80,
            // writing 81 adds Port=81 to CacheUpdate. Writing 80 again removes it, and a key left
            // empty is dropped so IsChanged can become false.
            if (CacheDefault.ContainsKey(key) && CacheDefault[key].Exists(kvp => kvp.Key == key2))
            {
                // The pairs are compared as structs and their keys are already equal, so the
                // result comes down to the values' Equals.
                if (!_cacheWrite[key].First(kvp => kvp.Key == key2).Equals(
                    CacheDefault[key].First(kvp => kvp.Key == key2)))
                {
                    if (CacheUpdate.ContainsKey(key))
                    {
                        if(CacheUpdate[key].FindIndex(item=>item.Key==key2)!=-1)
                        {
                            // An older differing value is removed first, so each property appears
                            // in CacheUpdate only once.
                            CacheUpdate[key].Remove(CacheUpdate[key].First(item => item.Key == key2));
                        }
                        
                    }
                    else
                    {
                        CacheUpdate[key] = new List<KeyValuePair<string, object>>();
                    }

                        CacheUpdate[key].Add(new KeyValuePair<string, object>(key2, val));
                    
                }
                else
                {
                    if (CacheUpdate.ContainsKey(key))
                    {

                        if (CacheUpdate[key].Exists(kvp => kvp.Key == key2))
                        {
                            CacheUpdate[key].Remove(CacheUpdate[key].First(kvp => kvp.Key == key2));
                        }

                        if (CacheUpdate[key].Count == 0)
                        {
                            CacheUpdate.Remove(key);
                        }
                    }
                }
            }
            OnConfigPropertyChanged(c, pd.Name, val);
            OnProperyChanged("");
        }
        #endregion

        /// <summary>
        /// True while CacheUpdate holds at least one property that differs from the baseline.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return CacheUpdate.Count > 0;
                
            }
        }


        public event PropertyChangedEventHandler DownloadProgressChanged;


        ushort _downloadProgress = 0;

        /// <summary>
        /// Values above 100, or equal to the current value, are ignored. Otherwise the value is
        /// stored and DownloadProgressChanged is raised with the value's text as the property name.
        /// </summary>
        public ushort DownloadProgress
        {
            get
            {
                return _downloadProgress;
            }
            set
            {
                if(value>=0 && value<=100)
                {
                    if (value != _downloadProgress)
                    {
                        _downloadProgress = value;
                        OnDownloadProgressChanged(value.ToString());
                    }
                }
                    

                
            }
        }

        void OnDownloadProgressChanged(string n)
        {
            if (DownloadProgressChanged != null)
            {
                DownloadProgressChanged(this, new PropertyChangedEventArgs(n));
            }
        }

    }
}
