namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Marker interfaces without members: IEvent_X marks configs whose entries are offered as
    /// event sources of kind X.
    /// </summary>
    public interface IEvent_Alarm { }
    public interface IEvent_AppMambaSector { }
    public interface IEvent_AppMambaUnit { }
    public interface IEvent_AppSickUnit { }
    public interface IEvent_Bus { }
    public interface IEvent_CamBasic { }
    public interface IEvent_CamText { }
    public interface IEvent_CamUrl { }
    public interface IEvent_Digital { }
    public interface IEvent_IpWatchdog { }
    public interface IEvent_MiosIn { }
    public interface IEvent_MiosOut { }
    public interface IEvent_ModbusSlotTable { }
    public interface IEvent_Relay { }
    public interface IEvent_Ring { }
    public interface IEvent_SmtpAddr { }
    public interface IEvent_SmtpTemplate { }
}
