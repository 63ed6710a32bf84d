/*
 * Declares types shared across projects: an event delegate that carries a Cfg_DeviceIp; enums for
 * computer, camera, upgrade protocol and encryption settings; and interfaces for change tracking,
 * value maps and device ports.
 */
using IXNEREN.Devices;
using IXNEREN.Share;
using ShareIxneren;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IXNEREN.Projects
{
    public delegate void DeviceEventHandler(object sender, Cfg_DeviceIp e);

    public enum E_ComputerModel
    {
        Client,
        Server
    }
    public enum E_ComputerCase
    {
        Desktop,
        MiniTower,
        MidiTower,
        Rack,
        Notebook
    }
    /// <summary>
    /// XmlEnum makes XmlSerializer write these members as 0, 1 and 2 instead of their names and
    /// accept only those values when reading.
    /// </summary>
    public enum E_UpgradeProtocolTypes
    {
        [XmlEnum("0")]
        Unknown,
        [XmlEnum("1")]
        Unencrypted,
        [XmlEnum("2")]
        Encrypted
    }
    public enum E_CryptMode
    {
        None,
        AutoDetect,
        AES256
    }
    public enum E_CamModel
    {
        Fixed,
        Ptz
    }
    public enum E_CamSensor
    {
        Ccd,
        Cmos,
        Thermo
    }
    public enum E_CamManufacturer
    {
        Axis,
        Samsung
    }
    public interface IVM_DeviceCommon
    {
        Dictionary<VM_BaseVal, object> MapAny { get; }
    }
    public interface I_Changed
    {
        bool IsChanged { get; set; }
    }
    public interface ICfg_Port
    {
        string PortName { get; set; }
    }
    /// <summary>
    /// All port kinds share only PortName; these empty interfaces mark which kind a port type is.
    /// </summary>
    public interface ICfg_PortPx : ICfg_Port { }
    public interface ICfg_PortEth : ICfg_Port { }
    public interface ICfg_PortIn : ICfg_Port { }
    public interface ICfg_PortPwr : ICfg_Port { }
    public interface ICfg_PortOut : ICfg_Port { }
    public interface ICfg_PortBus : ICfg_Port { }
    public enum E_ValTab_Types
    {
        Checkbox,
        Int
    }
}
