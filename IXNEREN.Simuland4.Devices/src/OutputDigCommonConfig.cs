using IXNEREN.Simuland4.Devices.Properties;

namespace IXNEREN.Simuland4.Devices
{
  /// <summary>
  /// Shared output fields; Order 10 to 40 leaves 50 for PulseDuration.
  /// </summary>
  public class OutputDigCommonConfig : OutputDigBaseConfig
  {
    /// <summary>
    /// Unik nyttologisk identitet för en digital in/utgång. Bestämmer
    /// digitalens funktion i projektet. Ändras sällan.
    /// Denna parameter sätts av projektvyn och kan i övrigt inte visas
    /// eller ändras av användaren.
    /// </summary>
    [ValueDoNotDisplay]
    public string DigName { get; set; }

    /// <summary>
    /// Label is limited to 15 characters.
    /// </summary>
    [TextValueControlMaxLength(15)]
    [Order(10)]
    public string Label
    {
      get { return (string)ReadProperty(() => Label); }
      set { WriteProperty(() => Label, value); }
    }

    [Order(20)]
    public bool Negation
    {
      get { return (bool)ReadProperty(() => Negation); }
      set { WriteProperty(() => Negation, value); }
    }

    /// <summary>
    /// Override and ValueOverride are separate flags, ordered 30 and 40.
    /// </summary>
    [Order(30)]
    public bool Override
    {
      get { return (bool)ReadProperty(() => Override); }
      set { WriteProperty(() => Override, value); }
    }


    [Order(40)]
    public bool ValueOverride
    {
      get { return (bool)ReadProperty(() => ValueOverride); }
      set { WriteProperty(() => ValueOverride, value); }
    }
  }
}
