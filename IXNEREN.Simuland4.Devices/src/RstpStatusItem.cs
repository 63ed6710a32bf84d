/*
 * Describes spanning tree status as SNMP-backed items: a bridge-wide root cost, each port's state
 * and role, and a topology mode, all built from the shared OID base.
 */
using IXNEREN.Simuland4.SnmpSharpNet;
using ShareIxneren.Devices;
using IXNEREN.Devices;

namespace IXNEREN.Simuland4.Devices
{
    public class RstpStatusItem : StatusItemBase
    {
        //.1.3.6.1.4.1.31929.1.9.3.1.1.1.7 -------------------------------------------> ukIeee8021SpanningTreeRootCost

        private static readonly string _oidBase_ieee8021SpanningTreeEntry = _oidBase + "." + "1.9.3.1.1.1";

        public RstpStatusItem()
        {
            // Root cost is column 7 with a fixed .0 row, not a port index.
            RootCost = new RWItem<int>() { Oid = new Oid(_oidBase_ieee8021SpanningTreeEntry + "." + 7 + "." + 0) };
        }

        public RWItem<int> RootCost { get; set; }
    }

    public class RstpPortStatusItem : StatusItemBase
    {
        //1.3.6.1.4.1.31929.1.9.3.1.2.1 ----------------------------------------------> ukIeee8021SpanningTreePortEntry

        private static readonly string _oidBase_ieee8021SpanningTreePortEntry = _oidBase + "." + "1.9.3.1.2.1";

        public RstpPortStatusItem(int portIdx)
        {
            State = new RWItem<TopologyPortState>() { Oid = new Oid(_oidBase_ieee8021SpanningTreePortEntry + "." + 4 + "." + portIdx) };
            // Role sits in column 100 and State in column 4, and both use row portIdx.
            Role = new RWItem<TopologyPortRole>() { Oid = new Oid(_oidBase_ieee8021SpanningTreePortEntry + "." + 100 + "." + portIdx) };
        }

        public RWItem<TopologyPortState> State { get; set; }
        public RWItem<TopologyPortRole> Role { get; set; }
    }

    public class TopologyStatusItem : StatusItemBase
    {
        //.1.3.6.1.4.1.31929.1.9.1.0 -------------------------------------------------> ukIeee8021SpanningTreeTopology

        public TopologyStatusItem()
        {
            // The suffix starts with its own dot, so it joins _oidBase the same way the other
            // items' "." + suffix does.
            Mode = new RWItem<TopologyMode>() { Oid = new Oid(_oidBase+".1.9.1.0") };
        }

        public RWItem<TopologyMode> Mode { get; set; }
    }
}
