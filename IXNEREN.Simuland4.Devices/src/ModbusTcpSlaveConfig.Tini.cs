
/*
 * Modbus TCP slave settings with Enable marked ValueOffline(true) and a Port of 1 to 65535 with
 * offline value 502, so the range excludes 0, unlike ModbusSlaveTableConfig.Port.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class ModbusTcpSlaveConfig : ModbusBaseConfig
  {
    [ValueOffline(true)]
    public bool Enable
    {
      get { return (bool)ReadProperty(() => Enable); }
      set { WriteProperty(() => Enable, value); }
    }
    [ValueMinValue(1), ValueMaxValue(65535), ValueOffline(502)]
    public int Port
    {
      get { return (int)ReadProperty(() => Port); }
      set { WriteProperty(() => Port, value); }
    }
  }
}
