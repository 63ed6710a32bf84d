/*
 * Holds a button kind in ButEnum, and Exe raises ButtonClick with this object as sender and empty
 * event data.
 */
namespace IXNEREN.Simuland4.Devices
{
  using System;
  using IXNEREN.Share;

  public class VM_ButtonVal : VM_BaseVal
  {
    private ValueButtonEnum _ButEnum;

    public VM_ButtonVal()
      : base()
    {
    }

    public event EventHandler ButtonClick;
    public void Exe()
    {
      ButtonClick?.Invoke( this, new EventArgs() );
    }

    public ValueButtonEnum ButEnum
    {
      get => _ButEnum;
      set
      {
        _ButEnum = value;
        DoPropertyChanged( "ButEnum" );
      }
    }
  }
}
