/*
 * Reports SNMP reachability via SnmpTest.Send, turning any exception into false.
 */
using System.Net.NetworkInformation;

namespace IXNEREN.Projects
{
	public static class SnmpPing
	{
		public static bool SnmpHost(Cfg_DeviceIxneren device)
		{
			SnmpTest st = new SnmpTest();
			try
			{
				return st.Send(device);
			}
			catch
			{
				return false;
			}
		}
	}
}
