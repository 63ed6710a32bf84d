using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// An SNMP agent reached over UDP. Each request is sent up to retry + 1 times and waits timeout
/// milliseconds each time for the reply with its request id (v3: message id); replies from
/// other addresses or to other requests are skipped. One request runs at a time.
/// </summary>
public class UdpTarget : IDisposable
{
    private const string UsmStats = "1.3.6.1.6.3.15.1.1.";
    private const string NotInTimeWindows = UsmStats + "2.0";
    private const string DecryptionErrors = UsmStats + "6.0";

    private static int _lastId = new Random().Next();

    private readonly IPEndPoint _peer;
    private readonly int _timeout;
    private readonly int _retry;
    private readonly Socket _socket;
    private readonly byte[] _inBuffer = new byte[65536];
    private readonly object _requestLock = new object();
    private int _busy;
    private volatile bool _disposed;

    /// <param name="peer">Agent address</param>
    /// <param name="port">Agent UDP port, usually 161</param>
    /// <param name="timeout">Milliseconds to wait for a reply to each sending</param>
    /// <param name="retry">Number of sendings after the first</param>
    public UdpTarget(IPAddress peer, int port, int timeout, int retry)
    {
        _peer = new IPEndPoint(peer, port);
        _timeout = timeout;
        _retry = retry;
        _socket = new Socket(peer.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
        _socket.Bind(new IPEndPoint(peer.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, 0));
    }

    /// <summary>
    /// True while an asynchronous request or discovery runs.
    /// </summary>
    public bool IsBusy => Volatile.Read(ref _busy) != 0;

    /// <summary>
    /// Sends pdu and returns the agent's response: a SnmpV1Packet, SnmpV2Packet or SnmpV3Packet
    /// as the parameters' version. The response's Pdu carries the agent's ErrorStatus and
    /// ErrorIndex. Throws SnmpException on timeout, on a message that cannot be decoded and, for
    /// v3, when authentication or decryption fails or the agent answers with a report.
    /// </summary>
    public SnmpPacket Request(Pdu pdu, IAgentParameters agentParameters)
    {
        if (!agentParameters.Valid())
            throw new SnmpException(SnmpException.InvalidParameters, "Invalid agent parameters");
        if (agentParameters.Version == SnmpVersion.Ver3)
            return RequestV3(pdu, (SecureAgentParameters)agentParameters);

        SnmpV1Packet packet = agentParameters.Version == SnmpVersion.Ver2 ? new SnmpV2Packet() : new SnmpV1Packet();
        agentParameters.InitializePacket(packet);
        pdu.RequestId = NextId();
        packet.Pdu = pdu;
        return Exchange(packet.encode(), data =>
        {
            if (SnmpPacket.GetVersion(data) != packet.Version)
                return null;
            SnmpV1Packet reply = packet.Version == SnmpVersion.Ver2 ? new SnmpV2Packet() : new SnmpV1Packet();
            reply.decode(data);
            return reply.Pdu.RequestId == pdu.RequestId && reply.Pdu.Type == PduType.Response ? reply : null;
        });
    }

    private SnmpPacket RequestV3(Pdu pdu, SecureAgentParameters param)
    {
        for (int attempt = 0; ; attempt++)
        {
            var packet = new SnmpV3Packet { Pdu = pdu };
            param.InitializePacket(packet);
            pdu.RequestId = NextId();
            packet.MessageId = NextId();
            SnmpV3Packet reply = ExchangeV3(packet);
            if (reply.Pdu.Type == PduType.Report)
            {
                string report = reply.Pdu.VbCount > 0 ? reply.Pdu.VbList[0].Oid.ToString() : "";
                // A changed engine time (e.g. after a reboot of the agent) is taken and the
                // request sent once more.
                if (report == NotInTimeWindows && attempt == 0 && packet.SecurityLevel != 0)
                {
                    param.SetEngine(reply.EngineId, reply.EngineBoots, reply.EngineTime);
                    continue;
                }
                int code = report == DecryptionErrors ? SnmpException.DecryptionFailed
                    : report.StartsWith(UsmStats, StringComparison.Ordinal) ? SnmpException.AuthenticationFailed : SnmpException.ReportReceived;
                throw new SnmpException(code, "Agent reported " + report);
            }
            if (reply.SecurityLevel < packet.SecurityLevel)
                throw new SnmpException(SnmpException.AuthenticationFailed, "Response with a lower security level than the request");
            return reply;
        }
    }

    /// <summary>
    /// Asks the agent for its engine id, boots and time (RFC 3414 section 4) and stores them in
    /// param; the user and protocols of param are kept. False when the agent gave no engine id.
    /// </summary>
    public bool Discovery(SecureAgentParameters param)
    {
        return DiscoveryReport(param) != null;
    }

    private SnmpV3Packet DiscoveryReport(SecureAgentParameters param)
    {
        var packet = new SnmpV3Packet { Pdu = new Pdu(PduType.Get) };
        packet.Pdu.RequestId = NextId();
        packet.MessageId = NextId();
        SnmpV3Packet reply = ExchangeV3(packet);
        if (reply.Pdu.Type != PduType.Report || reply.EngineId.Length == 0)
            return null;
        param.SetEngine(reply.EngineId, reply.EngineBoots, reply.EngineTime);
        return reply;
    }

    /// <summary>
    /// Runs Request on a pool thread and passes its outcome to callback. False, with nothing
    /// sent, while another asynchronous request runs.
    /// </summary>
    public bool RequestAsync(Pdu pdu, IAgentParameters agentParameters, SnmpAsyncResponse callback)
    {
        return RunAsync(() => Request(pdu, agentParameters), callback);
    }

    /// <summary>
    /// Runs Discovery on a pool thread; callback gets the agent's report packet.
    /// </summary>
    public bool DiscoveryAsync(SecureAgentParameters param, SnmpAsyncResponse callback)
    {
        return RunAsync(() => DiscoveryReport(param), callback);
    }

    private bool RunAsync(Func<SnmpPacket> request, SnmpAsyncResponse callback)
    {
        if (_disposed || Interlocked.CompareExchange(ref _busy, 1, 0) != 0)
            return false;
        ThreadPool.QueueUserWorkItem(_ =>
        {
            AsyncRequestResult result;
            SnmpPacket packet = null;
            try
            {
                packet = request();
                result = packet != null ? AsyncRequestResult.NoError : AsyncRequestResult.NoDataReceived;
            }
            catch (Exception e)
            {
                result = ResultOf(e);
            }
            Volatile.Write(ref _busy, 0);
            callback(result, packet);
        });
        return true;
    }

    private AsyncRequestResult ResultOf(Exception e)
    {
        if (_disposed)
            return AsyncRequestResult.Terminated;
        switch ((e as SnmpException)?.ErrorCode)
        {
            case SnmpException.RequestTimedOut: return AsyncRequestResult.Timeout;
            case SnmpException.AuthenticationFailed: return AsyncRequestResult.AuthenticationError;
            case SnmpException.DecryptionFailed: return AsyncRequestResult.PrivacyError;
            case SnmpException.InvalidParameters: return AsyncRequestResult.EncodeError;
            case null: return e is SocketException ? AsyncRequestResult.SocketReceiveError : AsyncRequestResult.DecodeError;
            default: return AsyncRequestResult.DecodeError;
        }
    }

    private SnmpV3Packet ExchangeV3(SnmpV3Packet packet)
    {
        return (SnmpV3Packet)Exchange(packet.encode(), data =>
        {
            if (SnmpPacket.GetVersion(data) != SnmpVersion.Ver3)
                return null;
            var reply = new SnmpV3Packet
            {
                Authentication = packet.Authentication,
                AuthenticationKey = packet.AuthenticationKey,
                Privacy = packet.Privacy,
                PrivacyKey = packet.PrivacyKey,
            };
            reply.decode(data);
            return reply.MessageId == packet.MessageId
                && (reply.Pdu.Type == PduType.Report || (reply.Pdu.Type == PduType.Response && reply.Pdu.RequestId == packet.Pdu.RequestId)) ? reply : null;
        });
    }

    /// <summary>
    /// Sends request and returns the first reply from the agent that accept turns into a packet.
    /// </summary>
    private SnmpPacket Exchange(byte[] request, Func<byte[], SnmpPacket> accept)
    {
        lock (_requestLock)
        {
            for (int attempt = 0; attempt <= _retry; attempt++)
            {
                CheckDisposed();
                _socket.SendTo(request, _peer);
                DateTime deadline = DateTime.UtcNow.AddMilliseconds(_timeout);
                for (int wait; (wait = (int)(deadline - DateTime.UtcNow).TotalMilliseconds) > 0;)
                {
                    CheckDisposed();
                    if (!_socket.Poll(Math.Min(wait, 100) * 1000, SelectMode.SelectRead))
                        continue;
                    EndPoint from = new IPEndPoint(_peer.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, 0);
                    int length;
                    try
                    {
                        length = _socket.ReceiveFrom(_inBuffer, ref from);
                    }
                    catch (SocketException e) when (e.SocketErrorCode == SocketError.ConnectionReset)
                    {
                        // Windows reports an earlier ICMP port unreachable here; keep waiting.
                        continue;
                    }
                    if (!_peer.Equals(from))
                        continue;
                    var data = new byte[length];
                    Array.Copy(_inBuffer, data, length);
                    SnmpPacket reply = accept(data);
                    if (reply != null)
                        return reply;
                }
            }
        }
        throw new SnmpException(SnmpException.RequestTimedOut, "No response from " + _peer + " after " + (_retry + 1) + " tries");
    }

    private static int NextId()
    {
        return Interlocked.Increment(ref _lastId) & int.MaxValue;
    }

    private void CheckDisposed()
    {
        if (_disposed)
            throw new ObjectDisposedException(nameof(UdpTarget));
    }

    /// <summary>
    /// Closes the socket; a request still running ends, an asynchronous one with Terminated.
    /// </summary>
    public void Dispose()
    {
        if (_disposed)
            return;
        _disposed = true;
        _socket.Close();
    }
}
