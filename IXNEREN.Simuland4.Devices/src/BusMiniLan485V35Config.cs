/*
 * Exposes serial settings as typed properties, each stored through the inherited ReadProperty and
 * WriteProperty and keyed by a lambda naming the property. Every property also carries an Order
 * value.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices;

public class BusMiniLan485V35Config : BusBaseConfig
{
	/// <summary>
	/// Order values step by 10, from 10 up to 60. The gaps let a subclass slot a property between
	/// two of them, as ManualSpeed does at 25.
	/// </summary>
	[Order(10)]
	public BusModeLan485MiniV35 Mode
	{
		get
		{
			return (BusModeLan485MiniV35)ReadProperty(() => Mode);
		}
		set
		{
			WriteProperty(() => Mode, value);
		}
	}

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

	[Order(60)]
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
