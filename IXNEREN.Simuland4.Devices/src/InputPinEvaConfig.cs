
/*
 * Input pin config that holds only a negation flag, kept in the property store.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class InputPinEvaConfig : InputPinBaseConfig, ILabel_Digital
  {
    public bool Negation
    {
      get { return (bool)ReadProperty(() => Negation); }
      set { WriteProperty(() => Negation, value); }
    }
  }
}
