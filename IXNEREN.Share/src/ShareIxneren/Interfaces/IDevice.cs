using IXNEREN.Share;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Media;

namespace ShareIxneren.Interfaces
{
    /// <summary>
    /// Basic interface for all 'saveable' devices
    /// </summary>
    public interface IDevice : IFormattedLabel, IId, INotifyPropertyChanged, IEquatable<IDevice>
    {
        /// <summary>
        /// Declared again on IDeviceDescription and IIxnerenDevice; a type implementing more than
        /// one of them shares a single Description unless it implements them explicitly.
        /// </summary>
        string Description { get; set; }
        string Product { get; set; }
        string ProductBaseString { get; set; }
        string[] PortNames { get; }

        /// <summary>
        /// Determines if this device is not a 'Device' but a part of one <br/>
        /// Example: IDeviceSlave is an IO expansion of an IoBox
        /// </summary>
        bool IsSlave { get; }

        /// <summary>
        /// Determines if this device is a generated device
        /// </summary>
        bool IsVirtual { get; }

        /// <summary>
        /// Product identification enum to differentiate which category of product this is
        /// </summary>
        Devices.ProductType ProductType { get; }

        /// <summary>
        /// Contains the filename of where the configuration is saved
        /// </summary>
        string ConfigFilename { get; }
    }

    /// <summary>
    /// Basic device interface to allow labelling of device description
    /// </summary>
    public interface IDeviceDescription
    {
        string Description { get; set; }
    }

    /// <summary>
    /// Basic interface for devices communicated with via IP
    /// </summary>
    public interface IDeviceIP : IDevice
    {
        /// <summary>
        /// Ip is the configured address, while IpConn is kept separately for the address used to
        /// reach the device.
        /// </summary>
        IPAddress Ip { get; set; }
        IPAddress IpConn { get; set; }
        string IpString { get; set; }
        PhysicalAddress Mac { get; set; }
    }

    /// <summary>
    /// Basic interface for Ixneren devices
    /// </summary>
    public interface IDeviceIxneren : IDeviceIP, IBackupHistory
    {
        string Serial { get; set; }
        IAuthenticationPasswords Authentification { get; }
        E_Protocol ProtocolConn { get; }

        /// <summary>
        /// Slaves change over the device's lifetime; SlaveChanged lets listeners follow additions
        /// and removals without polling.
        /// </summary>
        IEnumerable<IDeviceSlave> Slaves { get; }
        event NotifyCollectionChangedEventHandler SlaveChanged;

        string FirmwareVersion { get; set; }
        /// <summary>
        /// Keyed by port name, each entry listing the topology protocols that port can run.
        /// </summary>
        IDictionary<string, TopologyProtocol[]> ProtocolsAvailableOnPorts { get; }

        int SnmpVersion { get; }
    }

    /// <summary>
    /// Basic interface for IDevices that can be labeled on the canvas' upper label layer
    /// </summary>
    public interface IFormattedLabel
    {
        FormattedText FormattedString { get; }
        string UnformattedString { get; }
        Vector RelativePosition { get; set; }
    }

    /// <summary>
    /// Basic global Id interface
    /// </summary>
    public interface IId
    {
        int Id { get; set; }
    }

    /// <summary>
    /// Basic interafce for Ixneren devices <br/>
    /// With this interface nodes that only contain essential information can be used in archiving and debugging
    /// </summary>
    public interface IIxnerenDevice : IDevice
    {
        /// <summary>
        /// These string members hide the typed Ip, Mac and Description reachable through IDevice,
        /// so callers see the string form unless they cast.
        /// </summary>
        string Ip { get; }
        string Mac { get; }
        string Description { get; }
        string UriIcon { get; }
    }

    /// <summary>
    /// Basic interface to support passwords in Ixneren devices
    /// </summary>
    public interface IAuthenticationPasswords
    {
        string PgmUserPass { get; }
        string PgmMsterPass { get; }
        string SNMPv2ReadCommunity { get; }
        string SNMPv2WriteCommunity { get; }
        string SNMPv3ReadUser { get; }
        string SNMPv3ReadAuthPass { get; }
        string SNMPv3ReadPrivPass { get; }
        /// <summary>
        /// Read and write access carry separate SNMPv3 credentials, so each side picks its own auth
        /// and privacy protocol.
        /// </summary>
        Snmp3AuthProtocols SNMPv3ReadAuthProto { get; }
        Snmp3PrivProtocols SNMPv3ReadPrivProto { get; }
        string SNMPv3WriteUser { get; }
        string SNMPv3WriteAuthPass { get; }
        string SNMPv3WritePrivPass { get; }
        Snmp3AuthProtocols SNMPv3WriteAuthProto { get; }
        Snmp3PrivProtocols SNMPv3WritePrivProto { get; }
    }

    /// <summary>
    /// Basic interface to support Slave devices
    /// </summary>
    public interface IDeviceSlave : IDevice
    {
        string SerialNumber { get; }
        IDeviceIxneren MasterDevice { get; }
        /// <summary>
        /// Pairs of int values; the shown code does not fix what key and value stand for.
        /// </summary>
        IEnumerable<KeyValuePair<int, int>> Registers { get; }
    }

    /// <summary>
    /// Basic interface to support Device configuration history
    /// </summary>
    public interface IBackupHistory
    {
        void RefreshBackupsHistory();
        /// <summary>
        /// Already ordered, so consumers can take the first or last backup without sorting again.
        /// </summary>
        IOrderedEnumerable<BackupItemInfo> ListBackups { get; }
    }
}
