/*
 * Ring states use explicit codes: every master value has bit 64 set, every slave value has bit 32
 * set, and disabled is zero.
 */
namespace ShareIxneren.Devices
{
    public enum RingState
    {
        disabled = 0,

        masterCheck = 64,
        masterOk = 68,
        masterBackup = 75,
        masterFail = 79,

        slaveListen = 32,
        slaveOk = 34,
        slaveFail = 47,
        slaveBackup = 43,
    }
}

namespace IXNEREN.Share
{
    public enum RingVersion
    {
        v1 = 1,
        v2 = 2
    }
}
