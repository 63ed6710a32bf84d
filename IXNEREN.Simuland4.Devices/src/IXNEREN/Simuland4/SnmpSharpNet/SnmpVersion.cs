namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// Defines the SNMP version identification on the SNMP packet
/// </summary>
public enum SnmpVersion
{
    /// <summary>
    /// Numbers match the SNMP version field: v3 is 3, so 2 is unused.
    /// </summary>
    Ver1 = 0,
    /// <summary>
    /// Version not known yet, shares 0 with Ver1: a connection left at its default version
    /// probes every version.
    /// </summary>
    Any = 0,
    Ver2 = 1,
    Ver3 = 3,
}
