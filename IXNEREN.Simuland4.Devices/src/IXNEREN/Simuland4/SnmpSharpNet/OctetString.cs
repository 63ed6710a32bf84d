using System;
using System.Text;

namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// SMI OCTET STRING (also Opaque, which carries the same content under its own tag).
/// </summary>
[Serializable]
public class OctetString : AsnType
{
    /// <summary>
    /// How ToString turns the bytes into text.
    /// </summary>
    public enum OctetStringFormat
    {
        /// <summary>UTF-8, the encoding of the string constructor.</summary>
        Utf8,
        /// <summary>One character per byte (ISO 8859-1).</summary>
        ExtendedAscii,
    }

    private byte[] _data;

    public OctetString() : this(new byte[0])
    {
    }

    /// <summary>
    /// The string is stored UTF-8 encoded.
    /// </summary>
    public OctetString(string value) : this(Encoding.UTF8.GetBytes(value))
    {
    }

    public OctetString(byte[] data)
    {
        Type = (byte)SMIDataTypeCode.OctetString;
        _data = (byte[])data.Clone();
    }

    internal OctetString(byte type) : this(new byte[0])
    {
        Type = type;
    }

    public int Length => _data.Length;

    /// <summary>
    /// Copy of the bytes.
    /// </summary>
    public byte[] GetData()
    {
        return (byte[])_data.Clone();
    }

    /// <summary>
    /// Copy of the bytes.
    /// </summary>
    public byte[] ToArray()
    {
        return (byte[])_data.Clone();
    }

    /// <summary>
    /// Bytes as upper-case hex pairs separated by spaces, e.g. "01 2C".
    /// </summary>
    public string ToHexString()
    {
        return BitConverter.ToString(_data).Replace('-', ' ');
    }

    public override string ToString()
    {
        return ToString(OctetStringFormat.Utf8);
    }

    public string ToString(OctetStringFormat format)
    {
        return format == OctetStringFormat.ExtendedAscii
            ? Encoding.GetEncoding(28591).GetString(_data)
            : Encoding.UTF8.GetString(_data);
    }

    public override void encode(MutableByte buffer)
    {
        BuildElement(buffer, Type, _data);
    }

    public override int decode(byte[] buffer, int offset)
    {
        int length = DecodeHeader(buffer, ref offset);
        _data = new byte[length];
        Array.Copy(buffer, offset, _data, 0, length);
        return offset + length;
    }

    public override object Clone()
    {
        return new OctetString(_data) { Type = Type };
    }
}
