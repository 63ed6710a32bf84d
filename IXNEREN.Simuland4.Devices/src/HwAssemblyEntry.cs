/*
 * Describes one row of the hardware assembly table. IoModuleAddr and IfModuleIndex form its
 * two-part index, in that order, and BoardName is column 3 under the entry OID.
 */
using System;
using IXNEREN.Devices;
using IXNEREN.Simuland4.SnmpSharpNet;

namespace IXNEREN.Simuland4.Devices
{
    public class HwAssemblyEntry : EntryConfigNewItem
    {
        private static readonly string _oidBase_hwAssemblyEntry = $"{_oidBase}.20.1.1.1";
        public HwAssemblyEntry() : base(_oidBase_hwAssemblyEntry)
        {
            IoModuleAddr = new RWItem<int>();
            IfModuleIndex = new RWItem<int>();
            // BoardName's Oid ends in the column number 3, which ContainRWItem compares against
            // the first suffix component.
            BoardName = new RWItem<string>
            {
                Oid = new Oid($"{_oidBase_hwAssemblyEntry}.{3}")
            };
        }

        [Order(10)]
        [Index(1)]
        public RWItem<int> IoModuleAddr { get; set; }

		
        [Order(20)]
        [Index(2)]
        public RWItem<int> IfModuleIndex { get; set; }

		
        [Order(30)]
        [ValueReadOnly]
        public RWItem<string> BoardName { get; set; }
    }
}
