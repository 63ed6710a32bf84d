
/*
 * Port mirroring config whose ports declare no range and which adds CPU ingress and egress flags.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class MirroringV03Config : MirroringBaseConfig
  {
    /// <summary>
    /// Declaring only this constructor removes the parameterless one, so every creator must supply
    /// the empty-port value. Because it is a byte widened to int, that value lies between 0 and
    /// 255.
    /// </summary>
    public MirroringV03Config(byte portValueControlEmptyValue)
    {
      PortNames = new string[0];
      PortRemap = new int[0];
      PortValueControlEmptyValue = portValueControlEmptyValue;
    }
    [PortControl]
    public int IngressPort
    {
      get { return (int) ReadProperty(() => IngressPort); }
      set { WriteProperty(() => IngressPort, value); }
    }
    [PortControl]
    public int EgressPort
    {
      get { return (int) ReadProperty(() => EgressPort); }
      set { WriteProperty(() => EgressPort, value); }
    }
    public bool CpuIngress
    {
      get { return (bool) ReadProperty(() => CpuIngress); }
      set { WriteProperty(() => CpuIngress, value); }
    }
    public bool CpuEgress
    {
      get { return (bool) ReadProperty(() => CpuEgress); }
      set { WriteProperty(() => CpuEgress, value); }
    }

    /// <summary>
    /// Plain auto-properties outside the property store; the arrays start empty.
    /// </summary>
    [ValueDoNotDisplay]
    public string[] PortNames { get; set; }
    [ValueDoNotDisplay]
    public int[] PortRemap { get; set; }
    [ValueDoNotDisplay]
    public int PortValueControlEmptyValue { get; set; }
  }
}
