


/*
 * Internal relay pin config that holds only a negation flag.
 */
namespace IXNEREN.Simuland4.Devices
{
  class OutputPinEvaConfig : OutputPinBaseConfig, ILabel_Relay
  {
    public bool Negation
    {
      get { return (bool)ReadProperty(() => Negation); }
      set { WriteProperty(() => Negation, value); }
    }
  }
}
