// MakeDeviceData: writes the device data resources of DevicesIxneren (IXNEREN.Simuland4.Devices) from the program's own device
// classes: the default configurations (Resources/DeviceConfigs), the device models (Resources/ModelDevices),
// the front-panel templates (Devices_v4/XML/DeviceTemplates) and the MIOS module files (Resources/DmlFiles),
// each with its .resx and, for the first three folders of Resources, its Designer class.
// Run it through tools/make-device-data.sh; it is not part of the build.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using DeviceGenerator;
using IXNEREN.Devices.Resources;
using IXNEREN.Simuland4.Devices;

static class MakeDeviceData
{
    // The stored default configurations: one version per product, 57, which GetConfig also serves for
    // every later version; Device2G214E also at 73, the newest version its class knows.
    static readonly ProductIxneren[] ConfigProducts =
    {
        ProductIxneren.Device2G214E, ProductIxneren.Device2G214, ProductIxneren.Device2G2S02F, ProductIxneren.DeviceLan485Mini,
        ProductIxneren.DeviceObretoDelta1, ProductIxneren.DeviceEipi, ProductIxneren.DeviceObretoGamaG1, ProductIxneren.DeviceObretoGamaG2,
        ProductIxneren.DeviceObretoGamaG2E, ProductIxneren.DeviceObretoGamaG3, ProductIxneren.Device200MEva2, ProductIxneren.Device200MEva8,
        ProductIxneren.Device200MAdam2, ProductIxneren.Device200MAdam8,
    };
    const int ConfigVersion = 57, NewestVersion = 73, MiosVersion = 2;

    // The MIOS modules whose last version DeviceConfigHelper.GetLastVersion names (SNMP modules read
    // through DML files).
    static readonly ProductMios[] DmlModules =
    {
        ProductMios.MET10798A, ProductMios.MET10798, ProductMios.MSV1011, ProductMios.MEC2008, ProductMios.MEC2008_10,
        ProductMios.MGF1001, ProductMios.MVD1001, ProductMios.MCX1010, ProductMios.MMB1001, ProductMios.MMB1002,
        ProductMios.MSI1001,
    };

    const string Mscorlib = "mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089";
    static string Src;

    static void Main(string[] args)
    {
        Src = args[0];
        Directory.CreateDirectory(Path.Combine(Src, "Resources/DeviceConfigs"));
        var configs = new List<string>();
        foreach (var product in ConfigProducts)
        {
            configs.Add(WriteConfig(product, ConfigVersion));
            if (product == ProductIxneren.Device2G214E)
                configs.Add(WriteConfig(product, NewestVersion));
        }
        foreach (var m in DmlModules)
        {
            WriteDml(m);
            // The module's configurator reads the DML files embedded in the assembly, so its default
            // configuration is written from the second run on.
            try { configs.Add(WriteMiosConfig(m)); }
            catch (Exception) { Console.WriteLine("no DML files embedded yet for {0}: run again after the build", m); }
        }
        WriteResources("Resources", "DeviceConfigs", configs, ".sml", "System.Byte[]", "byte[]");

        var models = new List<string>();
        var devices = DeviceIxneren.CallAllVirtualDeviceVariants(NewestVersion).Where(kv => kv.Value != null).ToList();
        var ports = devices.ToDictionary(kv => kv.Key, kv => Ports(kv.Value));
        foreach (var kv in devices)
            models.Add(WriteXml("Resources/ModelDevices", kv.Key + "_v" + NewestVersion.ToString("000"), w => WriteModel(w, kv.Key, kv.Value, ports[kv.Key])));
        foreach (var m in DmlModules.Concat(MiosWithInputs()).Distinct())
            models.Add(WriteXml("Resources/ModelDevices", m + "_v" + MiosVersion.ToString("000"), w => WriteMiosModel(w, m)));
        WriteResources("Resources", "ModelDevices", models, ".xml", "System.String", "string");

        var dmls = DmlModules.SelectMany(m => new[] { m + "_c", m + "_s" }).ToList();
        WriteResources("Resources", "DmlFiles", dmls, ".xml", "System.String", "string");

        var templates = new List<string>();
        var designer = File.ReadAllText(Path.Combine(Src, "Devices_v4/XML/DeviceTemplates.Designer.cs"));
        foreach (System.Text.RegularExpressions.Match k in System.Text.RegularExpressions.Regex.Matches(designer, "GetString\\(\"([^\"]*)\""))
            templates.Add(WriteTemplate(k.Groups[1].Value, ports));
        WriteResources("Devices_v4/XML", "DeviceTemplates", templates, ".xml", "System.String", null);
    }

