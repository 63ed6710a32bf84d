/*
 * Shows a MultiEnums value as a list of VM_EnumVal children and keeps the two in step both ways. A
 * change of Val or ValDef rebuilds the children from the value by index: existing children are
 * reused, missing ones are added, and extra ones are dropped from the end. An edit in a child is
 * copied into a clone of the value. The clone is written back to Val only when it differs, which
 * starts another rebuild.
 */
namespace IXNEREN.Simuland4.Devices
{
  using System;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Linq;

  using IXNEREN.Share;
  public class VM_EnumMultiVal : VM_BaseVal
  {
    public VM_EnumMultiVal()
      : base()
    {
      PropertyChanged += my_PropertyChanged;
    }

    void my_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if ( e.PropertyName.Equals( "Val" ) )
      {
        DoPropertyChanged( "ValMultiEnums" );
        CheckUpdate();
      }
      else if ( e.PropertyName.Equals( "ValDef" ) )
      {
        CheckUpdate();
      }
    }

    private void CheckIsChanged()
    {
      MultiEnums cur = ValMultiEnums;
      if ( cur == null )
      {
        // With no current value, the value counts as changed only when a default exists.
        IsChanged = ( ValDef != null );
      }
      else
      {
        IsChanged = !cur.Equals( ValDef );
      }
    }

    private void CheckUpdate()
    {
      MultiEnums mee = (MultiEnums)Val;
      MultiEnums def = (MultiEnums)ValDef;

      // Handlers are detached during the update, so setting a child's EnumType, Val or ValDef does
      // not write back into this value.
      foreach ( VM_EnumVal vm in MyItems )
      {
        vm.PropertyChanged -= vm_PropertyChanged;
      }

      if ( mee == null )
      {
        MyItems.Clear();
        CheckIsChanged();
        return;
      }

      //vmEnumValMultis.Count není znám

      for ( int i = 0; i < mee.Count; i++ )
      {
        MultiEnum emee = mee[ i ];
        VM_EnumVal vmEnum = null;
        if ( MyItems.Count() <= i )
        {
          //přidat nové vm
          vmEnum = new VM_EnumVal();
          MyItems.Add( vmEnum );
        }
        else
        {
          //použí se vm na správném indexu
          vmEnum = MyItems[ i ];
        }

        vmEnum.Label = emee.Name;
        // EnumType is taken from the item's runtime type and set before Val, so the child's option
        // list exists when the value is checked against it.
        vmEnum.EnumType = emee.Value.GetType();
        vmEnum.Val = emee.Value;
        if ( def != null )
        {
          // The default is read at the same index, so ValDef must have at least as many items as
          // Val.
          vmEnum.ValDef = def[ i ].Value;
        }
      }

      //nesmí se odstranovat zleva
      while ( MyItems.Count() > mee.Count )
      {
        // Example: with 4 children and 2 items, the loop removes the child at index 2 twice, so
        // the children at indexes 0 and 1 stay.
        VM_EnumVal vm = MyItems[ mee.Count ];
        MyItems.Remove( vm );
      }

      foreach ( VM_EnumVal vm in MyItems )
      {
        vm.PropertyChanged += vm_PropertyChanged;
      }

      CheckIsChanged();
    }

    void vm_PropertyChanged( object sender, PropertyChangedEventArgs e )
    {
      //byl změněn některý z enumvalů uvnitř
      VM_EnumVal vm = (VM_EnumVal)sender;

      int MyIndex = MyItems.IndexOf( vm );

      // The clone is edited so the old and new values can be compared; Val is set only on a real
      // difference.
      MultiEnums mee = (MultiEnums)ValMultiEnums.Clone();
      mee[ MyIndex ].Value = vm.ValEnum;
      if ( !ValMultiEnums.Equals( mee ) )
      {
        ValMultiEnums = mee;
      }
    }

    private ObservableCollection<VM_EnumVal> _MyItems = new ObservableCollection<VM_EnumVal>();
    public ObservableCollection<VM_EnumVal> MyItems
    {
      get
      {
        return _MyItems;
      }
    }

    public MultiEnums ValMultiEnums
    {
      get { return (MultiEnums)Val; }
      set { Val = value; }
    }
  }
}
