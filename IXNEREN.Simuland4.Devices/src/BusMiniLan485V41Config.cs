/*
 * Adds a Mode property at order 10 to the inherited common settings, stored through ReadProperty
 * and WriteProperty.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices;

public class BusMiniLan485V41Config : BusCommonConfig
{
	[Order(10)]
	public BusModeLan485MiniV41 Mode
	{
		get
		{
			return (BusModeLan485MiniV41)ReadProperty(() => Mode);
		}
		set
		{
			WriteProperty(() => Mode, value);
		}
	}
}
