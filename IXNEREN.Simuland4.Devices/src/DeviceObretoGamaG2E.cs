/*
 * A concrete Gama device whose constructors only forward their arguments to the base;
 * DeviceObretoGama2 derives from it, so anything added here also reaches that model.
 */
using DeviceGenerator;

namespace IXNEREN.Simuland4.Devices
{
  /// <summary>
  /// Adds nothing beyond DeviceObretoGama.
  /// </summary>
  public class DeviceObretoGamaG2E : DeviceObretoGama
  {
    public DeviceObretoGamaG2E()
      : base() { }
    public DeviceObretoGamaG2E(int v)
      : base(v) { }
    public DeviceObretoGamaG2E(int v, Connection con)
      : base(v, con) { }
    public DeviceObretoGamaG2E(int v, string con)
      : base(v, con) { }
  }
}
