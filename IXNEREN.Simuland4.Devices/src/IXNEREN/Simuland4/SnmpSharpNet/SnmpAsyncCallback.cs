using System.Net;

namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// Callback from SnmpAsync class for asynchronous SNMP reponses
/// </summary>
internal delegate void SnmpAsyncCallback(AsyncRequestResult status, IPEndPoint peer, byte[] buffer, int length);
