/*
 * A header that overrides nothing, so writing and reading it touch no bytes.
 */
using System.Security.Cryptography;
namespace IXNEREN.Projects
{
    public class Header_None : Header_Base
    {
    }
}
