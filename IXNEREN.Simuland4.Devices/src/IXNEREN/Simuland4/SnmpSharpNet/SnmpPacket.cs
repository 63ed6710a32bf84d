namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// An SNMP message: SEQUENCE { version, header of its version, PDU }.
/// </summary>
public abstract class SnmpPacket
{
    protected SnmpPacket(SnmpVersion version)
    {
        Version = version;
        Pdu = new Pdu();
    }

    public SnmpVersion Version { get; }

    public Pdu Pdu { get; internal set; }

    internal abstract byte[] encode();

    internal abstract void decode(byte[] buffer);

    /// <summary>
    /// The version field of an encoded message.
    /// </summary>
    internal static SnmpVersion GetVersion(byte[] buffer)
    {
        return GetVersion(buffer, out _);
    }

    /// <summary>
    /// The version field of an encoded message and the offset of what follows it.
    /// </summary>
    private static SnmpVersion GetVersion(byte[] buffer, out int next)
    {
        int offset = 0;
        if (AsnType.ParseHeader(buffer, ref offset, out _) != (byte)SMIDataTypeCode.Sequence)
            throw new SnmpException(SnmpException.DecodingError, "Message is not a SEQUENCE");
        var version = new Integer32();
        next = version.decode(buffer, offset);
        return (SnmpVersion)version.Value;
    }

    /// <summary>
    /// Reads the outer SEQUENCE and the version, which must be this packet's, and returns the
    /// offset of what follows.
    /// </summary>
    protected int DecodeVersion(byte[] buffer)
    {
        if (GetVersion(buffer, out int offset) != Version)
            throw new SnmpException(SnmpException.DecodingError, "Message is not SNMP " + Version);
        return offset;
    }

    /// <summary>
    /// Wraps the version and content in the outer SEQUENCE.
    /// </summary>
    protected byte[] EncodeMessage(MutableByte content)
    {
        var body = new MutableByte();
        new Integer32((int)Version).encode(body);
        body.Append(content.Value);
        var message = new MutableByte();
        AsnType.BuildElement(message, (byte)SMIDataTypeCode.Sequence, body.Value);
        return message.Value;
    }
}
