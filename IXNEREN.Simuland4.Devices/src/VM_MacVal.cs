/*
 * Wraps a MAC address value for binding: a change to Val re-raises ValMacAddr and recomputes
 * IsChanged against ValDef, and a change to ValDef recomputes IsChanged as well. IpVisibility and
 * LabelVisibility are complements backed by one field, so setting IpVisibility notifies both.
 */
namespace IXNEREN.Simuland4.Devices
{
  using System.ComponentModel;
  using System.Net.NetworkInformation;
  using System.Windows;

  using IXNEREN.Share;

  /// <summary>
  /// View-model for a MAC address; Val may hold a PhysicalAddress or a MacAddr.
  /// </summary>
  public class VM_MacVal : VM_BaseVal
  {
    public VM_MacVal()
      : base()
    {
      PropertyChanged += my_PropertyChanged;

      // Starting collapsed makes LabelVisibility start as Visible.
      IpVisibility = Visibility.Collapsed;
    }

    void my_PropertyChanged( object sender, PropertyChangedEventArgs e )
    {
      if ( e.PropertyName.Equals( "Val" ) )
      {
        DoPropertyChanged( "ValMacAddr" );
        IsChanged = !object.Equals( Val, ValDef );
      }
      else if ( e.PropertyName.Equals( "ValDef" ) )
      {
        IsChanged = !object.Equals( ValDef, Val );
      }
    }

    public MacAddr ValMacAddr
    {
      get
      {
        // A user-defined conversion cannot apply from object, so Val is first cast to
        // PhysicalAddress before the conversion to MacAddr.
        if ( Val is PhysicalAddress )
        {
          return (MacAddr)(PhysicalAddress)Val;
        }
        else
        {
          // Any value that is neither a PhysicalAddress nor a MacAddr throws InvalidCastException
          // here.
          return (MacAddr)Val;
        }
      }
      set => Val = value;
    }

    Visibility _IpVisibility;
    public Visibility IpVisibility
    {
      get => _IpVisibility;
      set
      {
        _IpVisibility = value;
        DoPropertyChanged( "IpVisibility" );
        // LabelVisibility is computed from the same field, so it needs its own notification.
        DoPropertyChanged( "LabelVisibility" );
      }
    }

    /// <summary>
    /// The label is shown exactly when the IP part is not visible.
    /// </summary>
    public Visibility LabelVisibility
    {
      get
      {
        if ( this._IpVisibility != Visibility.Visible )
        {
          return Visibility.Visible;
        }

        return Visibility.Collapsed;
      }
    }
  }
}
