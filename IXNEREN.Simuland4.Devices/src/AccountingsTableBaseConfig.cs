/*
 * Base type joining IndexConfig and IEditableTable; it adds no members.
 */
namespace IXNEREN.Simuland4.Devices
{
	public abstract class AccountingsTableBaseConfig : IndexConfig, IEditableTable
	{
		protected AccountingsTableBaseConfig()
		{
		}
	}
}
