/*
 * Five-port model that reuses the Device200M14 port and VLAN setup, including names P1 to P5 and
 * the identity remap. It changes only the template per port index, with no version checks.
 */
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
	public class Device200M23 : Device200M14
	{
		public Device200M23() { }
		public Device200M23(int v, string con) : base(v, con) { }
		public Device200M23(int v, Connection con) : base(v, con) { }

		/// <summary>
		/// Ports 0 to 2 are copper and ports 3 and 4 are fibre.
		/// </summary>
		protected override CfgCreatorPort NewPortCfgCreator(int idx)
		{
			var creator = (CfgCreatorPort)null;
			switch (idx)
			{
				case 0:
				case 1:
				case 2:
					creator = new CfgCreatorPort100Tx8995(idx, PortRemap);
					break;
				// Since the base has five ports, these are the last two indexes.
				case 3:
				case 4:
					creator = new CfgCreatorPort100Fx8995(idx, PortRemap);
					break;
			}
			return creator;
		}
	}
}
