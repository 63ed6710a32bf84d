/*
 * Concrete set that fills Config with a basic and an IP config item and fills Status with
 * hardware-assembly and IP status items. References are kept in the base's protected fields so
 * that Firmware can read _basicConfigItem.
 */
#region using
using IXNEREN.Simuland4.Devices;
using ShareIxneren.Interfaces; 
#endregion

namespace IXNEREN.Devices
{
  public class IxnerenObretoGamaNewConfig:IxnerenNewConfig
  {
    #region Ctor

    public IxnerenObretoGamaNewConfig(IDeviceIxneren deviceIxneren) : base(deviceIxneren)
    {
    } 
    #endregion

    #region prot
    protected override void InitConfig(IDevice device)
    {
      Config.Add(_basicConfigItem = new BasicConfigItem());
      Config.Add(_ipConfigItem = new IpConfigItem());
      Status.Add(_hwAssemblyStatus = new HwAssemblyStatus());
      Status.Add(new IpStatus());
    }
    #endregion
  }
}
