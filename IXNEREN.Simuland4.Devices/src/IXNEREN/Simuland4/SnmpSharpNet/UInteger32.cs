using System;

namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// Unsigned 32-bit SMI value: Unsigned32/Gauge32 (0x42), and the base of Counter32 and TimeTicks.
/// </summary>
[Serializable]
public class UInteger32 : AsnType
{
    public UInteger32() : this((byte)SMIDataTypeCode.Unsigned32)
    {
    }

    /// <summary>
    /// type is the BER tag: Unsigned32, Counter32, TimeTicks or PartyClock.
    /// </summary>
    internal UInteger32(byte type)
    {
        Type = type;
    }

    public uint Value { get; set; }

    public override void encode(MutableByte buffer)
    {
        BuildUnsigned(buffer, Type, Value);
    }

    public override int decode(byte[] buffer, int offset)
    {
        int length = DecodeHeader(buffer, ref offset);
        Value = (uint)ParseUnsigned(buffer, offset, length, 5);
        return offset + length;
    }

    public override object Clone()
    {
        return new UInteger32(Type) { Value = Value };
    }

    public override string ToString()
    {
        return Value.ToString();
    }
}
