/*
 * Holds one OID with its value and converts the pair to and from a single sequence element.
 * Encoding writes the OID and then the value into a scratch buffer before wrapping them; decoding
 * reads them back in that same order.
 */
using System;

namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// Variable binding: an OID and its value, encoded as SEQUENCE { OID, value }.
/// </summary>
[Serializable]
public class Vb : AsnType
{
    public Vb() : this(new Oid())
    {
    }

    /// <summary>
    /// The value is Null, as in a request.
    /// </summary>
    public Vb(Oid oid) : this(oid, new Null())
    {
    }

    public Vb(string oid) : this(new Oid(oid))
    {
    }

    public Vb(Oid oid, AsnType value)
    {
        Type = (byte)SMIDataTypeCode.Sequence;
        Oid = oid;
        Value = value;
    }

    public Oid Oid { get; set; }

    public AsnType Value { get; set; }

    public override void encode(MutableByte buffer)
    {
        var content = new MutableByte();
        Oid.encode(content);
        Value.encode(content);
        BuildElement(buffer, Type, content.Value);
    }

    public override int decode(byte[] buffer, int offset)
    {
        int length = DecodeHeader(buffer, ref offset);
        int end = offset + length;
        var oid = new Oid();
        offset = oid.decode(buffer, offset);
        Oid = oid;
        Value = Parse(buffer, ref offset);
        // Fails when the OID and value together do not use exactly the length the header gave, so
        // a bad length is caught here and not by the next element.
        if (offset != end)
            throw new SnmpException(SnmpException.DecodingError, "Varbind length mismatch");
        return end;
    }

    public override object Clone()
    {
        return new Vb((Oid)Oid.Clone(), (AsnType)Value.Clone());
    }
}
