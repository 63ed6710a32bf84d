/*
 * Extends the v057 creator by giving each port a PortStatus100TxV064 status object. Its link,
 * auto-negotiation done, MDI/MDIX and speed fields are bound to PgmPortControlSNMP entries for the
 * port, and other config types go to the base. MdiMdiX and Speed also pass a type to their
 * programmer.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	internal class CfgCreatorPort100TxPoe6097v064 : CfgCreatorPort100TxPoe6097v057
	{
		public CfgCreatorPort100TxPoe6097v064(int idx, int[] remap, bool extensionStatistics = true)
			: base(idx, remap, extensionStatistics)
		{
		}

		protected override PortBaseStatus NewStatus()
		{
			return new PortStatus100TxV064();
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(PortStatus100TxV064)))
			{
				var cc = (PortStatus100TxV064)c;
				cc.SetReadCache(false);
				SetCfgRW(() => cc.Link, new PgmPortControlSNMP(PortIndex, 12));
				SetCfgRW(() => cc.AnDone, new PgmPortControlSNMP(PortIndex, 14));
				SetCfgRW(() => cc.MdiMdiX, new PgmPortControlSNMP(PortIndex, 13, typeof(PortMDIStatus)));
				SetCfgRW(() => cc.Speed, new PgmPortControlSNMP(PortIndex, 15, typeof(PortSpeedStatus)));
			}
			else base.SetConfigRW(c);
		}
	}
}
