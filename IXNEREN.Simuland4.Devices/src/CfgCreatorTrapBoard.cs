/*
 * Adds a temperature trap config and a voltage trap config to the base list and binds each of
 * their properties to a PgmTrap accessor keyed by a TempTrap or VoltTrap item, always with 0 as
 * the second argument. Types other than these two, matched on exact runtime type, are passed to
 * the base SetConfigRW.
 */
using System.Collections.Generic;


namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorTrapBoard : CfgCreator
	{
		public CfgCreatorTrapBoard()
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
				SetCfgRW(() => cc.Enabled, new PgmTrap((int)TempTrap.Enabled, 0));
				SetCfgRW(() => cc.Limit, new PgmTrap((int)TempTrap.Limit, 0));

				return;
			}
			else if (c.GetType().Equals(typeof(VoltageTrapConfig)))
			{
				VoltageTrapConfig cc = (VoltageTrapConfig)c;
				// Primary and backup each get an under flag, an under limit, an over flag and an
				// over limit, eight bindings in all.
				SetCfgRW(() => cc.PrimaryUnder, new PgmTrap((int)VoltTrap.PrimaryUnder, 0));
				SetCfgRW(() => cc.PrimaryUnderLimit, new PgmTrap((int)VoltTrap.PrimaryUnderLimit, 0));
				SetCfgRW(() => cc.PrimaryOver, new PgmTrap((int)VoltTrap.PrimaryOver, 0));
				SetCfgRW(() => cc.PrimaryOverLimit, new PgmTrap((int)VoltTrap.PrimaryOverLimit, 0));
				SetCfgRW(() => cc.BackupUnder, new PgmTrap((int)VoltTrap.BackupUnder, 0));
				SetCfgRW(() => cc.BackupUnderLimit, new PgmTrap((int)VoltTrap.BackupUnderLimit, 0));
				SetCfgRW(() => cc.BackupOver, new PgmTrap((int)VoltTrap.BackupOver, 0));
				SetCfgRW(() => cc.BackupOverLimit, new PgmTrap((int)VoltTrap.BackupOverLimit, 0));

				return;
			}
			
			base.SetConfigRW(c);
		}
	}
}
