namespace IXNEREN.Share
{
    public enum Snmp3AuthProtocols
    {
        /// <summary>
        /// Values start at 3 and are explicit, so they must not be renumbered; ValueDoNotDisplay
        /// hides members from selection lists.
        /// </summary>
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
        /// Explicit numbering starting at 4; hidden members remain valid when they are read back.
        /// </summary>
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
