/*
 * A flags set of sensors, each on its own bit, so PCB | Chip is 3.
 */
using System;

namespace IXNEREN.Simuland4.Devices;

[Flags]
public enum TemperatureSensors
{
    None = 0,
    PCB = 1,
    Chip = 2,
    PoE_Chip_1 = 4,
    PoE_Chip_2 = 8,
    PoE_Chip_3 = 16,
}
