
/*
 * Slave table entry that adds a unit id of 0 to 255, ordered after Port.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class ModbusSlaveTableConfigV01 : ModbusSlaveTableConfig
  {
    [ValueMinValue(0), ValueMaxValue(255), ValueOffline(0), Order(32)]
    public int UnitId
    {
      get { return (int)ReadProperty(() => UnitId); }
      set { WriteProperty(() => UnitId, value); }
    }
  }
}
