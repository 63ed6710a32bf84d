/*
 * Declares a BaseNewConfig subtype with no members, whose constructor sets nothing.
 */
using IXNEREN.Devices;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
    public class HwAssemblyTable : BaseNewConfig
    {  
        public HwAssemblyTable() 
        {
            
        }
    }
}
