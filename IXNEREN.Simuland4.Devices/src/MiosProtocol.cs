using IXNEREN.Simuland4.Devices;


namespace IXNEREN.Simuland4.Devices
{
  /// <summary>
  /// Zprava Device Service
  /// </summary>
  public class MiosProtocol:Protocol
  {
  }
}
