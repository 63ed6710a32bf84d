/*
 * Shows a MultiBools value as a list of VM_BoolVal children and keeps the two in step both ways. A
 * change of Val or ValDef rebuilds the children from the value, reusing existing children by
 * index. An edit in a child is copied into a clone of the value, and the clone is written back to
 * Val, which triggers another rebuild.
 */
namespace IXNEREN.Simuland4.Devices
{
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Linq;

  using IXNEREN.Share;
  public class VM_BoolMultiVal : VM_BaseVal
  {
    public VM_BoolMultiVal()
      : base()
    {
      PropertyChanged += my_PropertyChanged;
    }

    void my_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if ( e.PropertyName.Equals( "Val" ) )
      {
        DoPropertyChanged( "ValMultiBools" );
        CheckUpdate();
      }
      else if ( e.PropertyName.Equals( "ValDef" ) )
      {
        CheckUpdate();
      }
    }

    private void CheckUpdate()
    {
      MultiBools mee = (MultiBools)Val;
      MultiBools def = (MultiBools)ValDef;

      // Handlers are detached while the children are updated, so that setting a child's Val does
      // not echo back into this value through vm_PropertyChanged.
      foreach ( VM_BoolVal vm in MyItems )
      {
        vm.PropertyChanged -= vm_PropertyChanged;
      }

      if ( mee == null )
      {
        MyItems.Clear();
        IsChanged = ( mee != null );
        return;
      }

      //vmEnumValMultis.Count není znám

      for ( int i = 0; i < mee.Count; i++ )
      {
        MultiBool emee = mee[ i ];
        VM_BoolVal vm = null;
        // Example: with 2 children and 3 items, items 0 and 1 reuse the existing children and item
        // 2 gets a new one.
        if ( MyItems.Count() <= i )
        {
          //přidat nové vm
          vm = new VM_BoolVal();
          MyItems.Add( vm );
        }
        else
        {
          //použí se vm na správném indexu
          vm = MyItems[ i ];
        }

        vm.Label = emee.Name;
        vm.Val = emee.Value;
        if ( def != null )
        {
          // The default is read at the same index i, so ValDef needs at least as many items as the
          // current value.
          vm.ValDef = def[ i ].Value;
        }
      }

      //nesmí se odstranovat zleva
      while ( MyItems.Count() > mee.Count )
      {
        // Surplus children are taken from index mee.Count each time, so the remaining children
        // keep their indexes; with 5 children and 3 items, the children at indexes 3 and 4 are
        // removed.
        VM_BoolVal vm = MyItems[ mee.Count ];
        MyItems.Remove( vm );
      }

      foreach ( VM_BoolVal vm in MyItems )
      {
        vm.PropertyChanged += vm_PropertyChanged;
      }

      IsChanged = !Val.Equals( ValDef );
    }

    void vm_PropertyChanged( object sender, PropertyChangedEventArgs e )
    {
      //byl změněn některý z enumvalů uvnitř
      VM_BoolVal vm = (VM_BoolVal)sender;

      // The child's index in MyItems is the index of the item it stands for, because the rebuild
      // keeps them aligned.
      int MyIndex = MyItems.IndexOf( vm );

      // A clone is edited so that it can be compared with the current value; Val is written only
      // on a real difference.
      MultiBools mee = (MultiBools)ValMultiBools.Clone();
      mee[ MyIndex ].Value = vm.ValBool.Value;
      if ( !ValMultiBools.Equals( mee ) )
      {
        ValMultiBools = mee;
      }
    }

    private ObservableCollection<VM_BoolVal> _MyItems = new ObservableCollection<VM_BoolVal>();
    public ObservableCollection<VM_BoolVal> MyItems
    {
      get
      {
        return _MyItems;
      }
    }

    public MultiBools ValMultiBools
    {
      get { return (MultiBools)Val; }
      set { Val = value; }
    }
  }
}
