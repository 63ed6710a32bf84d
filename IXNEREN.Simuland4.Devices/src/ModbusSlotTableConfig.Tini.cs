
/*
 * Modbus slot table entry with an enable flag and two 1-based indexes, also bound to the
 * slot-table event interface.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class ModbusSlotTableConfig : ModbusTableBaseConfig,
    ILabel_ModbusSlotTable, IEvent_ModbusSlotTable
  {
    [ValueOffline(false)]
    public bool Enabled
    {
      get { return (bool)ReadProperty(() => Enabled); }
      set { WriteProperty(() => Enabled, value); }
    }
    /// <summary>
    /// SlaveIdx runs from 1 to 8 and RegisterIdx from 1 to 64; both use 1 as their offline value.
    /// </summary>
    [ValueMinValue(1), ValueMaxValue(8), ValueOffline(1)]
    public int SlaveIdx
    {
      get { return (int)ReadProperty(() => SlaveIdx); }
      set { WriteProperty(() => SlaveIdx, value); }
    }
    [ValueMinValue(1), ValueMaxValue(64), ValueOffline(1)]
    public int RegisterIdx
    {
      get { return (int)ReadProperty(() => RegisterIdx); }
      set { WriteProperty(() => RegisterIdx, value); }
    }
  }
}
