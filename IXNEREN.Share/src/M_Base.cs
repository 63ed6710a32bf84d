/*
 * Empty model base that adds nothing to the property-change notification it inherits.
 */
namespace IXNEREN.Share
{
    public class M_Base : C_NotifyPropertyChanged
    {
        public M_Base()
        {
        }
    }
}
