/*
 * Licence status with a LicenceStatus value and two int expiry figures, all marked ValueReadOnly.
 * Getters unbox by direct cast, so stored values must match those types exactly.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class LicenceV03Status : BaseStatus
    {

        [ValueReadOnly]
        public LicenceStatus Status { get { return (LicenceStatus)ReadProperty(() => Status); } set { WriteProperty(() => Status, value); } }
        [ValueReadOnly]
        public int ExpireStartup { get { return (int)ReadProperty(() => ExpireStartup); } set { WriteProperty(() => ExpireStartup, value); } }
        [ValueReadOnly]
        public int ExpireRuntime { get { return (int)ReadProperty(() => ExpireRuntime); } set { WriteProperty(() => ExpireRuntime, value); } }

    }

}
