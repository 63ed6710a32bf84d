namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// Common interface for SNMP version specific parameters. Use for SNMP Version specific settings.
/// </summary>
public interface IAgentParameters
{
    /// <summary>
    /// Read-only through this interface. Clone returns object, so callers cast its result back to
    /// IAgentParameters or the concrete parameter type.
    /// </summary>
    SnmpVersion Version
    {
        get;
    }

    /// <summary>
    /// Checks the integrity of the parameters.
    /// </summary>
    /// <returns>true if the parameters are valid</returns>
    bool Valid();

    /// <summary>
    /// Initializes IAgentParameters values to SnmpPacket to be sent to network.
    /// </summary>
    /// <param name="packet">Reference to SnmpPacket object with added values from IAgentParameters</param>
    void InitializePacket(SnmpPacket packet);

    /// <summary>
    /// Provides a copy of this object.
    /// </summary>
    /// <returns>reference to the copy of IAgentParameters</returns>
    object Clone();
}
