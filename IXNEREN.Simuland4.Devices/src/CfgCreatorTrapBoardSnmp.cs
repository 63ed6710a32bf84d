/*
 * Builds the USB, temperature and voltage trap configs for a board addressed by SNMP path strings,
 * choosing the temperature and voltage variants from two constructor flags. Unlike its
 * CfgCreatorTrapBoardV50 base, GetConfigs starts from an empty list instead of calling
 * base.GetConfigs, so the base class's own three entries are not added. SetConfigRW binds each
 * enable flag to a PgmTrapSnmpEnable and each limit to a PgmTrapSnmpLimit with a fixed path, and
 * covers all five config types GetConfigs can return. Anything else goes to the V50 base.
 */
#pragma warning disable 1591
using System.Collections.Generic;


namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorTrapBoardSNMP : CfgCreatorTrapBoardV50
	{
		/// <summary>
		/// Set once in the constructor; when true, GetConfigs adds TemperatureTrapConfigMainChip in
		/// place of TemperatureTrapConfigV49.
		/// </summary>
		bool _HasChipTemperature;
		/// <summary>
		/// When true, GetConfigs adds VoltageTrapConfig3CH in place of VoltageTrapConfigV49.
		/// </summary>
		bool _Has3Voltages;

		public CfgCreatorTrapBoardSNMP(bool hasChipTemperature, bool has3Voltages)
		{
			_HasChipTemperature = hasChipTemperature;
			_Has3Voltages = has3Voltages;
		}

		public override List<BaseConfig> GetConfigs()
		{
			// For example, flags (true, false) yield UsbStatusTrapConfig,
			// TemperatureTrapConfigMainChip and VoltageTrapConfigV49, which is always three
			// objects with USB first.
			List<BaseConfig> lC = new List<BaseConfig>();

			lC.Add(new UsbStatusTrapConfig());
			if (_HasChipTemperature) lC.Add(new TemperatureTrapConfigMainChip());
			else lC.Add(new TemperatureTrapConfigV49());
			if (_Has3Voltages) lC.Add(new VoltageTrapConfig3CH());
			else lC.Add(new VoltageTrapConfigV49());

			return lC;
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(TemperatureTrapConfigV49)))
			{
				TemperatureTrapConfigV49 cc = (TemperatureTrapConfigV49)c;
				SetCfgRW(() => cc.OverLimitEnabled, new PgmTrapSnmpEnable("2.1.20"));
				SetCfgRW(() => cc.UnderLimitEnabled, new PgmTrapSnmpEnable("2.1.21"));
				SetCfgRW(() => cc.Limit, new PgmTrapSnmpLimit("2.1.2"));

				return;
			}
			else if (c.GetType().Equals(typeof(TemperatureTrapConfigMainChip)))
			{
				TemperatureTrapConfigMainChip cc = (TemperatureTrapConfigMainChip)c;
				// The first three bindings reuse the paths of the V49 temperature case; the
				// main-chip limit and its two enables add "2.1.4", "2.1.30" and "2.1.31".
				SetCfgRW(() => cc.OverLimitEnabled, new PgmTrapSnmpEnable("2.1.20"));
				SetCfgRW(() => cc.UnderLimitEnabled, new PgmTrapSnmpEnable("2.1.21"));
				SetCfgRW(() => cc.Limit, new PgmTrapSnmpLimit("2.1.2"));
				SetCfgRW(() => cc.MainChipOverLimitEnabled, new PgmTrapSnmpEnable("2.1.30"));
				SetCfgRW(() => cc.MainChipUnderLimitEnabled, new PgmTrapSnmpEnable("2.1.31"));
				SetCfgRW(() => cc.MainChipLimit, new PgmTrapSnmpLimit("2.1.4"));

				return;
			}
			else if (c.GetType().Equals(typeof(VoltageTrapConfigV49)))
			{
				VoltageTrapConfigV49 cc = (VoltageTrapConfigV49)c;
				// In the voltage cases each limit path is paired with enables formed by appending
				// 0 and 1 to it, for example limit "2.2.5" with "2.2.50" and "2.2.51".
				SetCfgRW(() => cc.UnderPrimaryOverLimit, new PgmTrapSnmpEnable("2.2.20"));
				SetCfgRW(() => cc.UnderPrimaryUnderLimit, new PgmTrapSnmpEnable("2.2.21"));
				SetCfgRW(() => cc.PrimaryUnderLimit, new PgmTrapSnmpLimit("2.2.2"));

				SetCfgRW(() => cc.OverPrimaryOverLimit, new PgmTrapSnmpEnable("2.2.30"));
				SetCfgRW(() => cc.OverPrimaryUnderLimit, new PgmTrapSnmpEnable("2.2.31"));
				SetCfgRW(() => cc.PrimaryOverLimit, new PgmTrapSnmpLimit("2.2.3"));

				SetCfgRW(() => cc.UnderBackupOverLimit, new PgmTrapSnmpEnable("2.2.50"));
				SetCfgRW(() => cc.UnderBackupUnderLimit, new PgmTrapSnmpEnable("2.2.51"));
				SetCfgRW(() => cc.BackupUnderLimit, new PgmTrapSnmpLimit("2.2.5"));

				SetCfgRW(() => cc.OverBackupOverLimit, new PgmTrapSnmpEnable("2.2.60"));
				SetCfgRW(() => cc.OverBackupUnderLimit, new PgmTrapSnmpEnable("2.2.61"));
				SetCfgRW(() => cc.BackupOverLimit, new PgmTrapSnmpLimit("2.2.6"));

				return;
			}
			else if (c.GetType().Equals(typeof(VoltageTrapConfig3CH)))
			{
				VoltageTrapConfig3CH cc = (VoltageTrapConfig3CH)c;
				// The first twelve bindings repeat the V49 voltage paths; the tertiary limits add
				// "2.2.8" and "2.2.9" with their enables.
				SetCfgRW(() => cc.UnderPrimaryOverLimit, new PgmTrapSnmpEnable("2.2.20"));
				SetCfgRW(() => cc.UnderPrimaryUnderLimit, new PgmTrapSnmpEnable("2.2.21"));
				SetCfgRW(() => cc.PrimaryUnderLimit, new PgmTrapSnmpLimit("2.2.2"));

				SetCfgRW(() => cc.OverPrimaryOverLimit, new PgmTrapSnmpEnable("2.2.30"));
				SetCfgRW(() => cc.OverPrimaryUnderLimit, new PgmTrapSnmpEnable("2.2.31"));
				SetCfgRW(() => cc.PrimaryOverLimit, new PgmTrapSnmpLimit("2.2.3"));

				SetCfgRW(() => cc.UnderBackupOverLimit, new PgmTrapSnmpEnable("2.2.50"));
				SetCfgRW(() => cc.UnderBackupUnderLimit, new PgmTrapSnmpEnable("2.2.51"));
				SetCfgRW(() => cc.BackupUnderLimit, new PgmTrapSnmpLimit("2.2.5"));

				SetCfgRW(() => cc.OverBackupOverLimit, new PgmTrapSnmpEnable("2.2.60"));
				SetCfgRW(() => cc.OverBackupUnderLimit, new PgmTrapSnmpEnable("2.2.61"));
				SetCfgRW(() => cc.BackupOverLimit, new PgmTrapSnmpLimit("2.2.6"));

				SetCfgRW(() => cc.UnderTertiaryOverLimit, new PgmTrapSnmpEnable("2.2.80"));
				SetCfgRW(() => cc.UnderTertiaryUnderLimit, new PgmTrapSnmpEnable("2.2.81"));
				SetCfgRW(() => cc.TertiaryUnderLimit, new PgmTrapSnmpLimit("2.2.8"));

				SetCfgRW(() => cc.OverTertiaryOverLimit, new PgmTrapSnmpEnable("2.2.90"));
				SetCfgRW(() => cc.OverTertiaryUnderLimit, new PgmTrapSnmpEnable("2.2.91"));
				SetCfgRW(() => cc.TertiaryOverLimit, new PgmTrapSnmpLimit("2.2.9"));

				return;
			}
			else if (c.GetType().Equals(typeof(UsbStatusTrapConfig)))
			{
				UsbStatusTrapConfig cc = (UsbStatusTrapConfig)c;
				SetCfgRW(() => cc.Enabled, new PgmTrapSnmpEnable("2.3.1"));

				return;
			}

			base.SetConfigRW(c);
		}
	}
}
