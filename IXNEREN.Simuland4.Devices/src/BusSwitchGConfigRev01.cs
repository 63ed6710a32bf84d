/*
 * Supplies the Mode setting at order 10, ahead of the inherited serial settings ordered 20 to 50.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices;

public class BusSwitchGConfigRev01 : BusSwitchGCommonConfigRev01
{
	[Order(10)]
	public BusModeSwitchGV09 Mode
	{
		get
		{
			return (BusModeSwitchGV09)ReadProperty(() => Mode);
		}
		set
		{
			WriteProperty(() => Mode, value);
		}
	}
}
