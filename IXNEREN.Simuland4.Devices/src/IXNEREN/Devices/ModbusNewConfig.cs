/*
 * Status-only set for a slave device whose InitConfig adds a single ModbusStatus holding
 * temperature and humidity.
 */
#region using
using ShareIxneren.Interfaces;
using IXNEREN.Simuland4.Devices; 
#endregion

namespace IXNEREN.Devices
{
  public class ModbusNewConfig : NewConfigurationSet
  {
    #region Ctor
    public ModbusNewConfig(IDeviceSlave device) : base(device)
    {

    } 
    #endregion

    #region Prot
    protected override void InitConfig(IDevice device)
    {
      Status.Add(new ModbusStatus());

    } 
    #endregion
  }
}
