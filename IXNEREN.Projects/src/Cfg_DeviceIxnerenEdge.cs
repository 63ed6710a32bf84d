/*
 * Fills a new configuration's port status list for an edge control unit. It looks up the virtual
 * device for the configured product and version, reads that device's port names by reflection, and
 * adds one edge port status entry per name to the first IpStatus.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

using IXNEREN.Devices;
using IXNEREN.Simuland4.Devices;

using System.Reflection;
using ShareIxneren;

namespace IXNEREN.Projects
{
    public class Cfg_DeviceIxnerenEdge : Cfg_DeviceIxneren
    {

        #region "Init configuration"
        public Cfg_DeviceIxnerenEdge() : base()
        {
            this.ProductType = ShareIxneren.Devices.ProductType.ControlUnits;
        }

        public Cfg_DeviceIxnerenEdge(Cfg_DeviceIxnerenEdge srcCopy)
        { }

        protected override void InitNewPorts()
        {
                string[] portNames;
                // Any failure here leaves the port list untouched, including a device without a
                // PortNamesPublic property, since GetProperty then returns null.
                try
                {
                    DeviceIxneren dev = DeviceIxneren.GetVirtualDevice(IxnerenProduct, IxnerenVersion);
                    PropertyInfo mi = dev.GetType().GetProperty("PortNamesPublic");
                    portNames = (string[])mi.GetValue(dev, null);
                }
                catch (Exception)
                {
                    return;
                }

                for (int i = 0; i < portNames.Count(); i++)
                {
                    PortStatusItemEdge port = new PortStatusItemEdge(i, portNames[i]);
                    NewConfig.Status.OfType<IpStatus>().First().Ports.Add(port);
                }
        }
        #endregion
    }
}
