/*
 * Adds a Mode property at order 10 to the inherited common settings, stored through ReadProperty
 * and WriteProperty.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices;

public class BusSwitchFV64ConfigSNMP : BusCommonConfig
{
	[Order(10)]
	public BusModeSwitchFV64 Mode
	{
		get
		{
			return (BusModeSwitchFV64)ReadProperty(() => Mode);
		}
		set
		{
			WriteProperty(() => Mode, value);
		}
	}
}
