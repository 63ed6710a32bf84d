/*
 * Switch remap config with two RemapExpOffsetMode settings, IpWatchdog and PortActive, each read
 * and written through the property store.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class OutputRemapSwitchConfig : OutputRemapBaseConfig
  {
    public RemapExpOffsetMode IpWatchdog
    {
      get { return (RemapExpOffsetMode)ReadProperty(() => IpWatchdog); }
      set { WriteProperty(() => IpWatchdog, value); }
    }
    public RemapExpOffsetMode PortActive
    {
      get { return (RemapExpOffsetMode)ReadProperty(() => PortActive); }
      set { WriteProperty(() => PortActive, value); }
    }
  }
}
