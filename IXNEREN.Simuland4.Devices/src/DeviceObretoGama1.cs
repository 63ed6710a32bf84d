/*
 * Makes the abstract Gama base constructible; each of its four constructors passes the version and
 * connection unchanged to the matching base constructor.
 */
using DeviceGenerator;

namespace IXNEREN.Simuland4.Devices
{
  /// <summary>
  /// Adds nothing to DeviceObretoGama.
  /// </summary>
  public class DeviceObretoGama1 : DeviceObretoGama
  {
    public DeviceObretoGama1()
      : base() { }
    public DeviceObretoGama1(int v)
      : base(v) { }
    public DeviceObretoGama1(int v, Connection con)
      : base(v, con) { }
    public DeviceObretoGama1(int v, string con)
      : base(v, con) { }
  }
}
