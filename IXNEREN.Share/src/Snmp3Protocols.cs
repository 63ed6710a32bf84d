namespace IXNEREN.Share
{
    public enum Snmp3AuthProtocols
    {
        /// <summary>
        /// Values are explicit (the last number of the USM protocol OID), so they must not be renumbered; ValueDoNotDisplay
        /// hides members from selection lists.
        /// </summary>
        MD5 = 2,
        SHA1 = 3,
        [ValueDoNotDisplay]
        SHA224 = 4,
        [ValueDoNotDisplay]
        SHA256 = 5,
        [ValueDoNotDisplay]
        SHA384 = 6,
        SHA512 = 7,
    }

    public enum Snmp3PrivProtocols
    {
        /// <summary>
        /// Explicit numbering (the last number of the USM protocol OID); hidden members remain valid when they are read back.
        /// </summary>
        DES = 2,
        AES128 = 4,
        [ValueDoNotDisplay]
        AES192 = 5,
        [ValueDoNotDisplay]
        AES256 = 6,
        [ValueDoNotDisplay]
        AES192c = 7,
        AES256c = 8,
    }
}
