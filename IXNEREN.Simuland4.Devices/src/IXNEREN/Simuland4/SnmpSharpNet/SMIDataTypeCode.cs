namespace IXNEREN.Simuland4.SnmpSharpNet;

public enum SMIDataTypeCode : byte
{
    Integer = 0x02,
    OctetString = 0x04,
    ObjectId = 0x06,
    Null = 0x05,
    /// <summary>
    /// AppString and IPAddress share 0x40, Gauge32 and Unsigned32 share 0x42; ToString may return
    /// either name.
    /// </summary>
    AppString = 0x40,
    IPAddress = 0x40,
    Counter32 = 0x41,
    Gauge32 = 0x42,
    Unsigned32 = 0x42,
    TimeTicks = 0x43,
    Opaque = 0x44,
    Counter64 = 0x46,
    /// <summary>
    /// RFC 3416 varbind exceptions: context-specific tags [0], [1] and [2] of an IMPLICIT NULL.
    /// </summary>
    NoSuchObject = 0x80,
    NoSuchInstance = 0x81,
    EndOfMibView = 0x82,
    Sequence = 0x30,
    PartyClock = 0x47,
}
