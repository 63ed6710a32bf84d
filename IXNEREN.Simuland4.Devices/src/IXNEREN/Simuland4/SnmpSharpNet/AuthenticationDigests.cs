namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// Authentication digest types
/// </summary>
public enum AuthenticationDigests
{
    /// <summary>
    /// None is zero; MD5 is 1, SHA1 2 and SHA512 3.
    /// </summary>
    None,
    MD5,
    SHA1,
    SHA512
}
