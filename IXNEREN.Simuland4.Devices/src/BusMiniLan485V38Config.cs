/*
 * Adds a ManualSpeed setting, bounded to 0 through 115200. Its order of 25 places it between the
 * inherited Speed (20) and DataBits (30).
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices;

public class BusMiniLan485V38Config : BusMiniLan485V35Config
{
	[Order(25)]
	[ValueMinValue(0)]
	[ValueMaxValue(115200)]
	public int ManualSpeed
	{
		get
		{
			return (int)ReadProperty(() => ManualSpeed);
		}
		set
		{
			WriteProperty(() => ManualSpeed, value);
		}
	}
}
