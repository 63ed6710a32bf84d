
/*
 * Modbus bus table entry with a single mode, marked ValueOffline with ModbusBusMode.None.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class ModbusBusTableConfig : ModbusTableBaseConfig, ILabel_ModbusBusTable
  {
    [ValueOffline(ModbusBusMode.None)]
    public ModbusBusMode Mode
    {
      get { return (ModbusBusMode)ReadProperty(() => Mode); }
      set { WriteProperty(() => Mode, value); }
    }
  }
}
