/*
 * Detailed PoE port status codes with explicit numbers that are neither contiguous nor listed in
 * value order. Because the values are fixed, a new member needs an unused number; casting an
 * unlisted number to this enum is still legal but gives a value with no name.
 */
using IXNEREN.Share;


namespace IXNEREN.Simuland4.Devices
{
    public enum PortPoeuSDetailedStatus
    {
        // Pokud je to On, může mít u sebe volitelně info o tom, jaký typ zařízení je připojen: 
        On_LegacyPD = 0,
        On_8023afPD = 1,
        On_8023afatPD = 2,
        On_2P_cdp = 3,
        On_4P_cdp = 4,
        Off_SupplyHigh = 6,
        Off_SupplyLow = 7,
        Off_DisableAll = 8,
        Off_YetUndefined = 17,
        Off_InternalFault = 18,
        Off_Disabled = 26,
        Off_DetectionInProgress = 27,
        Off_Underload = 30,
        Off_Overload = 31,
        Off_PowerBugdetExceeded = 32,
        /// <summary>
        /// 28 is placed after 32 in the source; Enum.GetValues still returns members sorted by
        /// value, so the order of this list does not matter.
        /// </summary>
        Off_NonStandardPD = 28,
        Off_VoltageInjection = 36,
        Off_ImproperCapacitorOrShort = 37,
        Off_DischargedLoad = 38,
        On_Force = 43,
        Off_Force_UndefinedError = 44,
        Off_Force_SupplyTooHigh = 45,
        Off_Force_SupplyTooLow = 46,
        Off_Force_DisablePDUflag = 47,
        Off_Force_Overload = 49,
        Off_Force_OutOfPowerBudget = 50,
        Off_Force_CommunicationError = 51,
        Off_Short = 52,
        Off_PortOverheat = 53,
        Off_DeviceOverheat = 54,
        Off_Force_Short = 56,
        Off_Force_PortOverheat = 57,
        Off_Force_DeviceOverheat = 58,
        Off_PowerManagementStatic = 60,
        Off_PowerManagementStaticOVL = 61,
        Off_Force_PowerManagementStatic = 62,
        Off_Force_PowerManagementStaticOVL = 63,
        Off_IllegalClass = 67,

        Off_DVDTfailDuringStartup = 77,
        /// <summary>
        /// 33, 34 and 65 sit in this later block although their numbers fall between earlier
        /// members.
        /// </summary>
        Off_InternalRoutingError = 33,
        Off_ConfigurationChange = 34,
        Off_PowerDeniedByHWLimit = 65,

        /// <summary>
        /// Codes 128 to 137 start a second range above every earlier value, which tops out at 77.
        /// </summary>
        On_2Pport_nonIEEE = 128,
        On_2Pport_IEEE = 129,
        On_4Pport_only2P_nonIEEE = 130,
        On_4Pport_2P_nonIEEE = 131,
        On_4Pport_4P_nonIEEE = 132,
        On_4Pport_2P_SSPD = 133,
        On_4Pport_4P_SSPD = 134,
        On_4Pport_2P_DSPD_firstPhase = 135,
        On_4Pport_2P_DSPD = 136,
        On_4Pport_4P_DSPD = 137,
        // Při Forcu
        On_Force2Pport = 144,
        On_Force4Pport = 145,
        Off_ForceError = 160,
        Off_ConnectionCheckError = 167,
        Off_Open = 168,
    }
}
