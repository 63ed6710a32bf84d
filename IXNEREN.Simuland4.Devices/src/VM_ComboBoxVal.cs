/*
 * Wraps Val for a combo box: ValEnum is Val under another name, and ValEnumString finds its label
 * in MyList. Changes of Val or ValDef recompute IsChanged, and a change of Val also notifies the
 * two dependent properties.
 */
namespace IXNEREN.Simuland4.Devices
{
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Linq;
  using IXNEREN.Share;

  public class VM_ComboBoxVal : VM_BaseVal
  {
    public VM_ComboBoxVal()
      : base()
    {
      PropertyChanged += my_PropertyChanged;
    }


    void my_PropertyChanged( object sender, PropertyChangedEventArgs e )
    {
      if ( e.PropertyName.Equals( "Val" ) )
      {
        CheckIsChanged();
        DoPropertyChanged( "ValEnum" );
        DoPropertyChanged( "ValEnumString" );
      }
      else if ( e.PropertyName.Equals( "ValDef" ) )
      {
        CheckIsChanged();
      }
    }

    private void CheckIsChanged()
    {
      // object.Equals accepts null on either side, so Val and ValDef both null count as unchanged.
      IsChanged = !object.Equals( Val, ValDef );
    }

    public object ValEnum
    {
      get => Val;
      set
      {
        Val = value;
      }
    }

    public string ValEnumString
    {
      get
      {
        if ( MyList != null )
        {
          C_Enum_Translate ret = MyList.FirstOrDefault( x => object.Equals( x.Value, Val ) );
          if ( ret != null )
          {
            return ret.Label;
          }
        }

        // If MyList has no entry for Val, the raw value's ToString is shown, or null when Val is
        // null.
        return ValEnum?.ToString();
      }
    }

    private ObservableCollection<C_Enum_Translate> _MyList = new ObservableCollection<C_Enum_Translate>();
    public ObservableCollection<C_Enum_Translate> MyList
    {
      get => _MyList;
      set
      {
        _MyList = value;
        DoPropertyChanged( "MyList" );
      }
    }
  }
}
