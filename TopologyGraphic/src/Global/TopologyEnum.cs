/*
 * Declares topology categories and bus numbers. BusType values are explicit, with Unknown as zero
 * and MIOS_BUS1 to MIOS_BUS3 as one to three.
 */
namespace TopologyGraphic.Global
{
    public enum TopologyEnum
    {
        Top,
        Ring,
        FrontPanel,
        Temp,
        Slaves
    }

    public enum BusType
    {
        Unknown = 0x0,
        MIOS_BUS1 = 0x1,
        MIOS_BUS2 = 0x2,
        MIOS_BUS3 = 0x3,
    }

}
