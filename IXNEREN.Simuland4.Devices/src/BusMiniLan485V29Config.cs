/*
 * Exposes mode, device map, speed and data-bit settings as typed properties. Each is read through
 * the inherited ReadProperty and written through WriteProperty, keyed by a lambda that names the
 * property.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices;

public class BusMiniLan485V29Config : BusBaseConfig
{
	public BusModeLan485MiniV29 Mode
	{
		get
		{
			return (BusModeLan485MiniV29)ReadProperty(() => Mode);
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
	/// The bounds 5 and 9 are attribute data only; this setter does not check them.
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
