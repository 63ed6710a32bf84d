/*
 * Adds a Mode setting at order 10 to the inherited common settings. The class also carries the
 * NoUsbConfig attribute.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices;

[NoUsbConfig]
public class BusSwitchEV50ConfigSNMP : BusCommonConfig
{
	[Order(10)]
	public BusModeSwitchEV50 Mode
	{
		get
		{
			return (BusModeSwitchEV50)ReadProperty(() => Mode);
		}
		set
		{
			WriteProperty(() => Mode, value);
		}
	}
}
