/*
 * Exposes mode, speed, data bits and check timeout as typed properties. Each getter casts what
 * ReadProperty returns for its lambda, and each setter passes that lambda and the value to
 * WriteProperty.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices;

public class BusSwitchEV50Config : BusBaseConfig
{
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
	/// The attributes declare 5 and 9 as the bounds, and the setter forwards any value unchecked.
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

	/// <summary>
	/// CheckTimeout is bounded to 0 through 60000 by the attributes.
	/// </summary>
	[ValueMinValue(0)]
	[ValueMaxValue(60000)]
	public int CheckTimeout
	{
		get
		{
			return (int)ReadProperty(() => CheckTimeout);
		}
		set
		{
			WriteProperty(() => CheckTimeout, value);
		}
	}
}
