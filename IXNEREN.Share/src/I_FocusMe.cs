/*
 * Lets a caller ask an implementing object to focus itself.
 */
using System.Windows;

namespace IXNEREN.Share
{
    public interface I_FocusMe
    {
        void FocusMe();
    }
}
