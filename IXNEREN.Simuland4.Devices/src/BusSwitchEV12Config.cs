/*
 * Exposes mode, speed and data bits as typed properties. They are stored through the inherited
 * ReadProperty and WriteProperty and keyed by lambdas naming each property.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices;

public class BusSwitchEV12Config : BusBaseConfig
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

	public BusSpeed19k2 Speed
	{
		get
		{
			return (BusSpeed19k2)ReadProperty(() => Speed);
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
