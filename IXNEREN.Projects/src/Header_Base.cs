/*
 * Base for headers, with WriteHeader and ReadFrom that do nothing, so a subclass overrides only
 * the steps it needs.
 */
using System.IO;
using System.Security.Cryptography;
namespace IXNEREN.Projects
{
    public abstract class Header_Base : IXNEREN.Share.C_NotifyPropertyChanged
    {
        public virtual void WriteHeader(MemoryStream dst)
        {
        }
        public virtual void ReadFrom(MemoryStream src)
        {
        }
    }
}
