/*
 * Device configuration holding one IP address string, which defaults to the loopback address
 * 127.0.0.1.
 */
using ShareIxneren.Devices;
using ShareIxneren.Interfaces;
using System.Xml.Serialization;

namespace IXNEREN.Projects
{
	public class Cfg_DeviceSensorIp : Cfg_Device
	{
		public Cfg_DeviceSensorIp() : base()
		{
			this.Ip = "127.0.0.1";
		}

		public string Ip { get; set; }
	}
}
