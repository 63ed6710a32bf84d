/*
 * Adds a Mode property at order 10 to the inherited common settings, stored through ReadProperty
 * and WriteProperty.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices;

public class BusMiniLan4B2V39Config : BusCommonConfig
{
	[Order(10)]
	public BusModeLan4B2MiniV39 Mode
	{
		get
		{
			return (BusModeLan4B2MiniV39)ReadProperty(() => Mode);
		}
		set
		{
			WriteProperty(() => Mode, value);
		}
	}
}
