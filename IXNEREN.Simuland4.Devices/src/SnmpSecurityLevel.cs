/*
 * None is declared last at 3, so the default value 0 is Priv.
 */
namespace IXNEREN.Simuland4.Devices;

public enum SnmpSecurityLevel
{
    Priv,
    Auth,
    AuthPriv,
    None,
}
