/*
 * Configuration for an IP server; its constructor only sets the product type to Server after the
 * base constructor runs.
 */
using IXNEREN.Devices.Resources;
using IXNEREN.Share;
using ShareIxneren;
using ShareIxneren.Devices;
using ShareIxneren.Interfaces;
using System.Xml.Serialization;

namespace IXNEREN.Projects
{
    public class Cfg_DeviceServer : Cfg_DeviceIp
    {
        public Cfg_DeviceServer() : base()
        {
            this.ProductType = ProductType.Server;
        }
    }
}
