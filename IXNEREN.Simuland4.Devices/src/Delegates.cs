using IXNEREN.Share;
using System;
using System.Net.Sockets;
using System.Net;

namespace IXNEREN.Simuland4.Devices
{
	/// <summary>Typ funkce delegáta, setr a getr vlastnosti</summary>
	public delegate void CfgRW(System.Linq.Expressions.Expression<Func<Object>> e, Protocol dp);
    /// <summary>Typ funkce delegáta, pro get vlastnosti</summary>
    public delegate Object CfgRead(BaseConfig c, PropDescriptor pd);
    /// <summary>Typ funkce delegáta, pro set vlastnosti</summary>
    public delegate void CfgWrite(BaseConfig c, PropDescriptor pd, Object val);

    /// <summary>
    /// Reports an access to a config property by name, with the value involved passed as an untyped
    /// object.
    /// </summary>
    public delegate void ConfigAccess(Object sender, BaseConfig c, string pname, Object val);

    /// <summary>
    /// Raised when a device is found. It carries the device IP address, a version number as a
    /// short, and whether PGM is unsupported on that device.
    /// </summary>
    public delegate void DeviceFoundEventHandler(IPAddress ip, short btl_version, bool PGMisUnsupported);

    /// <summary>
    /// Standard sender plus event-args shape for device operations.
    /// </summary>
    public delegate void DeviceOperation(Object sender, DeviceOperationEventArgs e);
}
