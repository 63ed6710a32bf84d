/*
 * Exposes three settings as typed properties: Mode holds a BusFuncRingIo and Port holds a
 * BusModeRingIo. Each goes through ReadProperty and WriteProperty with a lambda naming it.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices;

public class BusRingIoConfig : BusBaseConfig
{
	public BusFuncRingIo Mode
	{
		get
		{
			return (BusFuncRingIo)ReadProperty(() => Mode);
		}
		set
		{
			WriteProperty(() => Mode, value);
		}
	}

	public BusModeRingIo Port
	{
		get
		{
			return (BusModeRingIo)ReadProperty(() => Port);
		}
		set
		{
			WriteProperty(() => Port, value);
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
}
