using System;

namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// SMI NULL, the value of a request varbind. The agent's noSuchObject, noSuchInstance and
/// endOfMibView exceptions are also empty values and come back as a Null of that type.
/// </summary>
[Serializable]
public class Null : AsnType
{
    public Null() : this((byte)SMIDataTypeCode.Null)
    {
    }

    internal Null(byte type)
    {
        Type = type;
    }

    public override void encode(MutableByte buffer)
    {
        BuildHeader(buffer, Type, 0);
    }

    public override int decode(byte[] buffer, int offset)
    {
        int length = DecodeHeader(buffer, ref offset);
        if (length != 0)
            throw new SnmpException(SnmpException.DecodingError, "NULL value with content");
        return offset;
    }

    public override object Clone()
    {
        return new Null(Type);
    }

    public override string ToString()
    {
        return ((SMIDataTypeCode)Type).ToString();
    }
}
