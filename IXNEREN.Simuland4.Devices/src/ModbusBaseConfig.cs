
/*
 * Base for Modbus settings that derive from BaseConfig rather than IndexConfig.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class ModbusBaseConfig : BaseConfig
  {
  }
}
