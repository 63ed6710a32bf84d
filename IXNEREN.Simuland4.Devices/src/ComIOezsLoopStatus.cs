/*
 * Keeps per-loop status items in a set that can be searched by loop label. Each item ties a loop's
 * label and state to SNMP objects in one table row under the shared OID base.
 */
using IXNEREN.Devices;
using System;
using System.Collections.Generic;
using System.Linq;
using IXNEREN.Simuland4.SnmpSharpNet;

namespace IXNEREN.Simuland4.Devices
{
    public class ComIOezsLoopStatusCollection : HashSet<ComIOezsLoopStatusItem>
    {
        public void AddRange(IEnumerable<ComIOezsLoopStatusItem> loops)
        {
            foreach (var loop in loops)
            {
                Add(loop);
            }
        }

        public ComIOezsLoopStatusItem this[string loopLabel]
        {
            // SingleOrDefault returns null when no loop matches and throws
            // InvalidOperationException when two do. The object cast makes the null test a plain
            // reference check, so any overloaded == on the label type is bypassed.
            get { return this.SingleOrDefault(loop => (object)loop.Label != null && loop.Label.Key.Equals(loopLabel)); }
            // The setter removes the loop currently matching the label, if any, and adds the
            // given item.
            set { var existing = this[loopLabel]; if (existing != null) Remove(existing); Add(value); }
        }
    }

    public class ComIOezsLoopStatusItem : StatusItemBase
    {
        private static readonly string _oidBase_comio_ezs_loopEntry = _oidBase + "." + "1.7.5.2.1";

        public ComIOezsLoopStatusItem(int inIndex)
        {
            // Both items share row inIndex in columns 2 and 3 of the loop entry, and both are read
            // with GetNext requests rather than plain Get.
            LoopLabelInDevice   = new RWItem<string>()              { Oid = new Oid(_oidBase_comio_ezs_loopEntry + "." + 2 + "." + inIndex), ReadPduType = PduType.GetNext };
            State               = new RWItem<EzsLoopStateEnum>()    { Oid = new Oid(_oidBase_comio_ezs_loopEntry + "." + 3 + "." + inIndex), ReadPduType = PduType.GetNext };
        }

        public RWItem<string>               LoopLabelInDevice   { get; set; }
        public RWItem<EzsLoopStateEnum>     State               { get; set; }
    }
}
