
/*
 * Modbus slave table entry with a mode, a bus index of 1 to 3, a slave id of 1 to 247, and an IP
 * address and port, ordered 10 through 31.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class ModbusSlaveTableConfig : ModbusTableBaseConfig, ILabel_ModbusSlaveTable
  {
    [ValueOffline(ModbusSlaveMode.None), Order(10)]
    public ModbusSlaveMode Mode
    {
      get { return (ModbusSlaveMode)ReadProperty(() => Mode); }
      set { WriteProperty(() => Mode, value); }
    }
    [ValueMinValue(1), ValueMaxValue(3), ValueOffline(1), Order(20)]
    public int BusIdx
    {
      get { return (int)ReadProperty(() => BusIdx); }
      set { WriteProperty(() => BusIdx, value); }
    }
    [ValueMinValue(1), ValueMaxValue(247), ValueOffline(1), Order(21)]
    public int Id
    {
      get { return (int)ReadProperty(() => Id); }
      set { WriteProperty(() => Id, value); }
    }
    /// <summary>
    /// ValueOffline takes no argument here, unlike the other properties in this class.
    /// </summary>
    [ValueOffline, Order(30)]
    public IpAddr IpAddress
    {
      get { return (IpAddr)ReadProperty(() => IpAddress); }
      set { WriteProperty(() => IpAddress, value); }
    }
    /// <summary>
    /// Port allows 0 to 65535 and uses 502, the standard Modbus TCP port, as its offline value.
    /// </summary>
    [ValueMinValue(0), ValueMaxValue(65535), ValueOffline(502), Order(31)]
    public int Port
    {
      get { return (int)ReadProperty(() => Port); }
      set { WriteProperty(() => Port, value); }
    }
  }
}
