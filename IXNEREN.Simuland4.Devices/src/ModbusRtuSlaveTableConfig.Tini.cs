
/*
 * Modbus RTU slave table entry with an enable flag, offline value false, and a slave id of 1 to
 * 247, the standard Modbus slave address range.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class ModbusRtuSlaveTableConfig : ModbusTableBaseConfig, ILabel_ModbusRtuSlaveTable
  {
    [ValueOffline(false)]
    public bool SlaveEnable
    {
      get { return (bool)ReadProperty(() => SlaveEnable); }
      set { WriteProperty(() => SlaveEnable, value); }
    }
    [ValueMinValue(1), ValueMaxValue(247), ValueOffline(1)]
    public int SlaveId
    {
      get { return (int)ReadProperty(() => SlaveId); }
      set { WriteProperty(() => SlaveId, value); }
    }
  }
}
