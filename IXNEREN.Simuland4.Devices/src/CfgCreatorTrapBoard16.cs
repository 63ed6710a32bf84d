/*
 * Offers the same temperature and voltage trap configs as CfgCreatorTrapBoard but binds them
 * through PgmTrap16 instead of PgmTrap, each with 0 as the second argument. GetConfigs appends the
 * two objects to the base list, and SetConfigRW dispatches on exact runtime type and hands any
 * other type to the base.
 */
using System.Collections.Generic;


namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorTrapBoard16 : CfgCreator
	{
		public CfgCreatorTrapBoard16()
		{

		}
		public override List<BaseConfig> GetConfigs()
		{
			List<BaseConfig> lC = base.GetConfigs();

			lC.Add(new TemperatureTrapConfig());
			lC.Add(new VoltageTrapConfig());

			return lC;
		}
		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(TemperatureTrapConfig)))
			{
				TemperatureTrapConfig cc = (TemperatureTrapConfig)c;
				SetCfgRW(() => cc.Enabled, new PgmTrap16((int)TempTrap.Enabled, 0));
				SetCfgRW(() => cc.Limit, new PgmTrap16((int)TempTrap.Limit, 0));

				return;
			}
			else if (c.GetType().Equals(typeof(VoltageTrapConfig)))
			{
				VoltageTrapConfig cc = (VoltageTrapConfig)c;
				// Eight voltage bindings, four per supply, each pairing a property with the
				// VoltTrap item of the same name.
				SetCfgRW(() => cc.PrimaryUnder, new PgmTrap16((int)VoltTrap.PrimaryUnder, 0));
				SetCfgRW(() => cc.PrimaryUnderLimit, new PgmTrap16((int)VoltTrap.PrimaryUnderLimit, 0));
				SetCfgRW(() => cc.PrimaryOver, new PgmTrap16((int)VoltTrap.PrimaryOver, 0));
				SetCfgRW(() => cc.PrimaryOverLimit, new PgmTrap16((int)VoltTrap.PrimaryOverLimit, 0));
				SetCfgRW(() => cc.BackupUnder, new PgmTrap16((int)VoltTrap.BackupUnder, 0));
				SetCfgRW(() => cc.BackupUnderLimit, new PgmTrap16((int)VoltTrap.BackupUnderLimit, 0));
				SetCfgRW(() => cc.BackupOver, new PgmTrap16((int)VoltTrap.BackupOver, 0));
				SetCfgRW(() => cc.BackupOverLimit, new PgmTrap16((int)VoltTrap.BackupOverLimit, 0));

				return;
			}

			base.SetConfigRW(c);
		}
	}
}
