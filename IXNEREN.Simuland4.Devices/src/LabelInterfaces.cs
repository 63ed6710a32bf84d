/*
 * Declares empty marker interfaces that config classes list among their base types, so a config's
 * label kind is carried by its type alone; nothing here holds state or runs code.
 */
namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Marker interfaces without members. ILabel: the config's entries carry a user label.
    /// ILabel_X: the entries are labelled as kind X (the key of the label, see the ConfigStrings
    /// texts of the same name).
    /// </summary>
    public interface ILabel { }

    /// <summary>
    /// None of the ILabel_ interfaces derives from ILabel, so implementing one does not make a
    /// class an ILabel; each must be listed separately.
    /// </summary>
    public interface ILabel_AaaUserTable { }
    public interface ILabel_Alarm { }
    public interface ILabel_AppGeutebruckEvent { }
    public interface ILabel_AppGeutebruckUserCmd { }
    public interface ILabel_AppMambaSector { }
    public interface ILabel_AppMambaUnit { }
    public interface ILabel_AppPeridectBus { }
    public interface ILabel_AppPeridectGroup { }
    public interface ILabel_AppPeridectOutput { }
    public interface ILabel_AppSickUnit { }
    public interface ILabel_BusEth { }
    public interface ILabel_BusPort { }
    public interface ILabel_CamBasic { }
    public interface ILabel_CamText { }
    public interface ILabel_CamUrl { }
    public interface ILabel_Digital { }
    public interface ILabel_Event { }
    public interface ILabel_IpWatchdog { }
    public interface ILabel_MiosIn { }
    public interface ILabel_MiosOut { }
    /// <summary>
    /// ModbusBusTableConfig implements this interface, which marks its rows with this label kind.
    /// </summary>
    public interface ILabel_ModbusBusTable { }
    /// <summary>
    /// ModbusRegisterTableConfig implements this one; the two Modbus configs share
    /// ModbusTableBaseConfig yet carry different label kinds.
    /// </summary>
    public interface ILabel_ModbusRegisterTable { }
    public interface ILabel_ModbusRtuSlaveTable { }
    public interface ILabel_ModbusSlaveTable { }
    public interface ILabel_ModbusSlotTable { }
    public interface ILabel_PortAtu { }
    public interface ILabel_PortVlan { }
    public interface ILabel_Relay { }
    public interface ILabel_Remap { }
    public interface ILabel_RemoteIp { }
    public interface ILabel_Ring { }
    public interface ILabel_Segment { }
    public interface ILabel_SmtpAddr { }
    public interface ILabel_SmtpTemplate { }
    public interface ILabel_StaticMac { }
    public interface ILabel_TcpPattern { }
    public interface ILabel_TrapDstIp { }
    /// <summary>
    /// Having no members, this interface changes only what type tests such as is report for a
    /// class, not how the class behaves.
    /// </summary>
    public interface ILabel_Vlan { }
}
