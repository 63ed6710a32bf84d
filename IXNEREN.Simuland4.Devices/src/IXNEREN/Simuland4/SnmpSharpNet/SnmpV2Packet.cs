namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// SNMP version 2c message: laid out as version 1, with 1 (Ver2) in its version field.
/// </summary>
public class SnmpV2Packet : SnmpV1Packet
{
    internal SnmpV2Packet() : base(SnmpVersion.Ver2)
    {
    }
}
