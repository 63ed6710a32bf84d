/*
 * Builds a version 1 message by encoding the community and the PDU as the content handed to
 * EncodeMessage. Decoding reads them in the same order after the version.
 */
namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// SNMP version 1 message: SEQUENCE { version, community, PDU }.
/// </summary>
public class SnmpV1Packet : SnmpPacket
{
    internal SnmpV1Packet() : this(SnmpVersion.Ver1)
    {
    }

    /// <summary>
    /// The constructor is protected so a derived packet can reuse this layout with another version
    /// number; the community starts empty.
    /// </summary>
    protected SnmpV1Packet(SnmpVersion version) : base(version)
    {
        Community = new OctetString();
    }

    public OctetString Community { get; set; }

    internal override byte[] encode()
    {
        var content = new MutableByte();
        Community.encode(content);
        Pdu.encode(content);
        return EncodeMessage(content);
    }

    internal override void decode(byte[] buffer)
    {
        int offset = DecodeVersion(buffer);
        var community = new OctetString();
        offset = community.decode(buffer, offset);
        Community = community;
        var pdu = new Pdu();
        pdu.decode(buffer, offset);
        Pdu = pdu;
    }
}
