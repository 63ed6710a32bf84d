/*
 * Small capability interfaces that let configuration classes be handled through one member each,
 * such as a list, an index or a value. Internal ones can be used only inside this assembly, while
 * public ones can be implemented elsewhere. The dependency interfaces chain:
 * IPoePowerPortBaseConfig extends IWriteOrderDependencyConfig, which itself extends
 * IDependencyConfig, so a PoE port config exposes both DependencyItems and OrderingGroupResult.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace IXNEREN.Simuland4.Devices
{
    public interface IBasicBaseConfig
    {
        /// <summary>
        /// IValueConfig declares the same Description property, so one public property satisfies
        /// both interfaces on a class that implements both.
        /// </summary>
        string Description { get; set; }
    }

    internal interface IBusConfig
    {
        BusLan485V9Config Bus { get; }
    }

    internal interface IBusList
    {
        BusList Buses { get; }
    }

    internal interface ICmList
    {
        CmList Cm { get; }
    }

    public interface IDependencyConfig
    {
        /// <summary>
        /// Each pair links another dependency-aware config to one reflected property; the setter
        /// lets the whole list be replaced.
        /// </summary>
        IList<KeyValuePair<IDependencyConfig, PropertyInfo>> DependencyItems { get; set; }
    }

    public interface IEthConnection
    {
        string ConnectionPrefix { get; }
    }

    internal interface IEthernetConfig
    {
        EthernetLan485V9Config Ethernet { get; }
    }

    internal interface IEthernetList
    {
        EthernetList Eths { get; }
    }

    public interface IIndexConfig
    {
        int Index { get; set; }
    }

    internal interface IIndexName
    {
        string IndexName { get; set; }
    }

    internal interface IInputsList
    {
        InputPinList Inputs { get; }
    }

    internal interface IIpConfig
    {
        IpIxnerenConfig Ip { get; }
    }

    internal interface IIpWatchList
    {
        IpWatchList IpWatch { get; }
    }

    public interface IKey
    {
        string Key { get; }
    }

    internal interface IOutputsList
    {
        OutputPinList Outputs { get; }
    }

    internal interface IPinConfig
    {
        string PinDevice { get; set; }
        string PinName { get; set; }
    }

    public interface IPoePowerPortBaseConfig : IWriteOrderDependencyConfig, IDependencyConfig
    {
        int PoePowerLimit { get; set; }
        /// <summary>
        /// PortIndex is get-only here, while IPortConfig declares it with a setter; a class
        /// implementing both can satisfy both with one get/set property.
        /// </summary>
        int PortIndex { get; }
    }

    public interface IPortConfig
    {
        int PortIndex { get; set; }
        string PortName { get; set; }
    }

    internal interface IPortRateOutBaseConfigV01
    {
        int Limit { get; set; }
        bool RateLimit { get; set; }
    }

    public interface IPortsList
    {
        PortsList Ports { get; }
    }

    public interface IProject
    {
        Project Project { get; set; }
    }

    internal interface IRemapList
    {
        RemapList Remap { get; }
    }

    internal interface IRingConfig
    {
        RingBaseConfig RingConfig { get; }
    }

    public interface IRingList
    {
        RingList Rings { get; }
        /// <summary>
        /// Mode is exposed beside the rings, so callers read the topology mode from the same object
        /// as its ring list.
        /// </summary>
        TopologyMode Mode { get; }
    }

    internal interface IRstpPortList
    {
        TopologyRstpPortListConfig RstpPorts { get; }
    }

    internal interface ISecurityConfig
    {
        SecurityIxnerenConfig Security { get; }
    }

    internal interface ISegmentsList
    {
        SegmentList Segments { get; }
    }

    internal interface ISlotsList
    {
        SlotList Slots { get; }
    }

    internal interface IStaticMacList
    {
        StaticMacList StaticMac { get; }
    }

    internal interface ISupplyConfig
    {
        SupplyPriSecStatus Supply { get; }
    }

    public interface IValueConfig
    {
        /// <summary>
        /// Value and ValueDefault are typed object, so value types are boxed and callers must cast
        /// them back to the concrete type.
        /// </summary>
        object Value { get; set; }
        object ValueDefault { get; set; }
        string Description { get; set; }
        bool ReadOnly { get; set; }
    }

    internal interface IVlanList
    {
        VlanList Vlan { get; }
    }

    public interface IWriteOrderDependencyConfig : IDependencyConfig
    {
        IEnumerable<IXNEREN.Devices.DependencyConfigItem> OrderingGroupResult(IEnumerable<IXNEREN.Devices.DependencyConfigItem> DependencyConfigItems);
    }
}
