namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// RFC 3416 error-status values of a response PDU.
/// </summary>
public enum ErrorStatus
{
    NoSuchName = 2,
}
