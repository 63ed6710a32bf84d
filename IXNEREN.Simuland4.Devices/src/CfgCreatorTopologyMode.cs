/*
 * Adds one topology-mode config object, the ring or no-ring variant chosen by the constructor
 * flag, and binds its Mode property to a PgmTopologyModeSNMP accessor.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorTopologyMode : CfgCreator
	{
		protected bool supportsRing;

		/// <summary>
		/// Defaults to true, so a creator built without arguments offers the ring-capable mode
		/// config.
		/// </summary>
		public CfgCreatorTopologyMode(bool supportsRing = true)
		{
			this.supportsRing = supportsRing;
		}

		public override List<BaseConfig> GetConfigs()
		{
			List<BaseConfig> lC = base.GetConfigs();

			if (supportsRing)
				lC.Add(new TopologyModeConfig());
			else
				lC.Add(new TopologyModeWithoutRingConfig());

			return lC;
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(TopologyModeConfig)))
			{
				TopologyModeConfig cc = (TopologyModeConfig)c;
				// PgmTopologyModeSNMP does not use the id: it always reads and writes OID 1.9.1.0.
				SetCfgRW(() => cc.Mode, new PgmTopologyModeSNMP(1));

				return;
			}
			else if (c.GetType().Equals(typeof(TopologyModeWithoutRingConfig)))
			{
				TopologyModeWithoutRingConfig cc = (TopologyModeWithoutRingConfig)c;
				// Both variants get an identical accessor; only the config type differs.
				SetCfgRW(() => cc.Mode, new PgmTopologyModeSNMP(1));

				return;
			}

			base.SetConfigRW(c);
		}
	}
}
