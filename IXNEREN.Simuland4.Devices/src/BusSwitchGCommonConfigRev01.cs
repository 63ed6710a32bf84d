/*
 * Abstract base for the serial settings shared by derived configs. Each property reads and writes
 * through the inherited ReadProperty and WriteProperty with a lambda naming it.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices;

public abstract class BusSwitchGCommonConfigRev01 : BusBaseConfig
{
	/// <summary>
	/// Orders here start at 20, leaving 10 free for a subclass's Mode, as BusSwitchGConfigRev01
	/// uses.
	/// </summary>
	[Order(20)]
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
	/// The bounds are 0 through 115200, and order 25 places ManualSpeed between Speed and DataBits.
	/// </summary>
	[Order(25)]
	[ValueMinValue(0)]
	[ValueMaxValue(115200)]
	public int ManualSpeed
	{
		get
		{
			return (int)ReadProperty(() => ManualSpeed);
		}
		set
		{
			WriteProperty(() => ManualSpeed, value);
		}
	}

	[Order(30)]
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

	[Order(40)]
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

	[Order(50)]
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
}
