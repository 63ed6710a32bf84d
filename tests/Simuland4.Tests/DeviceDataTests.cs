using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DeviceGenerator;
using IXNEREN.Devices;
using IXNEREN.Devices.Resources;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.Devices.Migration;
using IXNEREN.Simuland4.Devices.Resources;
using Xunit;

namespace Simuland4.Tests
{
    public class DeviceDataTests
    {
        // A device's configurator filled from its stored default configuration, as the program does
        // for a new offline device (Dev_ConfigIxneren.CreateDefault).
        static DeviceConfigurator Configurator(ProductIxneren p, int v)
        {
            var er = new DeviceConfigurator(DeviceIxneren.GetVirtualDevice(p, v));
            er.CopyFromSml(DeviceConfigurator.GetSmlFromRes(DeviceConfigHelper.GetConfig(p, v)));
            if (v >= 57) er.FixCopyFromSml();
            er.SaveCacheDefault();
            return er;
        }

        static IEnumerable<string> Leaves(IEnumerable<CfgTreeItem> items) =>
            items.SelectMany(i => i.Group.Count == 0 ? new[] { i.Key } : Leaves(i.Group));

        // Every leaf of both trees names a config or status class; the product's configs fall into
        // the groups of the tree (the migration report's group path), its status blocks into the
        // status tree.
        [Fact]
        public void ConfigTreeGroupsTheConfigsOfAProduct()
        {
            foreach (string key in Leaves(CfgTree.Tree).Concat(Leaves(CfgTree.TreeStatus)))
                Assert.True(Type.GetType("IXNEREN.Simuland4.Devices." + key + ", DevicesIxneren") != null, key);

            var configs = DeviceIxneren.GetVirtualDevice(ProductIxneren.Device2G214E, 73).GetConfigs();
            var ip = configs.OfType<IpIxnerenConfig>().Single();
            Assert.StartsWith("Network > ", MigrationValueFormatter.FormatConfigDisplayName(ip));

            var statusTypes = Leaves(CfgTree.TreeStatus).Select(k => Type.GetType("IXNEREN.Simuland4.Devices." + k + ", DevicesIxneren")).ToList();
            var unclaimed = configs.OfType<BaseStatus>().Where(s => !statusTypes.Any(t => t.IsInstanceOfType(s))).Select(s => s.Key);
            Assert.Empty(unclaimed);
        }

