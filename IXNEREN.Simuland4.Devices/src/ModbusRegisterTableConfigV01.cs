
/*
 * Register table entry whose overriding Address allows 1 to 65536 instead of 1 to 10000.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class ModbusRegisterTableConfigV01 : ModbusRegisterTableConfig
  {
    [ValueMinValue(1), ValueMaxValue(65536), ValueOffline(1), Order(20)]
    public override int Address
    {
      get { return (int)ReadProperty(() => Address); }
      set { WriteProperty(() => Address, value); }
    }
  }
}
