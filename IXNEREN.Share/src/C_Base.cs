/*
 * Empty abstract root class that C_NotifyPropertyChanged derives from.
 */
namespace IXNEREN.Share
{
	public abstract class C_Base
	{
		protected C_Base()
		{
		}
	}
}
