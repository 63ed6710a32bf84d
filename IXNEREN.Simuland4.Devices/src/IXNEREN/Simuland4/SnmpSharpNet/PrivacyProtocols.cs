namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// Encryption types supported by SnmpClient engine.
/// </summary>
public enum PrivacyProtocols
{
    /// <summary>
    /// None is zero; DES is 1, AES128 2 and TripleDES last at 5.
    /// </summary>
    None,
    DES,
    AES128,
    AES192,
    AES256,
    TripleDES,
}
