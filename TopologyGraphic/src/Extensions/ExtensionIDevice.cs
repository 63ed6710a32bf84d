/*
 * Extension methods that read and write per-device port data kept in the shared
 * Model.Instance.PortsOfDevices map, and that classify devices by how many rings they belong to.
 * Ring counts come from the protocols available on a device's ports. All SetProtocol overloads end
 * in the form that takes a list of port names, which creates missing map entries before it assigns
 * the protocol.
 */
using IXNEREN.Share;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using TopologyGraphic.ExtSyncfusion;
using ShareIxneren.Interfaces;
using IXNEREN.Translates;
using TopologyGraphic.Global;
using ShareIxneren.Devices;

namespace TopologyGraphic.Extensions
{
    static class ExtensionIDevice
    {
        internal static Dictionary<string, TopologyGraphic.Global.PortInfo> Ports(this IDevice device)
        {
            // This indexes directly, unlike Port, so a device with no entry in the map throws
            // KeyNotFoundException.
            return Model.Instance.PortsOfDevices[device];
        }

        internal static Global.PortInfo Port(this IDevice device, string port)
        {
            if (Model.Instance.PortsOfDevices.ContainsKey(device))
            {
                // Only the device is checked, so an unknown port name on a known device still
                // throws.
                return Model.Instance.PortsOfDevices[device][port];
            }
            else
            {
                return null;
            }
        }

        internal static IEnumerable<Type> GetAvailableProtocols<Type>(this IDeviceIxneren device)
        {
            // The type parameter named Type shadows System.Type here. Each port's protocol list is
            // filtered to that type, and the lists are flattened into one sequence.
            return device.ProtocolsAvailableOnPorts.SelectMany(x => x.Value.OfType<Type>());
        }

        private static int NumOfRings(IDeviceIxneren device)
        {
            // The count is the number of distinct ring indexes, not ports. For example, two ports
            // with ring index 3 and one with index 5 give 2, so the device counts as multiring.
            return device.GetAvailableProtocols<IxnerenRing>().GroupBy(x => x.RingIndex).Count();
        }

        internal static bool IsRingDevice(this IDeviceIxneren device)
        {
            return NumOfRings(device) > 0;
        }

        internal static bool IsSingleringDevice(this IDeviceIxneren device)
        {
            return NumOfRings(device) == 1;
        }
        internal static bool IsMultiringDevice(this IDeviceIxneren device)
        {
            return NumOfRings(device) > 1;
        }

        internal static void SetProtocol(this IDevice device, TopologyProtocol protocol, IEnumerable<string> portsName)
        {
            foreach (string portName in portsName)
            {
                // The device dictionary is created first and the port entry second, so the
                // Protocol assignment never hits a missing key. An empty portsName creates
                // nothing.
                if (!Model.Instance.PortsOfDevices.ContainsKey(device))
                {
                    Model.Instance.PortsOfDevices[device] = new Dictionary<string, Global.PortInfo>();
                }
                if (!Model.Instance.PortsOfDevices[device].ContainsKey(portName))
                {
                    Model.Instance.PortsOfDevices[device][portName] = new Global.PortInfo();
                }

                Model.Instance.PortsOfDevices[device][portName].Protocol = protocol;
            }
        }

        internal static void SetProtocol(this IDevice device, TopologyProtocol protocol)
        {
            SetProtocol(device, protocol, device.PortNames);
        }

        internal static void SetProtocol(this IDevice device, TopologyProtocol protocol, string portName)
        {
            SetProtocol(device, protocol, new string[] { portName });
        }
    }
}
