namespace IXNEREN.Share
{
    public enum CryptGenerator_PasswordHashType
    {
        None,
        /// <summary>
        /// Explicit values skip 3; keep them fixed if the numbers are stored or exchanged.
        /// </summary>
        MD5 = 1,
        Blowfish = 2,
        SHA256 = 4,
        SHA512 = 5,
        TraditionalDES = 6,
        ExtendedDES = 7,
        PhpPass = 8,
        Ldap = 9,
        /// <summary>
        /// Named by device configurations; CryptGenerator has no crypt for them.
        /// </summary>
        AES = 10,
        AES256 = 11,
        Sha384 = 12
    }
}
