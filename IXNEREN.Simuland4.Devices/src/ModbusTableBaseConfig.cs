
/*
 * Indexed base for the Modbus table configs that adds a plain Name.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class ModbusTableBaseConfig : IndexConfig, IForceTable
  {
    [ValueDoNotDisplay]
    public string Name { get; set; }
  }
}