    // ---- default configurations ----

    // Builds the product's virtual device, writes a value into every property the configurator saves
    // (CopyFrom's set: readable, writable, not ValueDoNotDisplay) and saves its default cache.
    static string WriteConfig(ProductIxneren p, int v)
    {
        var er = new DeviceConfigurator(DeviceIxneren.GetVirtualDevice(p, v));
        foreach (var c in er.Configs)
        {
            var templates = c.SnapshotSchema().ToDictionary(kv => kv.Key, kv => kv.Value);
            foreach (var pi in c.GetType().GetProperties())
            {
                if (pi.Name == "ReadFunc" || pi.Name == "WriteFunc" || !pi.CanRead || !pi.CanWrite) continue;
                if (pi.GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), true).Length > 0) continue;
                templates.TryGetValue(pi.Name, out object template);
                object val = DefaultValue(c, pi, template, p, v);
                if (val != null) pi.SetValue(c, val, null);
            }
        }
        er.SaveCacheDefault();
        string name = p + "_v" + v.ToString("000");
        er.SaveDefaultConfigToFile(Path.Combine(Src, "Resources/DeviceConfigs", name + ".sml"));
        return name;
    }

    // The configs DeviceSnmpMios(m, version) builds, made here by its own creator: DeviceSnmpMios itself
    // reads its language setting, whose getter names WPF, which Mono lacks.
    static string WriteMiosConfig(ProductMios m)
    {
        var dev = new Device();
        dev.Configs.AddRange(new CfgCreatorSnmpUni(DeviceUniSetup.GetConfig(m).Oid.ToArray(), true, "0", MiosVersion).GetConfigs());
        var er = new DeviceConfigurator(dev);
        foreach (var c in er.Configs.OfType<SnmpUniConfig>()) c.Val = "";
        er.SaveCacheDefault();
        string name = m + "_v" + MiosVersion.ToString("000");
        er.SaveDefaultConfigToFile(Path.Combine(Src, "Resources/DeviceConfigs", name + ".sml"));
        return name;
    }

    // The value a property starts with: the product and version themselves, its ValueOffline value,
    // its port template, else the plain default of its type (the lowest allowed number, the first enum
    // member, an empty text, the zero address); the element values of a VLAN membership template are
    // Unmodified, as DeviceBackbone22.GenerateOffline sets them. Null leaves the property out.
    static object DefaultValue(BaseConfig c, PropertyInfo pi, object template, ProductIxneren p, int v)
    {
        Type t = pi.PropertyType;
        if (pi.Name == "Product" && t == typeof(ProductIxneren)) return p;
        if (pi.Name == "Version" && c is BasicBaseConfig) return v;
        var off = pi.GetCustomAttributes(typeof(ValueOfflineAttribute), true).OfType<ValueOfflineAttribute>().FirstOrDefault();
        if (off != null && off.OfflineValue != null)
            return t.IsEnum || !(off.OfflineValue is IConvertible) ? off.OfflineValue : Convert.ChangeType(off.OfflineValue, t);
        if (template is MultiEnums me && me.Enums.Any(e => e.Value == null))
        {
            if (!(c is Vlan6097Config)) return null;
            var filled = new MultiEnums(me);
            foreach (var e in filled.Enums) e.Value = Vlan6097Membership.Unmodified;
            return filled;
        }
        if (t == typeof(MultiBools) || t == typeof(MultiEnums)) return template;
        if (t.IsEnum) return Enum.GetValues(t).Length > 0 ? Enum.GetValues(t).GetValue(0) : null;
        if (t == typeof(bool)) return false;
        if (t == typeof(string)) return "";
        if (t == typeof(int) || t == typeof(uint) || t == typeof(decimal))
        {
            var min = pi.GetCustomAttributes(typeof(ValueMinValueAttribute), true).OfType<ValueMinValueAttribute>().FirstOrDefault();
            return Convert.ChangeType(min != null && min.MinValue > 0 ? min.MinValue : 0, t);
        }
        if (t == typeof(IpAddr)) return IpAddr.Any;
        if (t == typeof(IpMask)) return new IpMask();
        if (t == typeof(MacAddr)) return new MacAddr();
        if (t == typeof(RemapRow)) return RemapRow.Cleared();
        return null;
    }

    // ---- device models and front panels ----

    class Port { public string Name; public string Kind; public string Poe; }

    // The device's ports as its configurator names them, with the kind of each port's control config
    // and its uSemi PoE (a port with a uSemi PoE status; HiPoE where its PoE config is a HiPP one).
    static List<Port> Ports(DeviceIxneren dev)
    {
        var all = dev.GetConfigs();
        var er = new DeviceConfigurator(dev);
        var names = er.PortNames;
        if (dev is IPortsList pl)
            names = Enumerable.Range(0, pl.Ports.Count).Select(i => pl.Ports[i].PortName).ToArray();
        var ports = new List<Port>();
        foreach (string name in names)
        {
            var own = all.OfType<IPortConfig>().Where(c => c.PortName == name).ToList();
            string control = own.OfType<PortControlBaseConfig>().Select(c => c.GetType().Name).FirstOrDefault() ?? "";
            string kind = control.Contains("Sfp") ? "SFPPort" : control.Contains("Fiber") || control.Contains("Fx") ? "OpticPort" : "MetalicPort";
            string poe = !own.OfType<PortPoeuSStatus>().Any() ? "POE_NONE" : own.OfType<PortPoeHiPPConfig>().Any() ? "FuS_HiPoE" : "FuS_PoE";
            ports.Add(new Port { Name = name, Kind = kind, Poe = poe });
        }
        return ports;
    }

    // The device's own inputs or outputs: digital ones as IN1, OUT1..., pins by their own name (pins of
    // expansion devices are not the device's own).
    static IEnumerable<string> Pins<TDig, TPin>(DeviceIxneren dev, string prefix) where TDig : IndexConfig where TPin : PinBaseConfig
    {
        var cfgs = dev.GetConfigs();
        return cfgs.OfType<TDig>().Select(c => c.Index).Distinct().OrderBy(i => i).Select(i => prefix + (i + 1))
            .Concat(cfgs.OfType<TPin>().Where(c => c.PinDevice == null || c.PinDevice == "DEV").OrderBy(c => c.Index)
                .Select(c => c.PinName ?? prefix + (c.Index + 1)))
            .Distinct();
    }

    static void WriteModel(XmlWriter w, ProductIxneren p, DeviceIxneren dev, List<Port> ports)
    {
        w.WriteStartElement("ModelDevice");
        w.WriteStartElement("Product"); w.WriteAttributeString("name", p.ToString()); w.WriteAttributeString("ver", NewestVersion.ToString()); w.WriteEndElement();
        w.WriteStartElement("Inputs");
        foreach (string n in Pins<InputDigBaseConfig, InputPinBaseConfig>(dev, "IN"))
        { w.WriteStartElement("Input"); w.WriteAttributeString("name", n); w.WriteEndElement(); }
        w.WriteEndElement();
        w.WriteStartElement("Outputs");
        foreach (string n in Pins<OutputDigBaseConfig, OutputPinBaseConfig>(dev, "OUT"))
        { w.WriteStartElement("Output"); w.WriteAttributeString("name", n); w.WriteEndElement(); }
        w.WriteEndElement();
        w.WriteStartElement("Ports");
        foreach (var port in ports)
        {
            w.WriteStartElement("Port"); w.WriteAttributeString("name", port.Name);
            if (port.Poe != "POE_NONE") w.WriteAttributeString("poe", port.Poe);
            w.WriteEndElement();
        }
        w.WriteEndElement();
        w.WriteStartElement("Rings"); w.WriteEndElement();
        w.WriteEndElement();
    }

    // The MIOS modules whose inputs and outputs DeviceMios names.
    static IEnumerable<ProductMios> MiosWithInputs()
    {
        return Enum.GetValues(typeof(ProductMios)).Cast<ProductMios>().Where(m => DeviceMios.GetCountInputs(m) > 0 || DeviceMios.GetCountOutputs(m) > 0);
    }

    static void WriteMiosModel(XmlWriter w, ProductMios m)
    {
        w.WriteStartElement("ModelDevice");
        w.WriteStartElement("Product"); w.WriteAttributeString("name", m.ToString()); w.WriteAttributeString("ver", MiosVersion.ToString()); w.WriteEndElement();
        w.WriteStartElement("Inputs");
        foreach (string n in Enumerable.Range(0, DeviceMios.GetCountInputs(m)).Select(i => PinName(DeviceMios.GetInputs(m, i))).Where(n => n != null).Distinct())
        { w.WriteStartElement("Input"); w.WriteAttributeString("name", n); w.WriteEndElement(); }
        w.WriteEndElement();
        w.WriteStartElement("Outputs");
        foreach (string n in Enumerable.Range(0, DeviceMios.GetCountOutputs(m)).Select(i => PinName(DeviceMios.GetOutputs(m, i))).Where(n => n != null).Distinct())
        { w.WriteStartElement("Output"); w.WriteAttributeString("name", n); w.WriteEndElement(); }
        w.WriteEndElement();
        w.WriteEndElement();
    }

    // A pin by its key (IN1, OUT1, T1...); entries without a key (events, pin groups) are not pins.
    static string PinName(DeviceMios_NameRegBit pin) => pin == null || pin.KeyName == "" ? null : pin.KeyName;

    // A front panel in the XML form of TopologyGraphic's DeviceGraphic: a plain panel (a placeholder picture of
    // TopologyGraphic) with the product's ports in one row, named as its model names them; "Unknown" and products
    // with no device class have none.
    static string WriteTemplate(string key, Dictionary<ProductIxneren, List<Port>> productPorts)
    {
        var product = key.GetValueFromStringName<ProductIxneren>();
        if (product == ProductIxneren.Unknown || !productPorts.TryGetValue(product, out List<Port> ports))
            ports = new List<Port>();
        string picture = key == "Unknown" ? "unknown" : key.StartsWith("OBRETO") ? "OBRETO" : "switch";
        string file = System.Text.RegularExpressions.Regex.Replace(key, "[^A-Za-z0-9.+-]", "_");
        return WriteXml("Devices_v4/XML/DeviceTemplates", file, w =>
        {
            w.WriteStartElement("DeviceGraphic");
            w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
            w.WriteStartElement("Frontpanel");
            Box(w, 0, 0, 40 + 40 * Math.Max(ports.Count, 1), 70);
            w.WriteAttributeString("ImageUri", "pack://application:,,,/TopologyGraphic;component/Images/Png/" + picture + ".png");
            w.WriteEndElement();
            w.WriteStartElement("Ports");
            for (int i = 0; i < ports.Count; i++)
            {
                w.WriteStartElement("Port");
                w.WriteAttributeString("xsi", "type", null, ports[i].Kind);
                Box(w, 20 + 40 * i, 20, 30, 30);
                w.WriteAttributeString("Name", ports[i].Name);
                w.WriteAttributeString("Index", i.ToString());
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteStartElement("Connectors"); w.WriteEndElement();
            w.WriteStartElement("LEDS"); w.WriteEndElement();
            w.WriteEndElement();
        }, key);
    }

    static void Box(XmlWriter w, double x, double y, double width, double height)
    {
        w.WriteAttributeString("OffsetX", x.ToString()); w.WriteAttributeString("OffsetY", y.ToString());
        w.WriteAttributeString("Width", width.ToString()); w.WriteAttributeString("Height", height.ToString());
    }

    // ---- MIOS modules ----

    // The module's identity as the program reads it: its id at 10.30.<id>.1.0 and its firmware version
    // at 10.30.<id>.2.0 (SNMP.ReadVer), shown through the text functions devId and fwVer. The
    // configuration file shows them read-only; the status file reads them.
    static void WriteDml(ProductMios m)
    {
        foreach (bool config in new[] { true, false })
            WriteXml("Resources/DmlFiles", m + (config ? "_c" : "_s"), w =>
            {
                w.WriteStartElement("DML");
                w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                w.WriteAttributeString("xsi", "type", null, "DML_ProjectV2");
                w.WriteElementString("AppVersion", "1.0.0.0");
                w.WriteElementString("FormatVersion", "2");
                w.WriteStartElement("Oid");
                Element(w, "O", "Name", "device_id", "Oid", "ixneren.10.30.mios_id.1.0", "Type", "int");
                Element(w, "O", "Name", "device_fw", "Oid", "ixneren.10.30.mios_id.2.0", "Type", "int");
                w.WriteEndElement();
                w.WriteStartElement("Menu");
                w.WriteStartElement("M"); w.WriteAttributeString("Name", "module");
                Element(w, "I", "Desc", "device_id", "Oid", "device_id", "Control", "id");
                Element(w, "I", "Desc", "device_fw", "Oid", "device_fw", "Control", "fw");
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteStartElement("Control");
                foreach (var c in new[] { new[] { "id", "devId" }, new[] { "fw", "fwVer" } })
                {
                    w.WriteStartElement("C"); w.WriteAttributeString("Name", c[0]); w.WriteAttributeString("Type", "text");
                    Element(w, "P", "Name", "function", "Val", c[1]);
                    Element(w, "P", "Name", "readonly", "Val", "true");
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteStartElement("Translate");
                Element(w, "T", "Name", "device_id", "en", "Device id", "cs", "", "pl", "");
                Element(w, "T", "Name", "device_fw", "en", "Firmware version", "cs", "", "pl", "");
                Element(w, "T", "Name", "module", "en", "Module", "cs", "", "pl", "");
                w.WriteEndElement();
                w.WriteEndElement();
            });
    }

    static void Element(XmlWriter w, string name, params string[] attributes)
    {
        w.WriteStartElement(name);
        for (int i = 0; i < attributes.Length; i += 2) w.WriteAttributeString(attributes[i], attributes[i + 1]);
        w.WriteEndElement();
    }

    // ---- files, .resx and Designer classes ----

    static readonly Dictionary<string, string> ResourceNames = new Dictionary<string, string>();

    static string WriteXml(string folder, string file, Action<XmlWriter> write, string resourceName = null)
    {
        Directory.CreateDirectory(Path.Combine(Src, folder));
        var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
        using (var w = XmlWriter.Create(Path.Combine(Src, folder, file + ".xml"), settings))
            write(w);
        ResourceNames[resourceName ?? file] = file;
        return resourceName ?? file;
    }

    // One ResXFileRef per resource, so the data files stay as they are; with a property type, a
    // Designer class with one internal property per resource, which DeviceConfigHelper and ModelDevice
    // list by reflection.
    static void WriteResources(string folder, string cls, List<string> names, string ext, string type, string propertyType)
    {
        names = names.OrderBy(n => n, StringComparer.Ordinal).ToList();
        var resx = new StringBuilder();
        resx.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<root>\n");
        resx.Append("  <resheader name=\"resmimetype\"><value>text/microsoft-resx</value></resheader>\n");
        resx.Append("  <resheader name=\"version\"><value>2.0</value></resheader>\n");
        resx.Append("  <resheader name=\"reader\"><value>System.Resources.ResXResourceReader, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>\n");
        resx.Append("  <resheader name=\"writer\"><value>System.Resources.ResXResourceWriter, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>\n");
        foreach (string n in names)
        {
            string file = ResourceNames.ContainsKey(n) ? ResourceNames[n] : n;
            string text = System.Security.SecurityElement.Escape(n);
            resx.AppendFormat("  <data name=\"{0}\" type=\"System.Resources.ResXFileRef, System.Windows.Forms\">\n", text);
            resx.AppendFormat("    <value>{0}\\{1}{2};{3}, {4}{5}</value>\n  </data>\n", cls, file, ext, type, Mscorlib, type == "System.String" ? ";utf-8" : "");
        }
        resx.Append("</root>\n");
        File.WriteAllText(Path.Combine(Src, folder, cls + ".resx"), resx.ToString());
        if (propertyType == null) return;

        var d = new StringBuilder();
        d.Append(DesignerHead.Replace("$C", cls));
        foreach (string n in names)
        {
            d.AppendFormat("        \n        /// <summary>\n        ///   Looks up a localized resource of type {0}.\n        /// </summary>\n", type);
            d.AppendFormat("        internal static {0} {1} {{\n            get {{\n", propertyType, n);
            if (propertyType == "string")
                d.AppendFormat("                return ResourceManager.GetString(\"{0}\", resourceCulture);\n", n);
            else
                d.AppendFormat("                object obj = ResourceManager.GetObject(\"{0}\", resourceCulture);\n                return (({1})(obj));\n", n, propertyType);
            d.Append("            }\n        }\n");
        }
        d.Append("    }\n}\n");
        File.WriteAllText(Path.Combine(Src, folder, cls + ".Designer.cs"), d.ToString());
    }


    const string DesignerHead = @"namespace IXNEREN.Simuland4.Devices.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // This class was auto-generated by the StronglyTypedResourceBuilder
    // class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute(""System.Resources.Tools.StronglyTypedResourceBuilder"", ""17.0.0.0"")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class $C {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute(""Microsoft.Performance"", ""CA1811:AvoidUncalledPrivateCode"")]
        internal $C() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(""IXNEREN.Simuland4.Devices.Resources.$C"", typeof($C).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
";
}
