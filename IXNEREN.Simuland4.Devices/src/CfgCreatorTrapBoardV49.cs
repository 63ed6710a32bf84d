/*
 * Adds a temperature trap config and a voltage trap config of the V49 kind to the base list and
 * binds their properties through PgmTrap, each with 0 as the second argument. It offers no USB
 * status config. SetConfigRW matches exact runtime types and passes any other type to the base.
 */
using System.Collections.Generic;


namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorTrapBoardV49 : CfgCreator
	{
		public CfgCreatorTrapBoardV49()
		{

		}
		public override List<BaseConfig> GetConfigs()
		{
			List<BaseConfig> lC = base.GetConfigs();

			lC.Add(new TemperatureTrapConfigV49());
			lC.Add(new VoltageTrapConfigV49());

			return lC;
		}
		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(TemperatureTrapConfigV49)))
			{
				TemperatureTrapConfigV49 cc = (TemperatureTrapConfigV49)c;
				// The over-limit and under-limit enables are bound to separate TempTrap items but
				// share the one Limit binding.
				SetCfgRW(() => cc.OverLimitEnabled, new PgmTrap((int)TempTrap.EnabledMoreThan, 0));
				SetCfgRW(() => cc.UnderLimitEnabled, new PgmTrap((int)TempTrap.EnabledLessThan, 0));
				SetCfgRW(() => cc.Limit, new PgmTrap((int)TempTrap.Limit, 0));

				return;
			}
			else if (c.GetType().Equals(typeof(VoltageTrapConfigV49)))
			{
				VoltageTrapConfigV49 cc = (VoltageTrapConfigV49)c;
				// Four voltage limits, primary under and over and backup under and over, each come
				// with two enable flags bound ahead of the limit itself, twelve bindings in all.
				SetCfgRW(() => cc.UnderPrimaryOverLimit, new PgmTrap((int)VoltTrap.UnderPrimaryOverLimit, 0));
				SetCfgRW(() => cc.UnderPrimaryUnderLimit, new PgmTrap((int)VoltTrap.UnderPrimaryUnderLimit, 0));
				SetCfgRW(() => cc.PrimaryUnderLimit, new PgmTrap((int)VoltTrap.PrimaryUnderLimit, 0));

				SetCfgRW(() => cc.OverPrimaryOverLimit, new PgmTrap((int)VoltTrap.OverPrimaryOverLimit, 0));
				SetCfgRW(() => cc.OverPrimaryUnderLimit, new PgmTrap((int)VoltTrap.OverPrimaryUnderLimit, 0));
				SetCfgRW(() => cc.PrimaryOverLimit, new PgmTrap((int)VoltTrap.PrimaryOverLimit, 0));

				SetCfgRW(() => cc.UnderBackupOverLimit, new PgmTrap((int)VoltTrap.UnderBackupOverLimit, 0));
				SetCfgRW(() => cc.UnderBackupUnderLimit, new PgmTrap((int)VoltTrap.UnderBackupUnderLimit, 0));
				SetCfgRW(() => cc.BackupUnderLimit, new PgmTrap((int)VoltTrap.BackupUnderLimit, 0));

				SetCfgRW(() => cc.OverBackupOverLimit, new PgmTrap((int)VoltTrap.OverBackupOverLimit, 0));
				SetCfgRW(() => cc.OverBackupUnderLimit, new PgmTrap((int)VoltTrap.OverBackupUnderLimit, 0));
				SetCfgRW(() => cc.BackupOverLimit, new PgmTrap((int)VoltTrap.BackupOverLimit, 0));

				return;
			}

			base.SetConfigRW(c);
		}
	}
}
