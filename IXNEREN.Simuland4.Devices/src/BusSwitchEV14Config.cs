/*
 * Exposes mode, speed and data bits as typed properties. They are stored through the inherited
 * ReadProperty and WriteProperty and keyed by lambdas naming each property.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices;

public class BusSwitchEV14Config : BusBaseConfig
{
	public BusExpOffsetMode Mode
	{
		get
		{
			return (BusExpOffsetMode)ReadProperty(() => Mode);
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
	/// The bounds 5 and 9 are attribute data, not checked here.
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
