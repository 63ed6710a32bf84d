/*
 * Configuration for an IP router; its constructor only sets the product type to Router after the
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
    public class Cfg_DeviceRouter : Cfg_DeviceIp
    {
        public Cfg_DeviceRouter() : base()
        {
            this.ProductType = ProductType.Router;
        }
    }
}
