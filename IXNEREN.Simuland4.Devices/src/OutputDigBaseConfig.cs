/*
 * Indexed base that binds digital output configs to the relay label and event interfaces.
 */
using IXNEREN.Simuland4.Devices.Properties;

namespace IXNEREN.Simuland4.Devices
{
  public class OutputDigBaseConfig : IndexConfig, ILabel_Relay, IEvent_Relay
  {

  }
}
