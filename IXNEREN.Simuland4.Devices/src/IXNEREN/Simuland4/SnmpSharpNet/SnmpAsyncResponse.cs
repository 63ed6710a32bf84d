namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// Callback delegate for asynchronous SNMP request and trap reception
/// </summary>
public delegate void SnmpAsyncResponse(AsyncRequestResult result, SnmpPacket packet);
