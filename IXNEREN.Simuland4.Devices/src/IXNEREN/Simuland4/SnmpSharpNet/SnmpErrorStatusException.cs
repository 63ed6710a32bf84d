using System;

namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// The agent answered with a non-zero error status.
/// </summary>
public class SnmpErrorStatusException : Exception
{
    public SnmpErrorStatusException(string message, int errorStatus, int errorIndex)
        : base(string.Format("{0} (error status {1}, index {2})", message, errorStatus, errorIndex))
    {
        ErrorStatus = errorStatus;
        ErrorIndex = errorIndex;
    }

    /// <summary>RFC 3416 error-status of the response.</summary>
    public int ErrorStatus { get; }

    /// <summary>Position, counted from 1, of the varbind in error.</summary>
    public int ErrorIndex { get; }
}
