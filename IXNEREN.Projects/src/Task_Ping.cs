/*
 * Keeps a device's IsAlive current, at most once per PingIntervalSec. Ixneren devices with SNMP
 * support are checked over SNMP, others by ICMP ping. IsAlive null marks state as unknown.
 */
using IXNEREN.Share;
using System;
using System.Net;
using System.Net.NetworkInformation;

namespace IXNEREN.Projects
{
	public static class Task_Ping
	{
		static int PingIntervalSec = 5;

		public static void MyTask(Cfg_Device d)
		{
			if (d.IsPingEnabled)
			{
				Ping(d);
				return;
			}
			else if (d.IsAlive != null)
			{
				d.IsAlive = null;
				// MinValue makes the next enabled call ping at once.
				d.LastPingTime = DateTime.MinValue;
			}
		}
		public static void Ping(Cfg_Device d)
		{
			if (d is Cfg_DeviceIp == false)
			{
				d.IsAlive = null;
				return;
			}

			Cfg_DeviceIp di = d as Cfg_DeviceIp;
			if (di == null | System.Net.IPAddress.Loopback.Equals(di.IpConn)) { di.IsAlive = null; }

			DateTime tn = DateTime.UtcNow;
			// Example: last ping 3 s ago is under 5, so nothing is sent.
			if (tn.Subtract(di.LastPingTime).TotalSeconds < PingIntervalSec)
				return;

			if (di is Cfg_DeviceIxneren && di.IsSnmpSupported)
			{
				di.IsAlive = SnmpPing.SnmpHost(di as Cfg_DeviceIxneren);
				di.LastPingTime = DateTime.UtcNow;
			}
			else
			{
				di.IsAlive = NativePing.PingHost(di.IpConn.ToString());
				di.LastPingTime = DateTime.UtcNow;
			}
		}
	}
}
