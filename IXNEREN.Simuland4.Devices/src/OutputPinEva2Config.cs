


/*
 * Internal relay pin config with a negation flag plus FromIp and FromPin, the pin limited to 1
 * through 8; none of these declares an offline value.
 */
namespace IXNEREN.Simuland4.Devices
{
  class OutputPinEva2Config : OutputPinBaseConfig, ILabel_Relay
  {
    public bool Negation
    {
      get { return (bool)ReadProperty(() => Negation); }
      set { WriteProperty(() => Negation, value); }
    }
    public IpAddr FromIp
    {
      get { return (IpAddr)ReadProperty(() => FromIp); }
      set { WriteProperty(() => FromIp, value); }
    }
    [ValueMinValue(1), ValueMaxValue(8)]
    public int FromPin
    {
      get { return (int)ReadProperty(() => FromPin); }
      set { WriteProperty(() => FromPin, value); }
    }
  }
}
