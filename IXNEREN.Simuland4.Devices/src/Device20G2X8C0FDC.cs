using IXNEREN.Share;
using System.Diagnostics.CodeAnalysis;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// v071  8x S-Oras 2 i 2 SFP
    ///       + dodane ESMC 
    /// v072  8x S-Oras 2 i 2 SFP
    ///       + dodane ESMC
    ///       + zmiana obsługi ReqSourceClockId (2.2k, 01.392, 01.58, H4, Konwerter)
    /// </summary>
    class Device20G2X8C0FDC : Device20G2X8C0F
    {
        /// <summary>
        /// Behaves exactly like Device20G2X8C0F; the class only gives the model its own type.
        /// </summary>
        public Device20G2X8C0FDC() : base() { }
        public Device20G2X8C0FDC(int v) : base(v) { }
        public Device20G2X8C0FDC(int v, string con) : base(v, con) { }
        public Device20G2X8C0FDC(int v, Connection con) : base(v, con) { }
    }
}
