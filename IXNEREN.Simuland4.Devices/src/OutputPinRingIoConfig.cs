
/*
 * RingIo relay pin config with a description, a negation flag, override flags and a pulse
 * duration.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class OutputPinRingIoConfig : OutputPinBaseConfig, ILabel_Relay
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
    /// Override and ValueOverride share their names with OutputDigCommonConfig but carry no Order
    /// attributes here.
    /// </summary>
    public bool Override
    {
      get { return (bool)ReadProperty(() => Override); }
      set { WriteProperty(() => Override, value); }
    }
    public bool ValueOverride
    {
      get { return (bool)ReadProperty(() => ValueOverride); }
      set { WriteProperty(() => ValueOverride, value); }
    }
    /// <summary>
    /// PulseDuration carries the same attributes as in OutputDigConfig: 0 to 65000, step 100, two
    /// decimal places.
    /// </summary>
    [ValueMinValue(0), ValueMaxValue(65000), ValueIncValue(100), ValueDecimalPoint(2)]
    public int PulseDuration
    {
      get { return (int)ReadProperty(() => PulseDuration); }
      set { WriteProperty(() => PulseDuration, value); }
    }
  }
}
