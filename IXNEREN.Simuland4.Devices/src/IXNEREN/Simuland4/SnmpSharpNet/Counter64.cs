/*
 * Holds a Counter64 value that encodes itself as an unsigned BER integer and decodes from a byte
 * buffer at an offset.
 */
using System;

namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// SMI Counter64: an unsigned 64-bit counter.
/// </summary>
[Serializable]
public class Counter64 : AsnType
{
    public Counter64()
    {
        Type = (byte)SMIDataTypeCode.Counter64;
    }

    public ulong Value { get; set; }

    public override void encode(MutableByte buffer)
    {
        BuildUnsigned(buffer, Type, Value);
    }

    public override int decode(byte[] buffer, int offset)
    {
        int length = DecodeHeader(buffer, ref offset);
        // The 9 here, against 4 in Integer32, allows for 8 value bytes plus the leading zero BER
        // needs when the top bit is set.
        Value = ParseUnsigned(buffer, offset, length, 9);
        return offset + length;
    }

    public override object Clone()
    {
        return new Counter64 { Value = Value };
    }

    public override string ToString()
    {
        return Value.ToString();
    }
}
