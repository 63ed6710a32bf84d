/*
 * Numbers expander slots: BusExpOffsetMode reserves 0 for Bus and sets ExpanderOffsetN to N + 1,
 * while BusDevExpcMap reserves 0 for None and numbers Expc1 to Expc15 by implicit increment.
 */
using System.Linq;
using IXNEREN.Share;
using static System.Linq.Enumerable;

#region For MII
namespace IXNEREN.Simuland4.Devices
{
	public enum BusExpOffsetMode
	{
        Bus = 0x00,
        ExpanderOffset0 = 0x01,
        ExpanderOffset1 = 0x02,
        ExpanderOffset2 = 0x03,
        ExpanderOffset3 = 0x04,
        ExpanderOffset4 = 0x05,
        ExpanderOffset5 = 0x06,
        ExpanderOffset6 = 0x07,
        ExpanderOffset7 = 0x08,
        ExpanderOffset8 = 0x09,
        ExpanderOffset9 = 0x0a,
        ExpanderOffset10 = 0x0b,
        ExpanderOffset11 = 0x0c,
        ExpanderOffset12 = 0x0d,
        ExpanderOffset13 = 0x0e,
        ExpanderOffset14 = 0x0f,
        ExpanderOffset15 = 0x10,
	}

    /// <summary>
    /// Expc values match ExpanderOffset values shifted by one: Expc1 and ExpanderOffset0 are both
    /// 1, and ExpanderOffset15 (16) has no Expc name.
    /// </summary>
    public enum BusDevExpcMap
	{
		None = 0x00,
		Expc1,
		Expc2,
		Expc3,
		Expc4,
		Expc5,
		Expc6,
		Expc7,
		Expc8,
		Expc9,
		Expc10,
		Expc11,
		Expc12,
		Expc13,
		Expc14,
		Expc15
	}
}
#endregion
