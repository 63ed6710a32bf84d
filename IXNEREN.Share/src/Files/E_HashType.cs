/*
 * Names three hash algorithms, numbered implicitly 0 to 2 in declaration order.
 */
using System.Security.Cryptography;
using System.Security.Policy;

namespace IXNEREN.Share.Files
{
    public enum E_HashType
    {
        MD5,
        SHA1,
        SHA512
    }
}
