/*
 * Configuration for a network switch; its constructor only sets the product type to Switch after
 * the base constructor runs.
 */
using IXNEREN.Devices.Resources;
using IXNEREN.Share;
using ShareIxneren;
using ShareIxneren.Devices;
using ShareIxneren.Interfaces;
using System.Xml.Serialization;

namespace IXNEREN.Projects
{
	public class Cfg_DeviceSwitch : Cfg_DeviceIp
	{
		public Cfg_DeviceSwitch() : base()
		{
			this.ProductType = ProductType.Switch;
		}
	}
}
