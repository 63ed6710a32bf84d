/*
 * Extends the M-series V057 creator with a PortStatus100TxV064 status object. It binds link,
 * auto-negotiation done, MDI/MDIX and speed to the same PgmPortControlSNMP numbers that
 * CfgCreatorPort100TxPoe6097v064 uses on the non-M branch, and other types go to the V057 creator.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	internal class CfgCreatorPort100TxPoeM6097V064 : CfgCreatorPort100TxPoeM6097V057
	{
		public CfgCreatorPort100TxPoeM6097V064(int idx, int[] remap, PortPoeMType poeType = PortPoeMType.PoEM_PlusPlus)
			: base(idx, remap, poeType)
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
