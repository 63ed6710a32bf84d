/*
 * Holds a slot's serial string. ValueReadOnly is attribute metadata only, since the setter still
 * writes.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class SlotBbConfig : SlotBaseConfig
    {
        [ValueReadOnly]
        public string Serial
        {
            get { return (string)ReadProperty(() => Serial); }
            set { WriteProperty(() => Serial, value); }
        }
    }
}
