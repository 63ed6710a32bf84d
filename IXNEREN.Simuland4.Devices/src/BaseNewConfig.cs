/*
 * Defines SNMP setting groups that hand out their RWItem properties as a sequence. BaseNewConfig's
 * enumerator reflects over the concrete subclass's public properties, so a group lists whatever
 * RWItem-typed properties it declares itself, and its Key is the subclass name. BasicConfigItem
 * and IpConfigItem each build their items in the constructor. Each item's Oid is the shared
 * enterprise prefix plus a branch and an item number, ending in .0. Attributes on the properties
 * carry display order and input rules, which the enumerator itself does not read.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Linq;
using System.Reflection;
using IXNEREN.Simuland4.SnmpSharpNet;
using IXNEREN.Share;
using IXNEREN.Devices;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Base for SNMP setting groups; enumerates its own public RWItem properties so each group
    /// lists its items by reflection.
    /// </summary>
    public abstract class BaseNewConfig : IEnumerable<IXNEREN.Devices.RWItem>, IKey
    {
        /// <summary>
        /// Backing field for Label, created on first read so the getter never returns null.
        /// </summary>
        private ItemLabel _label;

        /// <summary>
        /// Enterprise OID prefix; every item OID below is built from it.
        /// </summary>
        protected static readonly string _oidBase = "1.3.6.1.4.1.38616";

        public ItemLabel Label
        {
            get { if (_label == null) _label = new ItemLabel(); return _label; }
        }

        /// <summary>
        /// Each property value is read at enumeration time, so an item replaced through its setter
        /// shows up in the next pass, and a property left null is yielded as null.
        /// </summary>
        public virtual IEnumerator<IXNEREN.Devices.RWItem> GetEnumerator()
        {
            // DeclaredOnly limits this to properties of the concrete class; the order follows
            // reflection, not the Order attributes.
            foreach (PropertyInfo pinfo in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Where(p => p.PropertyType.IsSubclassOf(typeof(IXNEREN.Devices.RWItem))))
                yield return (IXNEREN.Devices.RWItem)pinfo.GetValue(this, null);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Forwards to the generic enumerator so both interfaces yield the same items.
            return this.GetEnumerator();
        }

        public string Key
        {
            // The key is the concrete type name, so renaming a subclass changes its key.
            get { return this.GetType().Name; }
        }
    }

    /// <summary> Basic Configuration </summary>
    public class BasicConfigItem : BaseNewConfig, IBasicBaseConfig
    {
        /// <summary>
        /// Basic items live at &lt;base&gt;.1.1.N.0 and hardware items at &lt;base&gt;.1.1.10.N.0,
        /// e.g. Serial is 1.3.6.1.4.1.38616.1.1.2.0.
        /// </summary>
        private static readonly string _oidBase_basic = String.Format("{0}.1.1", BaseNewConfig._oidBase);
        /// <summary>
        /// The hardware branch is nested under the basic branch at .10.
        /// </summary>
        private static readonly string _oidBase_basicHardware = String.Format("{0}.10", _oidBase_basic);
        public BasicConfigItem()
        {
            // read only
            Product = new IXNEREN.Devices.RWItem<string>() { Oid = (new Oid(String.Format("{0}.{1}.0", _oidBase_basic, 1))) };
            Serial = new IXNEREN.Devices.RWItem<string>() { Oid = (new Oid(String.Format("{0}.{1}.0", _oidBase_basic, 2))) };
            FirmwareMainVersion = new IXNEREN.Devices.RWItem<int>() { Oid = (new Oid(String.Format("{0}.{1}.0", _oidBase_basic, 3))) };
            // Description is the only basic item given ReadWrite access; the rest keep the RWItem
            // default.
            Description = new IXNEREN.Devices.RWItem<string>() { Oid = (new Oid(String.Format("{0}.{1}.0", _oidBase_basic, 4))), Access = IXNEREN.Devices.Access.ReadWrite };
            // Item numbers are not contiguous: 5 is skipped here, and later items use 20, 30 and
            // 32.
            ProductId = new IXNEREN.Devices.RWItem<byte[]>() { Oid = (new Oid(String.Format("{0}.{1}.0", _oidBase_basic, 6))) };
            MacAddress = new IXNEREN.Devices.RWItem<MacAddr>() { Oid = (new Oid(String.Format("{0}.{1}.0", _oidBase_basic, 20))) };
            FirmwareBuildVersion = new IXNEREN.Devices.RWItem<int>() { Oid = (new Oid(String.Format("{0}.{1}.0", _oidBase_basic, 30))) };
            // CPUid and CpuRevision use the hardware branch; for example, CpuRevision is
            // 1.3.6.1.4.1.38616.1.1.10.2.0.
            CPUid = new IXNEREN.Devices.RWItem<HwModel>() { Oid = (new Oid(String.Format("{0}.{1}.0", _oidBase_basicHardware, 1))) };
            CpuRevision = new IXNEREN.Devices.RWItem<int>() { Oid = (new Oid(String.Format("{0}.{1}.0", _oidBase_basicHardware, 2))) };
            FirmwareMajorVersion = new IXNEREN.Devices.RWItem<int>() { Oid = (new Oid(String.Format("{0}.{1}.0", _oidBase_basic, 32))) };
        }

        [Order(10)]
        [ValueReadOnly]
        public IXNEREN.Devices.RWItem<string> Product { get; set; }

        [Order(20)]
        [ValueReadOnly]
        public IXNEREN.Devices.RWItem<string> Serial { get; set; }

        [Order(30)]
        [ValueReadOnly]
        public IXNEREN.Devices.RWItem<MacAddr> MacAddress { get; set; }

        /// <summary>
        /// Allows only characters U+0000 to U+00FF and at most 16 characters. These attributes only
        /// declare the rules, and nothing in this class checks them.
        /// </summary>
        [Order(40)]
        [RegexAllowedChars(@"[\u0000-\u00FF]")]
        [TextWarningTranslateKey("OnlyExtASCII")]
        [TextValueControlMaxLength(16)]
        public IXNEREN.Devices.RWItem<string> Description { get; set; }

        /// <summary>
        /// Order 45 places the major version between Description (40) and the main version (50)
        /// wherever Order is honoured.
        /// </summary>
        [Order(45)]
        [ValueReadOnly]
        public IXNEREN.Devices.RWItem<int> FirmwareMajorVersion { get; set; }

        [Order(50)]
        [ValueReadOnly]
        public IXNEREN.Devices.RWItem<int> FirmwareMainVersion { get; set; }

        [Order(60)]
        [ValueReadOnly]
        public IXNEREN.Devices.RWItem<int> FirmwareBuildVersion { get; set; }

        [Order(70)]
        [ValueReadOnly]
        public IXNEREN.Devices.RWItem<HwModel> CPUid { get; set; }

        [Order(80)]
        [ValueReadOnly]
        public IXNEREN.Devices.RWItem<int> CpuRevision { get; set; }

        /// <summary>
        /// Has no Order attribute. The enumerator's filter ignores attributes, so ValueDoNotDisplay
        /// does not remove this item from enumeration.
        /// </summary>
        [ValueDoNotDisplay]
        public IXNEREN.Devices.RWItem<byte[]> ProductId { get; set; }

        #region IBasicBaseConfig Members

        string IBasicBaseConfig.Description
        {
            // Casts the stored value, so a non-string Value throws InvalidCastException and a null
            // Value gives null.
            get { return (string)Description.Value; }
            // Writes straight to the RWItem's Value, so the character and length rules declared on
            // Description are not applied on this path.
            set { Description.Value = value; }
        }

        #endregion
    }

    /// <summary> IP Configuration </summary>
    public class IpConfigItem : BaseNewConfig, IIpBaseConfig
    {
        /// <summary>
        /// Network items are at &lt;base&gt;.1.3.N.0, e.g. Ip is 1.3.6.1.4.1.38616.1.3.1.0.
        /// </summary>
        private static readonly string _oidBase_network = String.Format("{0}.1.3", BaseNewConfig._oidBase);
        /// <summary>
        /// Unlike the basic group, every network item here is given ReadWrite access.
        /// </summary>
        public IpConfigItem()
        {
            Ip = new IXNEREN.Devices.RWItem<IpAddr>() { Oid = (new Oid(String.Format("{0}.{1}.0", _oidBase_network, 1))), Access = IXNEREN.Devices.Access.ReadWrite };
            Mask = new IXNEREN.Devices.RWItem<IpAddr>() { Oid = (new Oid(String.Format("{0}.{1}.0", _oidBase_network, 2))), Access = IXNEREN.Devices.Access.ReadWrite };
            Gw = new IXNEREN.Devices.RWItem<IpAddr>() { Oid = (new Oid(String.Format("{0}.{1}.0", _oidBase_network, 3))), Access = IXNEREN.Devices.Access.ReadWrite };
            // Item number 4 is skipped, so the DHCP client is at .5.0; its bool? type can also
            // hold null.
            DhcpClient = new IXNEREN.Devices.RWItem<bool?>() { Oid = (new Oid(String.Format("{0}.{1}.0", _oidBase_network, 5))), Access = IXNEREN.Devices.Access.ReadWrite };
        }

        [Order(10)]
        public IXNEREN.Devices.RWItem<IpAddr> Ip { get; set; }

        [Order(20)]
        public IXNEREN.Devices.RWItem<IpAddr> Mask { get; set; }

        /// <summary>
        /// Gw is item .3.0 in the network branch, the last item before the skipped number 4.
        /// </summary>
        [Order(30)]
        public IXNEREN.Devices.RWItem<IpAddr> Gw { get; set; }

        [Order(40)]
        public IXNEREN.Devices.RWItem<bool?> DhcpClient { get; set; }
    }
}
