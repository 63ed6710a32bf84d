/*
 * Adds a USB status, a temperature and a voltage trap config, in that order, to the base list and
 * binds their properties through PgmTrap16, always with 0 as the second argument. The temperature
 * config has separate over-limit and under-limit enables that share one Limit. The voltage config
 * has four limits, each with two enables. SetConfigRW matches exact runtime types, and unmatched
 * types go to the base.
 */
#pragma warning disable 1591
using System.Collections.Generic;


namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorTrapBoard16V40 : CfgCreator
	{
		public CfgCreatorTrapBoard16V40()
		{

		}

		public override List<BaseConfig> GetConfigs()
		{
			List<BaseConfig> lC = base.GetConfigs();

			lC.Add(new UsbStatusTrapConfig());
			lC.Add(new TemperatureTrapConfigV49());
			lC.Add(new VoltageTrapConfigV49());

			return lC;
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(TemperatureTrapConfigV49)))
			{
				TemperatureTrapConfigV49 cc = (TemperatureTrapConfigV49)c;
				SetCfgRW(() => cc.OverLimitEnabled, new PgmTrap16((int)TempTrap.EnabledMoreThan, 0));
				SetCfgRW(() => cc.UnderLimitEnabled, new PgmTrap16((int)TempTrap.EnabledLessThan, 0));
				SetCfgRW(() => cc.Limit, new PgmTrap16((int)TempTrap.Limit, 0));

				return;
			}
			else if (c.GetType().Equals(typeof(VoltageTrapConfigV49)))
			{
				VoltageTrapConfigV49 cc = (VoltageTrapConfigV49)c;
				// Each group of three pairs the two enable flags for one limit with that limit:
				// primary under, primary over, backup under and backup over, twelve bindings in
				// all.
				SetCfgRW(() => cc.UnderPrimaryOverLimit, new PgmTrap16((int)VoltTrap.UnderPrimaryOverLimit, 0));
				SetCfgRW(() => cc.UnderPrimaryUnderLimit, new PgmTrap16((int)VoltTrap.UnderPrimaryUnderLimit, 0));
				SetCfgRW(() => cc.PrimaryUnderLimit, new PgmTrap16((int)VoltTrap.PrimaryUnderLimit, 0));

				SetCfgRW(() => cc.OverPrimaryOverLimit, new PgmTrap16((int)VoltTrap.OverPrimaryOverLimit, 0));
				SetCfgRW(() => cc.OverPrimaryUnderLimit, new PgmTrap16((int)VoltTrap.OverPrimaryUnderLimit, 0));
				SetCfgRW(() => cc.PrimaryOverLimit, new PgmTrap16((int)VoltTrap.PrimaryOverLimit, 0));

				SetCfgRW(() => cc.UnderBackupOverLimit, new PgmTrap16((int)VoltTrap.UnderBackupOverLimit, 0));
				SetCfgRW(() => cc.UnderBackupUnderLimit, new PgmTrap16((int)VoltTrap.UnderBackupUnderLimit, 0));
				SetCfgRW(() => cc.BackupUnderLimit, new PgmTrap16((int)VoltTrap.BackupUnderLimit, 0));

				SetCfgRW(() => cc.OverBackupOverLimit, new PgmTrap16((int)VoltTrap.OverBackupOverLimit, 0));
				SetCfgRW(() => cc.OverBackupUnderLimit, new PgmTrap16((int)VoltTrap.OverBackupUnderLimit, 0));
				SetCfgRW(() => cc.BackupOverLimit, new PgmTrap16((int)VoltTrap.BackupOverLimit, 0));

				return;
			}
			else if (c.GetType().Equals(typeof(UsbStatusTrapConfig)))
			{
				UsbStatusTrapConfig cc = (UsbStatusTrapConfig)c;
				// Only one property of the USB config is bound; nothing here binds a USB limit.
				SetCfgRW(() => cc.Enabled, new PgmTrap16((int)UsbTrap.EnabledMoreThan, 0));

				return;
			}

			base.SetConfigRW(c);
		}
	}
}
