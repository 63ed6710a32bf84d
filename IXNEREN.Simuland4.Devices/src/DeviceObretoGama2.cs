/*
 * Gama 2 device that adds nothing to DeviceObretoGamaG2E; its four constructors only pass Version
 * and the connection to the base.
 */
using DeviceGenerator;

namespace IXNEREN.Simuland4.Devices
{
  public class DeviceObretoGama2 : DeviceObretoGamaG2E
  {
    public DeviceObretoGama2()
      : base() { }
    public DeviceObretoGama2(int v)
      : base(v) { }
    public DeviceObretoGama2(int v, Connection con)
      : base(v, con) { }
    public DeviceObretoGama2(int v, string con)
      : base(v, con) { }
  }
}