        // Each stored default configuration loads into the virtual device of its product and version
        // and leaves none of its shown value properties without a value.
        [Fact]
        public void StoredDefaultConfigsFillTheirVirtualDevices()
        {
            int loaded = 0;
            foreach (ProductIxneren p in Enum.GetValues(typeof(ProductIxneren)))
            {
                foreach (int v in DeviceConfigHelper.GetFirmwareList(p).Distinct().Where(v => v != 59))
                {
                    var er = Configurator(p, v);
                    Assert.Equal(p, er.Configs.OfType<BasicIxnerenConfig>().Single().Product);
                    foreach (var c in er.Configs)
                        foreach (var pi in c.GetType().GetProperties().Where(pi => pi.CanRead && pi.CanWrite && pi.PropertyType.IsValueType
                            && pi.Name != "Index" && pi.Name != "PortIndex"
                            && pi.GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), true).Length == 0))
                            Assert.True(c.ReadProperty(pi.Name) != null, c.Key + "." + pi.Name);
                    loaded++;
                }
            }
            Assert.True(loaded >= 10);
        }

        // GetClosestConfig takes the highest stored version at or below the one asked for; GetConfig
        // matches exactly up to 57 and falls back like it above; the firmware list adds 59 after 57.
        [Fact]
        public void ClosestConfigIsTheHighestStoredVersionNotAbove()
        {
            var p = ProductIxneren.Device2G214E;
            byte[] at65 = DeviceConfigHelper.GetClosestConfig(p, 65, out int resolved);
            Assert.Equal(57, resolved);
            Assert.Equal(DeviceConfigHelper.GetConfig(p, 57), at65);
            DeviceConfigHelper.GetClosestConfig(p, 80, out resolved);
            Assert.Equal(73, resolved);
            Assert.Null(DeviceConfigHelper.GetClosestConfig(p, 50, out resolved));
            Assert.Equal(0, resolved);

            Assert.Equal(at65, DeviceConfigHelper.GetConfig(p, 65));
            Assert.Throws<DeviceNoDefaultConfigException>(() => DeviceConfigHelper.GetConfig(p, 56));
            Assert.Equal(new[] { 57, 59, 73 }, DeviceConfigHelper.GetFirmwareList(p));
        }

        // The model names the product's ports as its device class does, with their uSemi PoE; a MIOS
        // module's model names its pins; a product with no model is refused.
        [Fact]
        public void DeviceModelsNameTheProductsPorts()
        {
            X_DeviceIxneren model = ModelDevice.GetModel(ProductIxneren.Device2G2S02FuS, 0);
            Assert.Equal(ProductIxneren.Device2G2S02FuS, model.Product.Product);
            Assert.Equal(new[] { "P1", "P2", "G1", "G2" }, model.Ports.Select(x => x.Name));
            Assert.Equal(new[] { true, true, false, false }, model.Ports.Select(x => x.IsPoe));
            Assert.Equal(new[] { "IN1", "IN2" }, model.Inputs.Select(x => x.Name));

            X_DeviceMios mios = ModelDevice.GetModel(ProductMios.X1IPR, 0);
            Assert.Equal(Enumerable.Range(1, 6).Select(i => "IN" + i), mios.Inputs.Select(x => x.Name));

            Assert.ThrowsAny<Exception>(() => ModelDevice.GetModel(ProductIxneren.OBRETO_Light_PIC, 0));
        }

        // A MIOS module's DML files give its configuration and status items, and its stored default
        // configuration holds the configuration items; MIOS versions match exactly.
        [Fact]
        public void MiosModuleConfigComesFromItsDmlFiles()
        {
            Uni_Dev config = DeviceUniSetup.GetConfig(ProductMios.MET10798);
            Uni_Dev status = DeviceUniSetup.GetStatus(ProductMios.MET10798);
            var menu = config.Menu.Single();
            Assert.Equal(new[] { "device_id", "device_fw" }, menu.Item.Select(i => i.Oid.Name));
            Assert.True(menu.Item.All(i => i.Control.Readonly));
            Assert.Equal("3.5", menu.Item[1].Control.FromVal("197888"));
            Assert.Equal("Firmware version", config.GetMenuname(menu.Item[1].Desc));
            Assert.Equal(2, status.Oid.Count);

            var items = new CfgCreatorSnmpUni(config.Oid.ToArray(), true, "12", 2).GetConfigs();
            Assert.Equal(new[] { "device_id", "SC_device_id", "device_fw", "SC_device_fw" }, items.Select(c => c.Key));
            var stored = DeviceConfigurator.LoadFromRes(DeviceConfigHelper.GetConfig(ProductMios.MET10798, 2));
            Assert.Equal(new[] { "device_id", "device_fw" }, stored.Keys);
            Assert.Throws<DeviceNoDefaultConfigException>(() => DeviceConfigHelper.GetConfig(ProductMios.MET10798, 1));
        }

        // A configuration saved to a file and loaded again gives the same cache.
        [Fact]
        public void SavedConfigLoadsBackTheSame()
        {
            var er = Configurator(ProductIxneren.Device2G214E, 73);
            er.Configs.OfType<IpIxnerenConfig>().Single().Ip = IpAddr.Parse("10.1.2.3");
            er.Configs.OfType<PortAliasBaseConfig>().First().IfAlias = "uplink";
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sml");
            try
            {
                var cache = er.SnapshotConfigCache();
                Assert.Empty(er.SaveToFile(file, cache));
                ConfigCache loaded = DeviceConfigurator.LoadFromFile(file);
                Assert.Equal(cache.Keys, loaded.Keys);
                Assert.True(cache.Equals(loaded));
                Assert.Equal("10.1.2.3", loaded[er.Configs.OfType<IpIxnerenConfig>().Single().Key].Single(kv => kv.Key == "Ip").Value.ToString());
            }
            finally
            {
                File.Delete(file);
            }
        }

        // A v57 file loaded onto the same product at v73: planned and migrated onto the v73
        // defaults; the changed address is carried over.
        [Fact]
        public void ConfigMigratesToANewerFirmware()
        {
            var p = ProductIxneren.Device2G214E;
            var src = Configurator(p, 57);
            src.Configs.OfType<IpIxnerenConfig>().Single().Ip = IpAddr.Parse("10.1.2.3");
            ConfigCache file = src.SnapshotConfigCache();

            var policy = new MigrationPolicy();
            MigrationPlan plan = new MigrationPlanBuilder(policy, new ReflectionConfigMatcher(), new PortMapper()).Build(p, 57, p, 73);
            var schema = new DeviceConfigurator(DeviceIxneren.GetVirtualDevice(p, 57)).SnapshotConfigCache();
            MigrationResult result = new MigrationExecutor().ExecuteSameProduct(plan, file, DefaultCacheBuilder.Build(p, 73), schema);

            Assert.True(result.Success);
            Assert.NotNull(result.Report);
            string ipKey = DeviceIxneren.GetVirtualDevice(p, 73).GetConfigs().OfType<IpIxnerenConfig>().Single().Key;
            Assert.Equal("10.1.2.3", result.MigratedCache[ipKey].Single(kv => kv.Key == "Ip").Value.ToString());
        }

        // Every front panel the templates class names is there, each names the ports of its product's
        // model, "Unknown" (the fallback) names none.
        [Fact]
        public void FrontPanelsAndOtherResourcesLoad()
        {
            var templates = typeof(IXNEREN.Simuland4.Devices.Devices_v4.XML.DeviceTemplates).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(pi => pi.PropertyType == typeof(string)).ToList();
            Assert.Equal(90, templates.Count);
            Assert.All(templates, pi => Assert.NotNull(pi.GetValue(null, null)));

            string[] PortNames(string key)
            {
                var doc = new System.Xml.XmlDocument();
                doc.LoadXml(IXNEREN.Simuland4.Devices.Devices_v4.XML.DeviceTemplates.ResourceManager.GetString(key));
                return doc.SelectNodes("/DeviceGraphic/Ports/Port").Cast<System.Xml.XmlElement>().Select(e => e.GetAttribute("Name")).ToArray();
            }
            Assert.Equal(ModelDevice.GetModel(ProductIxneren.Device2G2S02F, 0).Ports.Select(x => x.Name), PortNames("2G-2S.0.2.F-BOX-PoE"));
            Assert.Empty(PortNames("Unknown"));
        }

        // A product only callers name has a fixed last version and the factory lists it at every
        // version from 1 to 59, each entry its own object.
        [Fact]
        public void FactoryListsEveryVersionOfAProduct()
        {
            Assert.Equal(23, DeviceConfigHelper.GetLastVersion(ProductIxneren.OBRETO_Light_PIC));
            DevFactoryIxneren[] all = FactoryDeviceIxneren.GetAllVersionsForProduct(ProductIxneren.OBRETO_Light_PIC);
            Assert.Equal(Enumerable.Range(1, 59), all.Select(d => d.Version));
            Assert.All(all, d => Assert.Equal(ProductIxneren.OBRETO_Light_PIC, d.Product));
            Assert.Equal(59, all.Distinct().Count());
        }

        static ConfigCache Cache() => new ConfigCache
        {
            ["PortControlConfig1"] = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("PortControlDisable", false),
                new KeyValuePair<string, object>("Vlans", new List<object> { 1, 2 }),
            },
        };

        // Two caches of the same content, list values included, are equal.
        [Fact]
        public void CachesOfTheSameContentAreEqual()
        {
            Assert.True(Cache().Equals((object)Cache()));
        }

        // Rows of the same bytes are one key; a port mask for ports 1 to 40 is read from its first
        // word.
        [Fact]
        public void RowsAndMasksOfTheSameContentMatch()
        {
            Assert.Contains(RemapRow.NewEthIn(1), new HashSet<RemapRow> { RemapRow.Parse("03:00:01:00:00:00:00:00") });
            Assert.Equal("1,3", RangeParser.IntMask2Range(5, 1, 40));
        }
    }
}
