/*
 * Models a five-port device whose configuration list is filled in InitConfig. Base entries come
 * first, then one port creator per index, then sixteen VLAN creators. After each group is added,
 * the matching PortVlan8995Config or Vlan8995Config entries get a template with one item per port,
 * named from PortNames. The whole list is then wrapped in a PortsList or VlanList, exposed through
 * Ports and Vlan. Subclasses reshape the device by overriding TotalPorts, NewPortCfgCreator,
 * PortNames and PortRemap. PortNames needs at least TotalPorts entries, because both loops index
 * it by port.
 */
using System;
using System.Linq;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
	public class Device200M14 : DeviceIxneren, IPortsList
	{
		public Device200M14() { }
		public Device200M14(int v, String con) : base(v, con) { }
		public Device200M14(int v, Connection con) : base(v, con) { }

		protected override void InitConfig()
		{
			base.InitConfig();
			// AddVlan runs after AddPorts, and each scans Configs as it stands. Ports and Vlan
			// stay null until these calls have run.
			AddPorts();
			AddVlan();
		}

		public virtual int TotalPorts { get { return 5; } }

		protected virtual CfgCreatorPort NewPortCfgCreator(int idx)
		{
			var creator = (CfgCreatorPort)null;
			switch (idx)
			{
				case 0:
				case 1:
				case 2:
				case 3:
					// Indexes 0 to 3 get 100Tx creators and index 4 a 100Fx creator. Any other
					// index returns null, which AddPorts skips.
					creator = new CfgCreatorPort100Tx8995(idx, PortRemap);
					break;
				case 4:
					creator = new CfgCreatorPort100Fx8995(idx, PortRemap);
					break;
			}
			return creator;
		}
		protected virtual string[] PortNames { get { return new string[] { "P1", "P2", "P3", "P4", "P5", }; } }
		protected virtual int[] PortRemap { get { return new int[] { 0, 1, 2, 3, 4, }; } }
		protected virtual MultiBools GetPortMultiBools()
		{
			var multiBools = new MultiBools(new bool[TotalPorts]);
			for (var k = 0; k < multiBools.Count; k++)
				multiBools[k].Name = String.Format("{0}", PortNames[k]);
			return multiBools;
		}
		protected void AddPorts()
		{
			for (var k = 0; k < TotalPorts; k++)
			{
				var portConfig = NewPortCfgCreator(k);
				if (portConfig == null) continue;
				portConfig.PortName = PortNames[k];
				portConfig.PortNames = PortNames;
				AddFromCreator(portConfig);
			}
			// The scan covers every entry in Configs, including those from base.InitConfig, so any
			// PortVlan8995Config found gets a fresh membership template.
			foreach (var portCfg in Configs)
			{
				if (portCfg is PortVlan8995Config)
				{
					var portCfg8995 = (portCfg as PortVlan8995Config);
					portCfg8995.SetTemplate(() => portCfg8995.Membership, GetPortMultiBools());
				}
			}
			_ports = new PortsList(TotalPorts, Configs, PortNames);
		}

		protected int TotalVlan { get { return 16; } }

		protected virtual MultiEnums GetVlanMultiEnums()
		{
			var multiEnums = new MultiEnums(new Enum[TotalPorts]);
			for (var k = 0; k < multiEnums.Count; k++)
				multiEnums[k].Name = String.Format("{0}", PortNames[k]);
			return multiEnums;
		}

		protected void AddVlan()
		{
			for (var k = 0; k < TotalVlan; k++)
			{
				var vlanConfig = new CfgCreatorVlan8995(k, PortRemap);
				AddFromCreator(vlanConfig);
			}
			foreach (var vlan in Configs.OfType<Vlan8995Config>())
				vlan.SetTemplate(() => vlan.Memberships, GetVlanMultiEnums());
			_vlan = new VlanList(Configs);
		}

		public PortBaseStatus	GetPortStatus(int idx)
		{
			// Single throws if no PortBaseStatus has this PortIndex, or if more than one does.
			return Configs.Where(c => (c is PortBaseStatus) && ((IPortConfig)c).PortIndex == idx).Single() as PortBaseStatus;
		}
		
		PortsList	_ports;
		public PortsList Ports { get { return _ports; } }
		VlanList _vlan;
		public VlanList Vlan { get { return _vlan; } }
	}
}
