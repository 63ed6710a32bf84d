namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// Error-status of a response PDU that reports no error.
/// </summary>
public enum PDUErrorCode
{
    NOERROR = 0,
}
