
/*
 * Remap config with a receive timeout of 0 to 30000 and a negation flag; no display order is
 * declared.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class OutputRemapEvaConfig : OutputRemapBaseConfig
  {
    [ValueMinValue(0), ValueMaxValue(30000)]
    public int ReceiveTimeout
    {
      get { return (int)ReadProperty(() => ReceiveTimeout); }
      set { WriteProperty(() => ReceiveTimeout, value); }
    }
    public bool Negation
    {
      get { return (bool)ReadProperty(() => Negation); }
      set { WriteProperty(() => Negation, value); }
    }
  }
}
