using System;

namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// Base of every SMI value: its BER tag in Type, BER encoding into a MutableByte and decoding from
/// a buffer.
/// </summary>
[Serializable]
public abstract class AsnType : ICloneable
{
    public const byte OCTETSTRING = (byte)SMIDataTypeCode.OctetString;

    /// <summary>
    /// BER tag of the value, one of SMIDataTypeCode.
    /// </summary>
    public byte Type { get; protected set; }

    /// <summary>
    /// Appends the BER encoding (tag, length, content) of the value to buffer.
    /// </summary>
    public abstract void encode(MutableByte buffer);

    /// <summary>
    /// Reads the value encoded at offset and returns the offset just past it.
    /// </summary>
    public abstract int decode(byte[] buffer, int offset);

    public abstract object Clone();

    /// <summary>
    /// Reads the tag and length at offset, checks the tag is this value's Type and returns the
    /// content length; offset is moved to the first content byte.
    /// </summary>
    protected int DecodeHeader(byte[] buffer, ref int offset)
    {
        byte type = ParseHeader(buffer, ref offset, out int length);
        if (type != Type)
            throw new SnmpException(SnmpException.DecodingError, string.Format("Expected type 0x{0:x2}, found 0x{1:x2}", Type, type));
        return length;
    }

    /// <summary>
    /// Appends a tag and a BER length: short form below 128, else 0x80 + count and the length
    /// big-endian.
    /// </summary>
    internal static void BuildHeader(MutableByte buffer, byte type, int length)
    {
        buffer.Append(type);
        if (length < 0x80)
        {
            buffer.Append((byte)length);
            return;
        }
        int count = length > 0xFFFFFF ? 4 : length > 0xFFFF ? 3 : length > 0xFF ? 2 : 1;
        buffer.Append((byte)(0x80 | count));
        for (int i = count - 1; i >= 0; i--)
            buffer.Append((byte)(length >> (8 * i)));
    }

    /// <summary>
    /// Appends a tag, the BER length of content and content.
    /// </summary>
    internal static void BuildElement(MutableByte buffer, byte type, byte[] content)
    {
        BuildHeader(buffer, type, content.Length);
        buffer.Append(content);
    }

    /// <summary>
    /// Reads a tag and a BER length; the content must lie within the buffer.
    /// </summary>
    internal static byte ParseHeader(byte[] buffer, ref int offset, out int length)
    {
        if (offset < 0 || offset + 2 > buffer.Length)
            throw new SnmpException(SnmpException.DecodingError, "Buffer too short for a BER header");
        byte type = buffer[offset++];
        int first = buffer[offset++];
        length = first;
        if ((first & 0x80) != 0)
        {
            int count = first & 0x7F;
            if (count == 0 || count > 4 || offset + count > buffer.Length)
                throw new SnmpException(SnmpException.DecodingError, "Invalid BER length");
            length = 0;
            for (int i = 0; i < count; i++)
                length = (length << 8) | buffer[offset++];
        }
        if (length < 0 || length > buffer.Length - offset)
            throw new SnmpException(SnmpException.DecodingError, "BER length exceeds the buffer");
        return type;
    }

    /// <summary>
    /// Returns the offset just past the element at offset.
    /// </summary>
    internal static int Skip(byte[] buffer, int offset)
    {
        ParseHeader(buffer, ref offset, out int length);
        return offset + length;
    }

    /// <summary>
    /// Two's complement content of a signed integer in the fewest bytes.
    /// </summary>
    internal static void BuildInteger(MutableByte buffer, byte type, long value)
    {
        int count = 1;
        while (count < 8 && (value >> (8 * count - 1)) != 0 && (value >> (8 * count - 1)) != -1)
            count++;
        BuildHeader(buffer, type, count);
        for (int i = count - 1; i >= 0; i--)
            buffer.Append((byte)(value >> (8 * i)));
    }

    /// <summary>
    /// Content of an unsigned integer in the fewest bytes, with a leading zero when the top bit
    /// is set.
    /// </summary>
    internal static void BuildUnsigned(MutableByte buffer, byte type, ulong value)
    {
        int count = 1;
        while (count < 8 && (value >> (8 * count)) != 0)
            count++;
        bool pad = ((value >> (8 * count - 8)) & 0x80) != 0;
        BuildHeader(buffer, type, count + (pad ? 1 : 0));
        if (pad)
            buffer.Append(0);
        for (int i = count - 1; i >= 0; i--)
            buffer.Append((byte)(value >> (8 * i)));
    }

    internal static long ParseInteger(byte[] buffer, int offset, int length, int maxLength)
    {
        if (length == 0 || length > maxLength)
            throw new SnmpException(SnmpException.DecodingError, "Invalid integer length " + length);
        long value = (buffer[offset] & 0x80) != 0 ? -1 : 0;
        for (int i = 0; i < length; i++)
            value = (value << 8) | buffer[offset + i];
        return value;
    }

    internal static ulong ParseUnsigned(byte[] buffer, int offset, int length, int maxLength)
    {
        if (length == 0 || length > maxLength || (length == maxLength && buffer[offset] != 0))
            throw new SnmpException(SnmpException.DecodingError, "Invalid unsigned integer length " + length);
        ulong value = 0;
        for (int i = 0; i < length; i++)
            value = (value << 8) | buffer[offset + i];
        return value;
    }

    /// <summary>
    /// Decodes the value at offset into the class of its tag and moves offset past it.
    /// </summary>
    internal static AsnType Parse(byte[] buffer, ref int offset)
    {
        if (offset >= buffer.Length)
            throw new SnmpException(SnmpException.DecodingError, "Buffer too short for a value");
        byte type = buffer[offset];
        AsnType value;
        switch ((SMIDataTypeCode)type)
        {
            case SMIDataTypeCode.Integer: value = new Integer32(); break;
            case SMIDataTypeCode.OctetString:
            case SMIDataTypeCode.Opaque: value = new OctetString(type); break;
            case SMIDataTypeCode.ObjectId: value = new Oid(); break;
            case SMIDataTypeCode.Null:
            case SMIDataTypeCode.NoSuchObject:
            case SMIDataTypeCode.NoSuchInstance:
            case SMIDataTypeCode.EndOfMibView: value = new Null(type); break;
            case SMIDataTypeCode.IPAddress: value = new IpAddress(); break;
            case SMIDataTypeCode.Counter32: value = new Counter32(); break;
            case SMIDataTypeCode.Gauge32:
            case SMIDataTypeCode.PartyClock: value = new UInteger32(type); break;
            case SMIDataTypeCode.TimeTicks: value = new TimeTicks(); break;
            case SMIDataTypeCode.Counter64: value = new Counter64(); break;
            default:
                throw new SnmpException(SnmpException.DecodingError, string.Format("Unknown SMI type 0x{0:x2}", type));
        }
        offset = value.decode(buffer, offset);
        return value;
    }
}
