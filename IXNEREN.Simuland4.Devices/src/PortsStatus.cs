using System.Collections.Generic;
using System.Linq;
using IXNEREN.Devices;
using IXNEREN.Devices.Convertors;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// A set of ports. No shown port type overrides equality, so duplicates are only detected by
    /// reference.
    /// </summary>
    public class PortsStatus : HashSet<PortStatusItem>
    {
        public void AddRange(IEnumerable<PortStatusItem> ports)
        {
            foreach (PortStatusItem item in ports)
              Add(item);
        }

        /// <summary>
        /// Return row of Edge based on its PortIfName.
        /// </summary>
        /// <param name="portIfName">Value of PortIfName.</param>
        /// <returns>Searched row or null if does not exist.</returns>
        public PortStatusItem this[string portIfName]
        {
            get
            {
                // Ports with a null PortIfName are skipped. SingleOrDefault throws if two ports
                // share the same name, and returns null if there is no match.
                return this.SingleOrDefault(port => port.PortIfName != null && port.PortIfName.Equals(portIfName));
            }
            set
            {
                PortStatusItem existing = this[portIfName];
                if (existing != null)
                    Remove(existing);
                if (value != null)
                    Add(value);
            }
        }
    }
}
