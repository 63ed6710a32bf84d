using IXNEREN.Simuland4.Devices.Properties;

namespace IXNEREN.Simuland4.Devices
{
  /// <summary>
  /// Fields shared by the digital input revisions; Order 10 and 20 leave 30 for PulseDurationMin.
  /// </summary>
  public abstract class InputDigCommonConfig : InputDigBaseConfig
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

  }
}
