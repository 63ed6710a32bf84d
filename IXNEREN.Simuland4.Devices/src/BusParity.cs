using System.Net.Sockets;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>Parity Bit - pariťní bit
    /// None - nepoužívá se (default)
    /// Even - suda
    /// Odd - licha
    /// Space - mezera
    /// Mark = značkovat
    /// </summary>
    public enum BusParity
    {
        /// <summary>
        /// Implicit values 0 to 4, in the order listed in the summary.
        /// </summary>
        None,
        Even,
        Odd,
        Space,
        Mark
    }

    /// <summary>
    /// Each value is the index of a stop-bit setting, not a count of bits. For example, 1.5 stop
    /// bits is 1.
    /// </summary>
    public enum BusStopBits
    {
        StopBit1_0 = 0,
        StopBit1_5 = 1,
        StopBit2_0 = 2
    }
}
