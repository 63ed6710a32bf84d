/*
 * Maps a hash-type enum value to the matching CryptSharp crypter and returns that crypter's
 * crypt-format string for the password. Crypt is called with only the password, so the salt and
 * other settings come from the library's defaults for each algorithm.
 */
using CryptSharp;
using System;

namespace IXNEREN.Share
{
    public class CryptGenerator
    {
        public static string GetHash(string password, CryptGenerator_PasswordHashType hashType)
        {
            switch (hashType)
            {
                case CryptGenerator_PasswordHashType.MD5:
                    return Crypter.MD5.Crypt(password);

                case CryptGenerator_PasswordHashType.Blowfish:
                    return Crypter.Blowfish.Crypt(password);

                case CryptGenerator_PasswordHashType.SHA256:
                    return Crypter.Sha256.Crypt(password);

                case CryptGenerator_PasswordHashType.SHA512:
                    return Crypter.Sha512.Crypt(password);

                case CryptGenerator_PasswordHashType.TraditionalDES:
                    return Crypter.TraditionalDes.Crypt(password);

                case CryptGenerator_PasswordHashType.ExtendedDES:
                    return Crypter.ExtendedDes.Crypt(password);

                case CryptGenerator_PasswordHashType.PhpPass:
                    return Crypter.Phpass.Crypt(password);

                case CryptGenerator_PasswordHashType.Ldap:
                    return Crypter.Ldap.Crypt(password);





                // None and any value not listed above throw NotImplementedException, so callers
                // must pass one of the eight algorithm members.
                case CryptGenerator_PasswordHashType.None:
                default:
                    throw new NotImplementedException();
            }
        }


    }
}
