namespace IXNEREN.Share
{

    /// <summary>
    /// Base class for all VMs
    /// </summary>
    public class VM_Base : C_NotifyPropertyChanged
	{
		/// <summary>
		/// Holds no state and adds nothing to the change notification of C_NotifyPropertyChanged.
		/// </summary>
		public VM_Base()
		{

		}
    }
}
