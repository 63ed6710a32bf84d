/*
 * Replaces the SFP port's control object with PortControl1000TSfpConfigV3For6S, which adds
 * SfpModuleTXEnable. SetConfigRW binds it with the same numbers as CfgCreatorPort6S1000TSfp (49 to
 * 59 and 12) plus one SNMP field addressed by s. Every other type is passed to
 * CfgCreatorPort6S1000TSfpV045.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorPort6S1000TSfpV050 : CfgCreatorPort6S1000TSfpV045
	{
		public CfgCreatorPort6S1000TSfpV050(int s, int idx) : base(s, idx)
		{ }
		public CfgCreatorPort6S1000TSfpV050(int s, int idx, string[] pnames, int[] spc, int version)
		: base(s, idx, pnames, spc, version)
		{ }

		protected override PortControlBaseConfig NewControl()
		{ return new PortControl1000TSfpConfigV3For6S(); }

		protected override void SetConfigRW(BaseConfig c)
		{
			int s = 0;

			switch (this.Slot)
			{
				case (0):
					switch (this.Port)
					{
						case (8):
							s = 8;
							break;
						case (9):
							s = 9;
							break;
					}
					break;

				case (1):
					switch (this.Port)
					{
						case (8):
							s = 18;
							break;
						case (9):
							s = 19;
							break;
					}
					break;
			}


			if (c.GetType().Equals(typeof(PortControl1000TSfpConfigV3For6S)))
			{
				var cc = (PortControl1000TSfpConfigV3For6S)c;
				// These bindings are registered in a different order from the base control branch,
				// but each field keeps the same number.
				SetCfgRW(() => cc.PowerDown, new PgmPort6S(Slot, Port, 52));
				SetCfgRW(() => cc.AutoMdi, new PgmPort6S(Slot, Port, 49));
				SetCfgRW(() => cc.ForcedMdi, new PgmPort6S(Slot, Port, 50));
				SetCfgRW(() => cc.AutoNeg, new PgmPort6S(Slot, Port, 51));
				SetCfgRW(() => cc.Advertise1000Fdx, new PgmPort6S(Slot, Port, 54));
				SetCfgRW(() => cc.Advertise1000Hdx, new PgmPort6S(Slot, Port, 55));
				SetCfgRW(() => cc.Advertise100Fdx, new PgmPort6S(Slot, Port, 56));
				SetCfgRW(() => cc.Advertise100Hdx, new PgmPort6S(Slot, Port, 57));
				SetCfgRW(() => cc.Advertise10Fdx, new PgmPort6S(Slot, Port, 58));
				SetCfgRW(() => cc.Advertise10Hdx, new PgmPort6S(Slot, Port, 59));
				SetCfgRW(() => cc.ForcedSpeed, new PgmPort6S(Slot, Port, 53));
				SetCfgRW(() => cc.SfpCompatibility, new PgmPort6S(Slot, Port, 12));
				// SfpModuleTXEnable is the only control field addressed by s rather than by Slot
				// and Port, through PgmPortSfpConfigSNMP field 200. A port outside the table
				// therefore uses s = 0 for it.
				SetCfgRW(() => cc.SfpModuleTXEnable, new PgmPortSfpConfigSNMP(s, 200));
				return;
			}

			
			base.SetConfigRW(c);
		}
	}
}
