/*
 * Builds the RSTP topology configuration and status objects for one port index and binds each of
 * their properties to an SNMP accessor. GetConfigs takes the list from the base class and, only
 * when Idx is 0, adds a bridge-wide basic config and status pair. It then adds a per-port config
 * and status, each given Idx and the port name. SetConfigRW matches on exact runtime type, binds
 * basic properties by item alone and port properties by item plus Idx, and passes any other type
 * to the base.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorTopology : CfgCreatorIndex
	{
		/// <summary>
		/// Copied into each per-port object that GetConfigs creates; the SNMP bindings address the
		/// port by Idx, not by this name.
		/// </summary>
		string portName;

		public CfgCreatorTopology(int idx, string portName)
			: base(idx)
		{
			this.portName = portName;
		}

		public override List<BaseConfig> GetConfigs()
		{
			List<BaseConfig> lC = base.GetConfigs();

			// Only index 0 adds the basic pair, so creators built for indices 0, 1 and 2 yield one
			// basic config and status but three port config and status pairs.
			if (Idx == 0)
			{
				lC.Add(new TopologyRstpBasicConfig());
				lC.Add(new TopologyRstpBasicStatus());
			}

			TopologyRstpPortConfig cPortConfiguration = new TopologyRstpPortConfig();
			TopologyRstpPortStatus cPortStatus = new TopologyRstpPortStatus();


			cPortConfiguration.PortIndex = Idx;
			cPortConfiguration.PortName = portName;
			lC.Add(cPortConfiguration);

			cPortStatus.PortIndex = Idx;
			cPortStatus.PortName = portName;
			lC.Add(cPortStatus);

			return lC;
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(TopologyRstpBasicConfig)))
			{
				TopologyRstpBasicConfig cc = (TopologyRstpBasicConfig)c;
				SetCfgRW(() => cc.Priority, new PgmBasicTopologySNMP((int)TopologyRstpBasic.priority));
				SetCfgRW(() => cc.HelloTime, new PgmBasicTopologySNMP((int)TopologyRstpBasic.HelloTime));
				SetCfgRW(() => cc.MaxAge, new PgmBasicTopologySNMP((int)TopologyRstpBasic.MaxAge));
				SetCfgRW(() => cc.ForwardDelay, new PgmBasicTopologySNMP((int)TopologyRstpBasic.ForwardDelay));

				return;
			}
			else if (c.GetType().Equals(typeof(TopologyRstpPortConfig)))
			{
				TopologyRstpPortConfig cc = (TopologyRstpPortConfig)c;
				SetCfgRW(() => cc.PortPriority, new PgmPortTopologySNMP((int)TopologyRstpPort.portPriority, Idx));
				SetCfgRW(() => cc.PortEnabled, new PgmPortTopologySNMP((int)TopologyRstpPort.portEnabled, Idx));
				SetCfgRW(() => cc.AdminEdge, new PgmPortTopologySNMP((int)TopologyRstpPort.adminEdge, Idx));
				SetCfgRW(() => cc.AdminCost, new PgmPortTopologySNMP((int)TopologyRstpPort.adminCost, Idx));

				return;
			}
			else if (c.GetType().Equals(typeof(TopologyRstpBasicStatus)))
			{
				TopologyRstpBasicStatus cc = (TopologyRstpBasicStatus)c;
				SetCfgRW(() => cc.DesignatedRoot, new PgmBasicTopologySNMP((int)TopologyRstpBasic.DesignatedRoot));
				// The status object's HelloTime, MaxAge and ForwardDelay are bound to the Current
				// items, while the config object's properties of the same names use the plain
				// items.
				SetCfgRW(() => cc.HelloTime, new PgmBasicTopologySNMP((int)TopologyRstpBasic.HelloTimeCurrent));
				SetCfgRW(() => cc.MaxAge, new PgmBasicTopologySNMP((int)TopologyRstpBasic.MaxAgeCurrent));
				SetCfgRW(() => cc.ForwardDelay, new PgmBasicTopologySNMP((int)TopologyRstpBasic.ForwardDelayCurrent));

				return;
			}
			else if (c.GetType().Equals(typeof(TopologyRstpPortStatus)))
			{
				TopologyRstpPortStatus cc = (TopologyRstpPortStatus)c;
				SetCfgRW(() => cc.PortState, new PgmPortTopologySNMP((int)TopologyRstpPort.portState, Idx));
				SetCfgRW(() => cc.PortRole, new PgmPortTopologySNMP((int)TopologyRstpPort.rstpRole, Idx));

				return;
			}

			base.SetConfigRW(c);
		}
	}
}
