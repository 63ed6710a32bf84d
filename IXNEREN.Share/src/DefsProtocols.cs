/*
 * Declares a protocol-type enumeration with Unknown as zero, and a prefix of none, one dash or two
 * dashes.
 */
namespace IXNEREN.Share
{
    public enum RstpProtocolTypes
    {
        Unknown = 0,
        RSTP = 1,
    }

    public enum PrefixType
    {
        None = 0,
        Dash = 1,
        DashDash = 2,
    }
}
