/*
 * Port mirroring config whose ingress and egress ports are limited to 0 through 15 and which has
 * no CPU flags.
 */
using System.Windows;
using IXNEREN.Simuland4.Devices.Properties;

namespace IXNEREN.Simuland4.Devices
{
  public class MirroringV02_withoutCPUConfig : MirroringBaseConfig
  {
    /// <summary>
    /// Starts with no port names, no remap entries and an empty-port value of 0; nothing in this
    /// class fills the arrays later.
    /// </summary>
    public MirroringV02_withoutCPUConfig()
    {
      PortNames = new string[0];
      PortRemap = new int[0];
      PortValueControlEmptyValue = 0;
    }
    [ValueMinValue(0), ValueMaxValue(15)]
    [PortControl]
    public int IngressPort
    {
      get { return (int) ReadProperty(() => IngressPort); }
      set { WriteProperty(() => IngressPort, value); }
    }
    [ValueMinValue(0), ValueMaxValue(15)]
    [PortControl]
    public int EgressPort
    {
      get { return (int) ReadProperty(() => EgressPort); }
      set { WriteProperty(() => EgressPort, value); }
    }

  /// <summary>
  /// These three are plain auto-properties, kept outside the ReadProperty and WriteProperty store.
  /// </summary>
  [ValueDoNotDisplay]
  public string[] PortNames { get; set; }
  [ValueDoNotDisplay]
  public int[] PortRemap { get; set; }
  [ValueDoNotDisplay]
  public int PortValueControlEmptyValue { get;set; }
  }
}
