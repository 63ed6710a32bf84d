/*
 * Exposes a device's serial settings as typed properties. Each getter passes a lambda naming its
 * property to the inherited ReadProperty and casts the result, and each setter passes the same
 * lambda and the value to WriteProperty.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices;

/// <summary>
/// Declared internal, so only code in this assembly can reach it.
/// </summary>
internal class BusMiniLan232V33Config : BusBaseConfig
{
	public BusModeLan232MiniV26 Mode
	{
		get
		{
			return (BusModeLan232MiniV26)ReadProperty(() => Mode);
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
	/// The attributes declare 5 and 9 as the bounds for DataBits, but this setter forwards any
	/// value unchecked.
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

	public BusParity Parity
	{
		get
		{
			return (BusParity)ReadProperty(() => Parity);
		}
		set
		{
			WriteProperty(() => Parity, value);
		}
	}

	public BusStopBits StopBits
	{
		get
		{
			return (BusStopBits)ReadProperty(() => StopBits);
		}
		set
		{
			WriteProperty(() => StopBits, value);
		}
	}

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
