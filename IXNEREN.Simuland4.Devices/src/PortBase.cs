/*
 * PoE-M port type and state; state values run from 0 to 3, then jump to 10–13 for fault
 * conditions.
 */
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    public enum PortPoeMType
    {
        Unknown,
        PoEM_Plus,
        PoEM_PlusPlus,
        PoEM_High,
        HiPoE_PlusPlus
    }

    public enum PortPoeMState
    {
        Inactive = 0,
        Ok = 1,
        Fail = 2,
        OnReset = 3,
        Overload = 10,
        Overcurrent = 11,
        Leakage = 12,
        TotalPowerBudgetExceeded = 13
    }
}
