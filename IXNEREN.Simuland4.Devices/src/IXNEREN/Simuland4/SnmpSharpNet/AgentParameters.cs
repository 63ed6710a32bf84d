/*
 * Holds community-based agent parameters for SNMP versions 1 and 2c. Valid checks that a community
 * is present and that the version fits, and InitializePacket copies the community into an outgoing
 * packet.
 */
namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// Version 1 or 2c parameters: the community sent with every request.
/// </summary>
public class AgentParameters : IAgentParameters
{
    public AgentParameters(SnmpVersion version, OctetString community)
    {
        Version = version;
        Community = community;
    }

    public SnmpVersion Version { get; }

    public OctetString Community { get; }

    public bool Valid()
    {
        return Community != null && (Version == SnmpVersion.Ver1 || Version == SnmpVersion.Ver2);
    }

    /// <summary>
    /// The packet must be an SnmpV1Packet or derived from it; any other packet throws
    /// InvalidCastException.
    /// </summary>
    public void InitializePacket(SnmpPacket packet)
    {
        ((SnmpV1Packet)packet).Community = Community;
    }

    public object Clone()
    {
        return new AgentParameters(Version, (OctetString)Community.Clone());
    }
}
