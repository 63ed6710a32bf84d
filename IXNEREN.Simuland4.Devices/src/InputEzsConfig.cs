
/*
 * Alarm-style input config with an enable flag, a label of at most 15 characters and eight int
 * settings, one for each alarm state. Each setting is read and written through ReadProperty and
 * WriteProperty with an expression that names the property itself. EzsName is a plain
 * auto-property kept outside that store.
 */
namespace IXNEREN.Simuland4.Devices
{
  public class InputEzsConfig : IndexConfig, IInputConfig, ILabel_Alarm, IEvent_Alarm
  {
    /// <summary>
    /// Unik nyttologisk identitet för en digital ingång. Bestämmer
    /// digitalingångens funktion i projektet. Ändras sällan.
    /// Denna parameter sätts av projektvyn och kan i övrigt inte visas
    /// eller ändras av användaren.
    /// </summary>
    [ValueDoNotDisplay]
    public string EzsName { get; set; }
    /// <summary>
    /// Enabled declares no range or other attribute.
    /// </summary>
    public bool Enabled
    {
      get { return (bool)ReadProperty(() => Enabled); }
      set { WriteProperty(() => Enabled, value); }
    }
    [TextValueControlMaxLength(15)]
    public string Label
    {
      get { return (string)ReadProperty(() => Label); }
      set { WriteProperty(() => Label, value); }
    }

    /// <summary>
    /// Each state setting is capped at 30000 with no declared minimum. AlarmValue numbers the
    /// states 0 through 7 in declaration order, from SabotageShort to SabotageGround, and uses each
    /// number once.
    /// </summary>
    [ValueMaxValue(30000), AlarmValue(0)]
    public int SabotageShort
    {
      get { return (int)ReadProperty(() => SabotageShort); }
      set { WriteProperty(() => SabotageShort, value); }
    }
    [ValueMaxValue(30000), AlarmValue(1)]
    public int LowResistance
    {
      get { return (int)ReadProperty(() => LowResistance); }
      set { WriteProperty(() => LowResistance, value); }
    }
    [ValueMaxValue(30000), AlarmValue(2)]
    public int NormalState
    {
      get { return (int)ReadProperty(() => NormalState); }
      set { WriteProperty(() => NormalState, value); }
    }
    [ValueMaxValue(30000), AlarmValue(3)]
    public int HighResistance
    {
      get { return (int)ReadProperty(() => HighResistance); }
      set { WriteProperty(() => HighResistance, value); }
    }
    [ValueMaxValue(30000), AlarmValue(4)]
    public int Alarm
    {
      get { return (int)ReadProperty(() => Alarm); }
      set { WriteProperty(() => Alarm, value); }
    }
    [ValueMaxValue(30000), AlarmValue(5)]
    public int Failure
    {
      get { return (int)ReadProperty(() => Failure); }
      set { WriteProperty(() => Failure, value); }
    }
    [ValueMaxValue(30000), AlarmValue(6)]
    public int Masking
    {
      get { return (int)ReadProperty(() => Masking); }
      set { WriteProperty(() => Masking, value); }
    }
    [ValueMaxValue(30000), AlarmValue(7)]
    public int SabotageGround
    {
      get { return (int)ReadProperty(() => SabotageGround); }
      set { WriteProperty(() => SabotageGround, value); }
    }
  }
}
