/*
 * Offers the alarm modes as a list of translated labels and keeps the chosen mode in step with a
 * fixed array of level view models. Choosing a mode writes that mode's preset values into levels 1
 * to 7. CheckMode works the other way: it selects the mode whose preset matches the current
 * levels. The owner must fill every VmLevels slot first, because both directions stop at any null
 * slot. Level 0 is left alone by the presets.
 */
namespace IXNEREN.Simuland4.Devices
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Linq;
  using IXNEREN.Share;
  using IXNEREN.Translates;
  public class VM_AlarmVal : VM_BaseVal
  {
    private ObservableCollection<KeyValuePair<E_AlarmMode, string>> _Modes;
    private KeyValuePair<E_AlarmMode, string> _ModeSelected;

    public VM_AlarmVal()
    {
      Modes = new ObservableCollection<KeyValuePair<E_AlarmMode, string>>();
      foreach ( E_AlarmMode v in Enum.GetValues( typeof ( E_AlarmMode ) ) )
      {
        Modes.Add( new KeyValuePair<E_AlarmMode, string>( v, Translate.GetEnumString( v ) ) );
      }

      // Selecting the first mode runs FixVals, which returns here at once because VmLevels is
      // still all null.
      ModeSelected = Modes.FirstOrDefault();
    }

    public ObservableCollection<KeyValuePair<E_AlarmMode, string>> Modes
    {
      get { return _Modes; }
      set
      {
        _Modes = value;
        DoPropertyChanged( "Modes" );
      }
    }

    public KeyValuePair<E_AlarmMode, string> ModeSelected
    {
      get => _ModeSelected;
      set
      {
        _ModeSelected = value;
        DoPropertyChanged( "ModeSelected" );
        FixVals();
      }
    }

    public VM_IntVal[] VmLevels = new VM_IntVal[ 8 ];

    /// <summary>
    /// Each preset holds seven values, and index i is written to VmLevels[1 + i], so a preset can
    /// hold at most seven values.
    /// </summary>
    int[] q_galaxy = new int[] { 800, 900, 1200, 1300, 3500, 4500, 19000 };
    int[] q_paradox = new int[] { 700, 700, 1300, 1300, 2600, 2600, 2600 };

    void FixVals()
    {
      // A null Value means a default KeyValuePair, as FirstOrDefault returns on an empty Modes
      // list.
      if ( ModeSelected.Value == null )
      {
        return;
      }

      E_AlarmMode mode = ModeSelected.Key;

      //Kontrola inicializace
      foreach ( VM_IntVal vm in VmLevels )
      {
        if ( vm == null )
        {
          return;
        }
      }

      int[] vals = q_paradox;
      switch ( mode )
      {
        case E_AlarmMode.Galaxy:
          vals = q_galaxy;
          break;
        case E_AlarmMode.Paradox:
          vals = q_paradox;
          break;
        // For any mode other than Galaxy or Paradox, the levels keep their current values.
        default:
          return;
      }

      for ( int i = 0; i < vals.Length; i++ )
      {
        VmLevels[ 1 + i ].ValInt = vals[ i ];
      }
    }

    public void CheckMode()
    {
      //Kontrola inicializace
      foreach ( VM_IntVal vm in VmLevels )
      {
        if ( vm == null )
        {
          return;
        }
      }

      // A mode is set only when all seven levels match its preset exactly; when neither preset
      // matches, the selection stays as it was.
      TrySetMode( q_galaxy, E_AlarmMode.Galaxy );
      TrySetMode( q_paradox, E_AlarmMode.Paradox );
    }

    void TrySetMode( int[] vals, E_AlarmMode am )
    {
      for ( int i = 0; i < vals.Length; i++ )
      {
        if ( VmLevels[ 1 + i ].ValInt != vals[ i ] )
        {
          return;
        }
      }

      // Setting ModeSelected runs FixVals, which writes back the same values the levels already
      // hold.
      ModeSelected = Modes.Where( w => w.Key == am ).SingleOrDefault();
    }
  }
}
