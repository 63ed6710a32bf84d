/*
 * Status-only set for a slave device: InitConfig adds one SlaveStatus built from the slave's
 * serial number and throws ArgumentException for any other device type.
 */
#region using
using ShareIxneren.Interfaces;
using IXNEREN.Simuland4.Devices;
using System;
using ShareIxneren; 
#endregion

namespace IXNEREN.Devices
{

  public class MiosNewConfig : NewConfigurationSet
  {
    #region Ctor
    public MiosNewConfig(IDeviceSlave device)
      : base(device)
    {

    } 
    #endregion


    #region Prot
    protected override void InitConfig(IDevice device)
    {
      if(device is IDeviceSlave)
      Status.Add(new SlaveStatus(((IDeviceSlave) device).SerialNumber));
      else throw new ArgumentException("device must be of IDeviceSlave type");
    } 
    #endregion
    
  }
}
