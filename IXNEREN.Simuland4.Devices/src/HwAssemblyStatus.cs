/*
 * Holds the hardware assembly table as an RWTableItem of HwAssemblyEntry rows, rooted at the
 * parent of the entry OID that HwAssemblyEntry uses.
 */
using IXNEREN.Devices;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.SnmpSharpNet;

namespace IXNEREN.Simuland4.Devices
{
    public class HwAssemblyStatus : BaseNewConfig
    {
        public HwAssemblyStatus()
        {
            HwAssemblyTable = new RWTableItem<HwAssemblyEntry>
            {
                Oid = new Oid(new Oid("1.3.6.1.4.1.38616.20.1.1"))
            };
        }

        public RWTableItem<HwAssemblyEntry> HwAssemblyTable { get; set; }

    }
}
