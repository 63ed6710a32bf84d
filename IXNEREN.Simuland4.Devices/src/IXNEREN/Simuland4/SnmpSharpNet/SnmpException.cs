using System;

namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// Failure of an SNMP exchange; ErrorCode tells which.
/// </summary>
public class SnmpException : Exception
{
    /// <summary>No reply within the timeout, retries included (also a wrong community).</summary>
    public const int RequestTimedOut = 1;
    /// <summary>A message could not be decoded.</summary>
    public const int DecodingError = 2;
    /// <summary>v3: digest mismatch, or the agent reported a wrong digest, an unknown user or
    /// engine, or an unsupported security level.</summary>
    public const int AuthenticationFailed = 3;
    /// <summary>v3: a message could not be decrypted, here or by the agent.</summary>
    public const int DecryptionFailed = 4;
    /// <summary>The agent parameters are not valid for a request.</summary>
    public const int InvalidParameters = 5;
    /// <summary>v3: the agent answered with another report.</summary>
    public const int ReportReceived = 6;
    /// <summary>One OID came back with values of two types.</summary>
    public const int OidValueTypeChanged = 7;

    public SnmpException(int errorCode, string message) : base(message)
    {
        ErrorCode = errorCode;
    }

    public int ErrorCode { get; }
}
