
/*
 * RingIo input pin config with a description, a negation flag and a minimum pulse duration.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class InputPinRingIoConfig : InputPinBaseConfig, ILabel_Digital
  {
    public string Description
    {
      get { return (string)ReadProperty(() => Description); }
      set { WriteProperty(() => Description, value); }
    }
    public bool Negation
    {
      get { return (bool)ReadProperty(() => Negation); }
      set { WriteProperty(() => Negation, value); }
    }
    /// <summary>
    /// PulseDurationMin is declared as 0 to 250 in increments of 10 with two decimal places,
    /// narrower than the 0 to 2500 of InputDigConfig.
    /// </summary>
    [ValueMinValue(0), ValueMaxValue(250), ValueIncValue(10), ValueDecimalPoint(2)]
    public int PulseDurationMin
    {
      get { return (int)ReadProperty(() => PulseDurationMin); }
      set { WriteProperty(() => PulseDurationMin, value); }
    }
  }
}
