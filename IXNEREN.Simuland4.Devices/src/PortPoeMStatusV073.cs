/*
 * Adds a ForceDisable flag at Order 15, between Status (10) and Temperature (20).
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortPoeMStatusV073 : PortPoeMStatus
    {
        [Order(15)]
        public bool ForceDisable { get { return (bool)ReadProperty(() => ForceDisable); } set { WriteProperty(() => ForceDisable, value); } }

    }
}
