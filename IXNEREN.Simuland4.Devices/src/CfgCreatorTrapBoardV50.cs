/*
 * Builds the same temperature and voltage trap configs as CfgCreatorTrapBoardV49, with the same
 * PgmTrap bindings, and adds a USB status trap config ahead of them. GetConfigs appends the three
 * objects to the base list in USB, temperature, voltage order. SetConfigRW matches exact runtime
 * types, binding each property to a PgmTrap item with 0 as the second argument, and passes any
 * other type to the base. CfgCreatorTrapBoardSNMP derives from this class and overrides both
 * methods.
 */
using System.Collections.Generic;


namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorTrapBoardV50 : CfgCreator
	{
		public CfgCreatorTrapBoardV50()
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
			// Because matching uses GetType().Equals, a subclass of TemperatureTrapConfigV49 would
			// not match here and would fall through to the base.
			if (c.GetType().Equals(typeof(TemperatureTrapConfigV49)))
			{
				TemperatureTrapConfigV49 cc = (TemperatureTrapConfigV49)c;
				SetCfgRW(() => cc.OverLimitEnabled, new PgmTrap((int)TempTrap.EnabledMoreThan, 0));
				SetCfgRW(() => cc.UnderLimitEnabled, new PgmTrap((int)TempTrap.EnabledLessThan, 0));
				SetCfgRW(() => cc.Limit, new PgmTrap((int)TempTrap.Limit, 0));

				return;
			}
			else if (c.GetType().Equals(typeof(VoltageTrapConfigV49)))
			{
				VoltageTrapConfigV49 cc = (VoltageTrapConfigV49)c;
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
			else if (c.GetType().Equals(typeof(UsbStatusTrapConfig)))
			{
				UsbStatusTrapConfig cc = (UsbStatusTrapConfig)c;
				// USB uses the UsbTrap item set rather than TempTrap or VoltTrap, still with 0 as
				// the second argument.
				SetCfgRW(() => cc.Enabled, new PgmTrap((int)UsbTrap.EnabledMoreThan, 0));

				return;
			}

			base.SetConfigRW(c);
		}
	}
}
