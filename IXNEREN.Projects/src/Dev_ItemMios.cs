/*
 * Holds plain data for device settings shown in the configuration view. Dev_ConfigMios fills a
 * Dev_ItemMios for each item it builds and later looks it up by value view model when values are
 * read or written. Dev_ItemIxneren carries the fields for Ixneren device settings, and
 * Dev_ItemTable adds no members to its base. The auto-properties raise no change notification
 * themselves.
 */
namespace IXNEREN.Projects
{
    using Simuland4.Devices;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using IXNEREN.Share;

    /// <summary>
    /// Per-item data for a Ixneren device setting. The fields are set by their users; this type
    /// only stores them.
    /// </summary>
    public class Dev_ItemIxneren : C_NotifyPropertyChanged
    {
        public bool IsAlarm;
        public bool IsButton;
        public bool IsMiosIn;
        public bool IsMiosOut;
        public Cfg_DeviceIxneren DevMet;
        public IKey Config { get; set; }
        public PropertyInfo PropInfo { get; set; }
        public Uni_Control Control { get; set; }
        public System.Type PropertyType { get; set; }
        public int emptyVal { get; set; }
        public string[] portNames { get; set; }
        public int[] portRemap { get; set; }
        public int? CfgIndex { get; set; }
        public object Val { get; set; }
        public object ValD { get; set; }
        public bool? HexDisplay { get; set; }
        public int? MaxVal { get; set; }
        public int? StepVal { get; set; }
        public int? IncVal { get; set; }
        public int? DecPoint { get; set; }
        public int? MinVal { get; set; }
        public bool IsEditable { get; set; }
        public int? AlarmIdx { get; set; }
        public ValueButtonEnum ButtonEnum { get; set; }

        public Dev_ItemIxneren()
        {
        }
    }
    /// <summary>
    /// Config is the matching key in the project configurator; Read and Write use its Key to find
    /// the live entry and Control to convert between raw and display values.
    /// </summary>
    public class Dev_ItemMios : C_NotifyPropertyChanged
    {
        public object Val { get; set; }
        public SnmpUniConfig Config { get; set; }
        public SnmpUniStatus Status { get; set; }
        public Uni_Control Control { get; set; }
        /// <summary>
        /// Set only for decimal controls, as the display name followed by the unit in brackets.
        /// </summary>
        public string Label { get; set; }
        public bool IsEditable { get; set; }
        public int DecimalPlaces { get; set; }
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
        public decimal Increment { get; set; }
        public string TagPropName { get; set; }
        public string TagSubName { get; set; }

        public Dev_ItemMios()
        {
        }
    }

    public class Dev_ItemTable : C_NotifyPropertyChanged
    {
        public Dev_ItemTable()
        {
        }
    }
}
