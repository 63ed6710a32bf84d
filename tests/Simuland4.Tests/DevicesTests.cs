using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DeviceGenerator;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.Devices.Migration;
using IXNEREN.Simuland4.SnmpSharpNet;
using Xunit;

namespace Simuland4.Tests
{
    public class DevicesTests
    {
        // A project file is SKIPJACK-sealed with its password; the same password opens it, another
        // one is refused.
        [Fact]
        public void ProjectSavedWithPasswordOpensOnlyWithThatPassword()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".smlp");
            try
            {
                var project = new Project { SecurePassword = "Qx7Lm2Rw9" };
                project.SaveFile(file);

                Project opened = Project.OpenFile(file, "Qx7Lm2Rw9");
                Assert.NotNull(opened.MiosTables.GetTable("Devices"));
                Assert.NotNull(opened.MiosTables.GetTable("SlotOutputs"));

                Assert.Throws<InvalidOperationException>(() => Project.OpenFile(file, "Wrong4Pass"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        // Weak: shorter than 8, missing a lower or upper case letter or a digit, or holding one of
        // the product's own words.
        [Theory]
        [InlineData("Qx7Lm2Rw9", false)]
        [InlineData("Qx7Lm2R", true)]
        [InlineData("qx7lm2rw9", true)]
        [InlineData("QxzLmaRwb", true)]
        [InlineData("MyMaster42", true)]
        [InlineData("Ixneren2024x", true)]
        public void WeakPasswordRules(string password, bool weak)
        {
            Assert.Equal(weak, Project.IsStringLow(password));
        }

        // The IpRange of a config property, applied by the editor's IP view model: inside the
        // range is taken, outside is refused and the default restored, 0.0.0.0 passes only where
        // the attribute allows zeros.
        [Fact]
        public void IpRangeAttributeLimitsTheEditedAddress()
        {
            var multicast = (IpRangeAttribute)typeof(EthernetMiniLan485V31Config).GetProperty("RxBusAddr")
                .GetCustomAttributes(typeof(IpRangeAttribute), true).Single();
            var dns = (IpRangeAttribute)typeof(DnsIxnerenConfig).GetProperties()
                .SelectMany(p => p.GetCustomAttributes(typeof(IpRangeAttribute), true)).First();

            VM_IpVal Editor(IpRangeAttribute a) => new VM_IpVal
            {
                IpMode = EIpMode.UserRange, IpRange = a.Range, AllowZeros = a.AllowZeros,
                Val = IpAddr.Parse("239.1.1.1"), ValDef = IpAddr.Parse("239.1.1.1")
            };

            var vm = Editor(multicast);
            vm.ControlString = "226.1.2.3";
            Assert.False(vm.IsError);
            Assert.Equal("226.1.2.3", vm.ValIpAddr.ToString());

            vm.ControlString = "10.0.0.1";
            Assert.True(vm.IsError);
            Assert.Equal("239.1.1.1", vm.ValIpAddr.ToString());

            vm.ControlString = "0.0.0.0";
            Assert.False(vm.IsError);

            var vmDns = Editor(dns);
            vmDns.ControlString = "0.0.0.0";
            Assert.True(vmDns.IsError);
        }

        // A load of the same product is classified by version alone; an unknown product is never
        // loaded.
        [Fact]
        public void LoadOfTheSameProductIsClassifiedByVersion()
        {
            var classifier = new LoadScenarioClassifier(null);
            var p = ProductIxneren.Device200M104E4;

            Assert.Equal(LoadScenario.Identical, classifier.Classify(p, 57, p, 57).Scenario);
            Assert.Equal(LoadScenario.SameProductVersion, classifier.Classify(p, 55, p, 64).Scenario);
            Assert.Equal(LoadScenario.Invalid, classifier.Classify(ProductIxneren.Unknown, 57, p, 57).Scenario);
        }

        // With --offlinelldp an LLDP answer is kept in an "L_" file by SerializableStream and read
        // back in place of the device's answer on a later run.
        [Fact]
        public void OfflineLldpAnswerIsSavedAndLoaded()
        {
            var answer = new VbCollection();
            answer.Add(new Oid("1.3.111.2.802.1.1.13.1.3.1.0"), new Integer32(4));
            answer.Add(new Oid("1.3.111.2.802.1.1.13.1.3.2.0"), new OctetString(new byte[] { 0x00, 0x20, 0x4a, 0x01, 0x02, 0x03 }));
            string file = Path.Combine(Path.GetTempPath(), "L_" + Guid.NewGuid());
            try
            {
                SerializableStream.Save(file, answer);
                var loaded = (VbCollection)SerializableStream.Load(file);

                MutableByte expected = new MutableByte(), actual = new MutableByte();
                answer.encode(expected);
                loaded.encode(actual);
                Assert.Equal(2, loaded.Count);
                Assert.Equal(expected.Value, actual.Value);
            }
            finally
            {
                File.Delete(file);
            }
        }

        // A saved array keeps string elements that hold the ';' and ':' separators of the format.
        [Fact]
        public void SavedArrayKeepsStringsWithSeparators()
        {
            var cache = new SMLCache { Name = "Cfg" };
            cache.Items.Add(new SMLItem { Name = "Arr", Type = "System.Object[]", Value = "{System.Int32:5;System.String:a:b;c;System.Int32:7;}" });
            var sml = new SMLConfig();
            sml.Caches.Add(cache);

            var loaded = (object[])DeviceConfigurator.LoadCache(sml)["Cfg"].Single().Value;

            Assert.Equal(new object[] { 5, "a:b;c", 7 }, loaded);
        }

        // A cache naming every config of the device is valid even when a key it does not need
        // comes first.
        [Fact]
        public void CacheWithAnExtraKeyFirstIsValid()
        {
            var er = new DeviceConfigurator(DeviceIxneren.GetVirtualDevice(ProductIxneren.Device2G214E, 73));
            var cc = new ConfigCache();
            cc["Other"] = new List<KeyValuePair<string, object>>();
            foreach (var c in er.Configs)
                cc[c.Key] = new List<KeyValuePair<string, object>>();

            Assert.True(er.IsValidCache(cc));
        }

        // From firmware 32 on the Lan232 Mini lists its two buses and its ethernets.
        [Fact]
        public void Lan232MiniListsItsBusesAndEthernets()
        {
            var dev = new DeviceLan232Mini(37);

            Assert.Equal(2, dev.Buses.Count);
            Assert.True(dev.Eths.Count >= 2);
        }

        // The Obreto Mbus and the 2G2C08F Plus list the two buses of their base through the
        // bus-list interface; the 2G2C08F Plus also its RSTP ports.
        [Fact]
        public void ObretoMbusAnd2G2C08FPlusListTheirBuses()
        {
            var plus = new Device2G2C08FPlus(73);

            Assert.Equal(2, ((IBusList)new DeviceObretoMbus(73)).Buses.Count);
            Assert.Equal(2, ((IBusList)plus).Buses.Count);
            Assert.Equal(10, ((IRstpPortList)plus).RstpPorts.Count);
        }

        // An empty enum list is written as empty text and read back empty; flag lists of
        // different lengths are unequal either way round.
        [Fact]
        public void EmptyEnumListRoundTripsAndFlagListsOfOtherLengthDiffer()
        {
            Assert.Equal(0, MultiEnums.Parse(new MultiEnums().ToString()).Count);

            Assert.False(MultiBools.Parse("1:0").Equals(MultiBools.Parse("1:0:1")));
            Assert.False(MultiBools.Parse("1:0:1").Equals(MultiBools.Parse("1:0")));
        }
    }
}
