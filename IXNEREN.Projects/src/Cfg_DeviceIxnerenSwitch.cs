/*
 * Builds the port, RSTP and ring status entries of a new switch configuration from a virtual
 * device looked up by product and version. InitNewPorts reads optional port lists by reflection,
 * picks a PoE, non-PoE or PoE-without-Ethernet entry type for each port, and appends it to the
 * first IpStatus. Boards that expose fake port names are handed over port by port to
 * RecalculatePortIndexesOnDevice2G217E. RSTP status is removed when the device carries no RSTP
 * basic config. Ring entries and the watchdog flag come from the same virtual device.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

using IXNEREN.Devices;
using IXNEREN.Simuland4.Devices;

using System.Reflection;
using ShareIxneren;

using IXNEREN.Simuland4.SnmpSharpNet;

namespace IXNEREN.Projects
{
    public class Cfg_DeviceIxnerenSwitch : Cfg_DeviceIxneren
    {

        #region "Init configuration"
        public Cfg_DeviceIxnerenSwitch() : base()
        {
            this.ProductType = ShareIxneren.Devices.ProductType.Switch;
        }

        public Cfg_DeviceIxnerenSwitch(Cfg_DeviceIxnerenSwitch srcCopy)
        { }

        protected override void InitNewPorts()
        {
                string[] portNames = null;
                string[] fakePortNames = null;
                string[] PoEportNames = null;
                int totalPoEPorts = 0;
                DeviceIxneren dev = null;
                // Every reflected property is optional, and a missing one leaves its variable at
                // null or zero. An exception from the lookup or a cast ends the method with no
                // ports added.
                try
                {
                    dev = DeviceIxneren.GetVirtualDevice(IxnerenProduct, IxnerenVersion);

                    PropertyInfo mi = dev.GetType().GetProperty("PortNamesPublic");
                    if (mi != null)
                    {
                        portNames = (string[])mi.GetValue(dev, null);
                    }

                    // TotalPoEPorts takes priority, and PoEPortsNames is read only when the device
                    // has no TotalPoEPorts property.
                    PropertyInfo nonPaginatedPoE = dev.GetType().GetProperty("TotalPoEPorts");
                    if (nonPaginatedPoE != null)
                    {
                        totalPoEPorts = (int)nonPaginatedPoE.GetValue(dev, null);
                    }
                    else
                    {
                        PropertyInfo nonPaginatedWithoutPoEEthernet = dev.GetType().GetProperty("PoEPortsNames");
                        if (nonPaginatedWithoutPoEEthernet != null)
                        {
                            PoEportNames = (string[])nonPaginatedWithoutPoEEthernet.GetValue(dev, null);
                        }
                    }

                    PropertyInfo fakePorts = dev.GetType().GetProperty("FakePortNames");
                    if (fakePorts != null)
                    {
                        fakePortNames = (string[])fakePorts.GetValue(dev, null);
                    }
                }
                catch (Exception)
                {
                    return;
                }

                if (portNames != null)
                {
                    // RSTP counts as present when the device has at least one
                    // TopologyRstpBasicConfig.
                    bool en_rstp = dev.Configs.OfType<TopologyRstpBasicConfig>().Count() != 0;
                    for (int i = 0; i < portNames.Count(); i++)
                    {
                        if (fakePortNames != null)  //Converged boards 2G217E and 2G636E
                        {
                            // The true/false result is not checked, so a port whose entry fails to
                            // build is simply missing from the list.
                            RecalculatePortIndexesOnDevice2G217E(i, portNames, fakePortNames, totalPoEPorts);
                        }
                        else
                        {
                            PortStatusItem port = null;
                            // An explicit PoE name list decides by name; otherwise the first
                            // totalPoEPorts indexes are PoE. For example, 8 names with
                            // totalPoEPorts 4 give PoE entries for indexes 0 to 3 and non-PoE
                            // entries for 4 to 7. With neither property present, totalPoEPorts
                            // stays 0 and every port is non-PoE.
                            if (PoEportNames != null)
                            {
                                if (PoEportNames.Contains(portNames[i]))
                                {
                                    port = new PortPoeStatusItemSwitch(i, portNames[i]);
                                }
                                else
                                {
                                    port = new PortNonPoeStatusItemSwitch(i, portNames[i]);
                                }
                            }
                            else
                            {
                                if (i < totalPoEPorts)
                                {
                                    port = new PortPoeStatusItemSwitch(i, portNames[i]);
                                }
                                else
                                {
                                    port = new PortNonPoeStatusItemSwitch(i, portNames[i]);
                                }
                            }

                            if (en_rstp == false)
                            {
                                (port as PortNonPoeStatusItemSwitch).RSTP = null;
                            }

                            NewConfig.Status.OfType<IpStatus>().First().Ports.Add(port);
                        }
                    }
                    // This runs after the loop on both paths, so fake-port boards also lose the
                    // IpStatus RSTP entry when no RSTP config exists.
                    if (en_rstp == false)
                    {
                        NewConfig.Status.OfType<IpStatus>().First().Rstp = null;
                    }
                }
        }


        /// <summary>
        /// Adds the status entry for one port index of a board with fake port names, and returns
        /// false if building or adding it throws. Indexes below totalPoEPorts are PoE, remaining
        /// names listed in fakePortNames become PoE-without-Ethernet entries, and the rest are
        /// non-PoE.
        /// </summary>
        public bool RecalculatePortIndexesOnDevice2G217E(int i, string[] portNames, string[] fakePortNames, int totalPoEPorts)
        {
            try
            {
                    PortStatusItem port = null;
                    if (i < totalPoEPorts)
                    {
                        port = new PortPoeStatusItemSwitch(i, portNames[i]);
                    }
                    else
                    {
                        if (fakePortNames != null && fakePortNames.Contains(portNames[i]))
                        {
                            port = new PortPoeWithoutEthernetStatusItemSwitch(i, portNames[i]);
                        }
                        else
                        {
                            port = new PortNonPoeStatusItemSwitch(i, portNames[i]);
                            //These fix OID

                            var tempRole = (port as PortNonPoeStatusItemSwitch).RSTP.Role.Oid;
                            // Rebuilds the RSTP role OID with its last component lowered by one,
                            // so an OID ending in .7 now ends in .6. The state OID below gets the
                            // same shift.
                            var newTempRole = new Oid(tempRole.Take(tempRole.Length - 1).ToArray());
                            newTempRole.Add(tempRole.Last() - 1);
                            (port as PortNonPoeStatusItemSwitch).RSTP.Role.Oid = newTempRole;

                            var tempState = (port as PortNonPoeStatusItemSwitch).RSTP.State.Oid;
                            var newTempState = new Oid(tempState.Take(tempState.Length - 1).ToArray());
                            newTempState.Add(tempState.Last() - 1);
                            (port as PortNonPoeStatusItemSwitch).RSTP.State.Oid = newTempState;
                        }
                    }

                    NewConfig.Status.OfType<IpStatus>().First().Ports.Add(port);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        protected override void InitNewRing()
        {
            try
            {
                var dev = DeviceIxneren.GetVirtualDevice(this.IxnerenProduct, this.IxnerenVersion);
                // Devices that do not implement IRingList get no ring entries. Otherwise one
                // RingStatusItem per ring is added, indexed from 0, and any failure stops the loop
                // silently.
                if (dev is IRingList)
                {
                    var list = (IRingList)dev;
                    for (int i = 0; i < list.Rings.Count; i++)
                    {
                        var ring = new RingStatusItem(i);
                        NewConfig.Status.OfType<IpStatus>().First().Rings.Add(ring);
                    }
                }
            }
            catch { }
        }

        #endregion

        
        #region "Properties"
        /// <summary>
        /// The virtual device is looked up again on every read. Only the two device types checked
        /// below report their own flag, and every other type or a failed lookup yields false.
        /// </summary>
        public bool IsMacbWatchdogSupported
        {
            get
            {
                try
                {
                    var dev = DeviceIxneren.GetVirtualDevice(this.IxnerenProduct, this.IxnerenVersion);
                    if (dev is DeviceIxnerenSwitch)
                    {
                        return ((DeviceIxnerenSwitch)dev).IsMacbWatchdogSupported;
                    }
                    if (dev is Device2G6S116E)
                    {
                        return ((Device2G6S116E)dev).IsMacbWatchdogSupported;
                    }
                }
                catch
                {
                    return false;
                }
                return false;
            }
        }
        #endregion
    }
}
