/*
 * A concrete Gama device with no overrides, so its config section, zero TotalBuses and connection
 * prefix all come from DeviceObretoGama.
 */
using DeviceGenerator;

namespace IXNEREN.Simuland4.Devices
{
  /// <summary>
  /// Adds nothing to DeviceObretoGama.
  /// </summary>
  public class DeviceObretoGama3 : DeviceObretoGama
  {
    public DeviceObretoGama3()
      : base() { }
    public DeviceObretoGama3(int v)
      : base(v) { }
    public DeviceObretoGama3(int v, Connection con)
      : base(v, con) { }
    public DeviceObretoGama3(int v, string con)
      : base(v, con) { }
  }
}
