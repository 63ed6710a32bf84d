/*
 * Tests reachability by ICMP ping: true only on a Success reply. A PingException yields false;
 * other exceptions propagate.
 */
using IXNEREN.Share;
using System.Net.NetworkInformation;

namespace IXNEREN.Projects
{
	public static class NativePing
	{
		public static bool PingHost(string nameOrAddress)
		{
			bool pingable = false;
			Ping pinger = new Ping();
			try
			{
				pingable = pinger.Send(nameOrAddress).Status == IPStatus.Success;
			}
			catch (PingException)
			{
				// Discard PingExceptions and return false;
			}
			return pingable;
		}
	}
}
