/*
 * Holds an enum value together with a list of its options. Setting EnumType fills MyList with one
 * entry per enum member. Each entry gets a translated label and flags read from attributes on that
 * member. CfgIndex must be set before EnumType to affect DisplayOnlyAtIndex. Each change of Val
 * recomputes IsChanged and adds a read-only "unknown" entry when the value has no option. It then
 * notifies ValEnum and ValEnumString.
 */
namespace IXNEREN.Simuland4.Devices
{
  using System;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Linq;

  using IXNEREN.Share;
  using IXNEREN.Translates;

  public class VM_EnumVal : VM_BaseVal
  {

    public VM_EnumVal()
      : base()
    {
      PropertyChanged += my_PropertyChanged;
      // A null CfgIndex makes DisplayOnlyAtIndex hide nothing.
      CfgIndex = null;
    }

    void my_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if ( e.PropertyName.Equals( "Val" ) )
      {
        CheckIsChanged();
        ShowUnknownValue();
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
      Enum cur = ValEnum;
      if ( cur == null )
      {
        IsChanged = ( ValDef != null );
      }
      else
      {
        IsChanged = !cur.Equals( ValDef );
      }
    }

    private void ShowUnknownValue()
    {
      Enum v = ValEnum;

      // Example: a value with no matching entry gets an extra read-only entry labelled with the
      // Unknown text and the value, so the list can still show it.
      if ( v != null && !MyList.Any( x => x.Value.Equals( v ) ) )
      {
        UnknownValue = new C_Enum_Translate() { Enabled = true, Label = string.Format( "{0}: {1}", TM_Text.Unknown, v ), Value = v, ReadOnly = true };
        // MyList is changed through the application's dispatcher because it is a collection the UI
        // may observe.
        System.Windows.Application.Current.Dispatcher.Invoke( () => { MyList.Add( UnknownValue ); } );
      }
      else
      {
        Enum val = ValEnum;
        System.Windows.Application.Current.Dispatcher.Invoke( () => { MyList.Remove( UnknownValue ); } );
        ValEnum = val;
      }
    }

    bool IsReadOnly( Enum e )
    {
      // The member is looked up by the enum value's name, so this expects the value to be a named
      // member of its type.
      object[] attributes = e.GetType().GetMember( e.ToString() ).SingleOrDefault().GetCustomAttributes( typeof( ValueReadOnlyAttribute ), false );
      return attributes.Length > 0;
    }

    public Enum ValEnum
    {
      get
      {
        // Enum.ToObject with 0 gives the member whose value is 0, or a bare 0 of EnumType if no
        // such member exists; this requires EnumType to be set. Reading ValEnum can therefore
        // write Val and start the change handlers.
        if ( Val == null || "".Equals( Val ) )
        {
          //nastavíme value na nulu, pokud narazíme na null nebo na prázdný string
          Val = Enum.ToObject( EnumType, 0 );
        }

        return (Enum)Val;
      }
      set
      {
        Val = value;
      }
    }

    public string ValEnumString
    {
      get => MyList.FirstOrDefault( x => object.Equals( x.Value, ValEnum ) ).Label;
    }
    Type _EnumType;
    public Type EnumType
    {
      get { return _EnumType; }
      set
      {
        // Assigning the same type returns early, so the list is not rebuilt and any unknown entry
        // stays.
        if ( _EnumType == value )
        {
          return;
        }

        _EnumType = value;
        DoPropertyChanged( "EnumType" );

        MyList.Clear();

        foreach ( Enum v in Enum.GetValues( _EnumType ) )
        {
          //Uložíme formátovaný string
          C_Enum_Translate ecv = new C_Enum_Translate();
          ecv.Value = v;
          ecv.Label = Translate.GetEnumString( v );

          //Je tahle hodnota povolená?
          object[] attributes = v.GetType().GetMember( v.ToString() ).SingleOrDefault().GetCustomAttributes( typeof( ValueDoNotDisplayAttribute ), false );
          ecv.DoNotDisplay = attributes.Length > 0;

          ecv.ReadOnly = IsReadOnly( v );

          if ( v.GetType().GetMember( v.ToString() ).SingleOrDefault().GetCustomAttributes( typeof( DisplayOnlyAtIndex ), false ).Length > 0 )
          {
            DisplayOnlyAtIndex attr2 = (DisplayOnlyAtIndex)v.GetType().GetMember( v.ToString() ).SingleOrDefault().GetCustomAttributes( typeof( DisplayOnlyAtIndex ), true )[ 0 ];
            // Example: a member marked for index 2 is hidden when CfgIndex is 3, and shown when
            // CfgIndex is 2 or null.
            if ( CfgIndex != null && !( attr2.Index == CfgIndex ) )
            {
              ecv.DoNotDisplay = true;
            }
          }

          // Enabled is simply the inverse of DoNotDisplay, so read-only entries still count as
          // enabled.
          ecv.Enabled = !ecv.DoNotDisplay;
          MyList.Add( ecv );
        }
      }
    }

    private ObservableCollection<C_Enum_Translate> _MyList = new ObservableCollection<C_Enum_Translate>();

    public ObservableCollection<C_Enum_Translate> MyList
    {
      get
      {
        return _MyList;
      }
      set
      {
        _MyList = value;
        DoPropertyChanged( "MyList" );
      }
    }

    public C_Enum_Translate UnknownValue { get; set; }
    public int? CfgIndex { get; set; }
  }
}
