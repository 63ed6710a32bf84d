/*
 * Holds a signed 32-bit INTEGER that encodes itself in BER and decodes from a buffer at a given
 * offset. The packet classes use it for the version, message ids and USM counters.
 */
using System;

namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// SMI INTEGER, a signed 32-bit value.
/// </summary>
[Serializable]
public class Integer32 : AsnType
{
    public Integer32()
    {
        Type = (byte)SMIDataTypeCode.Integer;
    }

    public Integer32(int value) : this()
    {
        Value = value;
    }

    public int Value { get; set; }

    public override void encode(MutableByte buffer)
    {
        BuildInteger(buffer, Type, Value);
    }

    public override int decode(byte[] buffer, int offset)
    {
        int length = DecodeHeader(buffer, ref offset);
        // At most 4 content bytes are parsed before the result is narrowed to int.
        Value = (int)ParseInteger(buffer, offset, length, 4);
        return offset + length;
    }

    public override object Clone()
    {
        return new Integer32(Value);
    }

    public override string ToString()
    {
        return Value.ToString();
    }
}
