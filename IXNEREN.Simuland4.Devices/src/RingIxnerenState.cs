/*
 * Ring states: master states are 0 to 3, slave states 4 to 7, then Off at 8 and Unknown at 9.
 */
namespace IXNEREN.Simuland4.Devices;

public enum RingIxnerenState
{
    MasterLoop,
    MasterCheck,
    MasterBackup,
    MasterFail,
    SlaveLoop,
    SlaveListen,
    SlaveBackup,
    SlaveFail,
    Off,
    Unknown
}
