/*
 * Device access, login, protocol, IP mode, link state and licence values, each with explicit
 * numbers so that reordering members does not change them.
 */
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    public enum AccessLevelIxnerenDevice
    {
        Unknown = 0,
        ReadOnly = 1,
        ReadWrite = 2
    }

    public enum LoginLevelIxnerenDevice
    {
        Anonymous = 0,
        User = 1,
        Master = 2,
        Ixneren = 3,
        /// <summary>
        /// Unknown is 4 here, after Ixneren, while AccessLevelIxnerenDevice puts Unknown at 0.
        /// </summary>
        Unknown = 4
    }

    public enum DevProtocol
    {
        Pgm = 0,
        Snmpv2c = 1,
        Snmpv3 = 2
    }

    public enum PgmSendError
    {
        /// <summary>
        /// Values jump from 0 to 18–21; casting any other number gives an unnamed value that
        /// ToString prints as digits.
        /// </summary>
        None = 0,
        SendErrorInSize = 18,
        SendErrorInData = 19,
        SendErrorInAccess = 20,
        SendErrorInValue = 21
    }

    public enum EIpMode
    {
        Any = 0,
        DeviceOnly = 1,
        Multicast = 2,
        Unicast = 3,
        UserRange = 4
    }

    public enum EthernetState
    {
        Detecting = 0,
        Connecting = 1,
        Communicating = 2,
        Disconnecting = 3,
        Unknown = 4
    }

    /// <summary>
    /// Zero-based: CallManager1 is 0, so each number is one less than the digit in its name.
    /// </summary>
    public enum CallManager4
    {
        CallManager1 = 0,
        CallManager2 = 1,
        CallManager3 = 2,
        CallManager4 = 3
    }

    public enum Language
    {
        English = 0,
        Czech = 1,
        Poland = 2
    }

    public enum LicenceStatus
    {
        [ValueReadOnly] None = 0,
        [ValueReadOnly] Trial = 1,
        [ValueReadOnly] Expired = 2,
        [ValueReadOnly] Full = 3
    }

    public enum MiosSensOutPulseModeV01
    {
        Normal = 0,
        Pulse = 1
    }
}
