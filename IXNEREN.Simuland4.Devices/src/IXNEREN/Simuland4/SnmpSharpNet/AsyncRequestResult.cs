namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// Result code from asynchronous SNMP request
/// </summary>
public enum AsyncRequestResult
{
    /// <summary>
    /// Successfully received response from a SNMP agent within timeout period.
    /// <para/>Successfully sent a SNMP TRAP to a trap receiver.
    /// </summary>
    NoError,
    /// <summary>
    /// Receiving SNMP response from Agent is in progress. This is not finish state, so the callback routine will be called again.
    /// </summary>
    RequestInProgress,	// Still waiting for packet until timeout expires
    /// <summary>
    /// No response from a SNMP agent in a timeout period
    /// </summary>
    Timeout,
    /// <summary>
    /// Error occurred while sending packet out to network
    /// </summary>
    SocketSendError,
    /// <summary>
    /// Error occurred while receiving packet from network
    /// </summary>
    SocketReceiveError,
    /// <summary>
    /// Asynchronous request was terminated
    /// </summary>
    Terminated,
    /// <summary>
    /// No data was received
    /// </summary>
    NoDataReceived,
    /// <summary>
    /// Received packet has failed authentication
    /// </summary>
    AuthenticationError,	// Only applicable to SNMP v3 packets
    /// <summary>
    /// Received packet has failed decryption on a packet encoded with a privacy key.
    /// </summary>
    PrivacyError,
    /// <summary>
    /// Buffer encoding of packet failed.
    /// </summary>
    EncodeError,
    /// <summary>
    /// Buffer decoding of packet failed.
    /// </summary>
    DecodeError
}
