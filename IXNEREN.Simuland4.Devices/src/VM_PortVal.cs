/*
 * Holds a port number in Val and builds a list of choices from PortNames and PortRemap when
 * CreateList is assigned. The list always ends with a "--" entry carrying EmptyVal. Changes of Val
 * or ValDef recompute IsChanged and notify ValInt.
 */
namespace IXNEREN.Simuland4.Devices
{
  using System.Collections.ObjectModel;

  using IXNEREN.Share;
  using IXNEREN.Translates;

  public class VM_PortVal : VM_BaseVal
  {
    public string[] PortNames;
    /// <summary>
    /// PortRemap is read at the same index as PortNames, so it needs at least as many entries.
    /// </summary>
    public int[] PortRemap;

    private ObservableCollection<C_Int_Translate> _MyList = new ObservableCollection<C_Int_Translate>();
    public int EmptyVal = 15;

    public VM_PortVal()
    {
      PropertyChanged += my_PropertyChanged;
    }

    void my_PropertyChanged( object sender, System.ComponentModel.PropertyChangedEventArgs e )
    {
      if ( e.PropertyName.Equals( "Val" ) )
      {
        DoPropertyChanged( "ValInt" );
        IsChanged = !object.Equals( Val, ValDef );
      }
      else if ( e.PropertyName.Equals( "ValDef" ) )
      {
        IsChanged = !object.Equals( ValDef, Val );
      }
    }

    public int ValInt
    {
      get
      {
        // The cast requires Val to hold an int.
        return (int)Val;
      }

      set
      {
        Val = value;
      }
    }

    public ObservableCollection<C_Int_Translate> MyList
    {
      get { return _MyList; }
      set
      {
        _MyList = value;
        DoPropertyChanged( "MyList" );
      }
    }

    /// <summary>
    /// This property can only be written: any assigned value rebuilds MyList, and the value itself
    /// is ignored. PortNames and PortRemap must be set first.
    /// </summary>
    public bool CreateList
    {
      set
      {
        MyList.Clear();
        for ( int i = 0; i < PortNames.Length; i++ )
        {
          C_Int_Translate enval = new C_Int_Translate();
          enval.Value = PortRemap[ i ];
          enval.Label = PortNames[ i ];
          // Example: with EmptyVal 15, a port remapped to 15 or above is left out, so only the
          // single "--" entry carries the empty value.
          if ( enval.Value < EmptyVal )
          {
            MyList.Add( enval );
          }
        }

        C_Int_Translate env = new C_Int_Translate();
        env.Value = EmptyVal;
        env.Label = "--";
        MyList.Add( env );
      }
    }
  }
}
