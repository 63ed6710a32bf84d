/*
 * Abstract base that adds nothing to C_NotifyPropertyChanged.
 */
namespace IXNEREN.Share
{
    public abstract class Core_Base : C_NotifyPropertyChanged
    {
        protected Core_Base()
        {
        }
    }
}
