namespace IXNEREN.Simuland4.SnmpSharpNet;

public enum PduType : byte
{
    /// <summary>
    /// No type chosen: the default value 0 of a PduType field.
    /// </summary>
    Unknown = 0,
    /// <summary>
    /// Values are BER context tags: 0xA0 plus the PDU number, so Set is 3.
    /// </summary>
    Get = 0xA0,
    GetNext = 0xA1,
    Response = 0xA2,
    Set = 0xA3,
    Trap = 0xA4,
    GetBulk = 0xA5,
    Inform = 0xA6,
    V2Trap = 0xA7,
    Report = 0xA8,
}
