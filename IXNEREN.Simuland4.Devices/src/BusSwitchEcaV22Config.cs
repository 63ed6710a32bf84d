/*
 * Exposes mode, device map, speed and data bits as typed properties. Each getter casts what
 * ReadProperty returns for its lambda, and each setter hands that lambda and the value to
 * WriteProperty.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices;

public class BusSwitchEcaV22Config : BusBaseConfig
{
	public BusModeSwitchEcaV22 Mode
	{
		get
		{
			return (BusModeSwitchEcaV22)ReadProperty(() => Mode);
		}
		set
		{
			WriteProperty(() => Mode, value);
		}
	}

	public BusDevExpcMap DevExpcMap
	{
		get
		{
			return (BusDevExpcMap)ReadProperty(() => DevExpcMap);
		}
		set
		{
			WriteProperty(() => DevExpcMap, value);
		}
	}

	public BusSpeed57k6 Speed
	{
		get
		{
			return (BusSpeed57k6)ReadProperty(() => Speed);
		}
		set
		{
			WriteProperty(() => Speed, value);
		}
	}

	/// <summary>
	/// The bounds 5 and 9 are attribute data; this setter does not check them.
	/// </summary>
	[ValueMinValue(5)]
	[ValueMaxValue(9)]
	public int DataBits
	{
		get
		{
			return (int)ReadProperty(() => DataBits);
		}
		set
		{
			WriteProperty(() => DataBits, value);
		}
	}
}
