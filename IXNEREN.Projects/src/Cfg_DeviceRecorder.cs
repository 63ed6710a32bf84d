/*
 * Configuration for an IP recorder; its constructor only sets the product type to Recorder after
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
    public class Cfg_DeviceRecorder : Cfg_DeviceIp
    {
        public Cfg_DeviceRecorder() : base()
        {
            this.ProductType = ProductType.Recorder;
        }
    }
}
