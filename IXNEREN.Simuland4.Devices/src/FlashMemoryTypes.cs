/*
 * Flash chip codes with display strings, a [Flags] set of fans, and fan states.
 */
using IXNEREN.Share;
using System;

namespace IXNEREN.Simuland4.Devices
{
   public enum FlashMemoryTypes
    {
        [StringNameAttribute("Unknown")]
        Unknown = 0x000000,
        [StringNameAttribute("SST25")]
        Microchip_SST25 = 0xBF254A,
        [StringNameAttribute("SST26")]
        Microchip_SST26 = 0xBF2642,
        [StringNameAttribute("NAND SLC 2Gb (M69A)")]
        Micron_MT29F2G08ABAEAH4 = 0x2CDA,
    }

    /// <summary>
    /// Each fan has its own bit, so several combine with OR: Chip_Fan | PoE_Fan_2 is 0x05.
    /// </summary>
    [Flags]
    public enum Fans
    {
        None = 0x00,
        Chip_Fan = 0x01,
        PoE_Fan_1 = 0x02,
        PoE_Fan_2 = 0x04,
        PoE_Fan_3 = 0x08,
    }

    public enum FanState
    {
        none = 0,
        onRun,
        onStop,
        onAlert,
        onCooling,
        /// <summary>
        /// onTest jumps to 0xE1, while the earlier states run from 0 to 4 implicitly.
        /// </summary>
        onTest = 0xE1,
    }
}
