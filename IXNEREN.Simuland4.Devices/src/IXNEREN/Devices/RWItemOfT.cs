/*
 * Typed read/write item that picks a converter for T, stores incoming values as T and raises
 * PropertyChanged for "Value" and "Exception". Owners can react to these notifications, as
 * BL8IStatusItem does for its packed outputs.
 */
#region using
using System;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Windows.Data;
using IXNEREN.Devices;
using IXNEREN.Devices.Convertors;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.SnmpSharpNet; 
#endregion
namespace IXNEREN.Devices
{
  public class RWItem<T> : RWItem, INotifyPropertyChanged
  {
    #region Ctor
    public RWItem()
    {
      Converter = SelectDefaultConverter();
    }

    public RWItem(IValueConverter converter)
    {
      Converter = converter;
    } 
    #endregion

    /// <summary>
    /// Types are checked in order and compared exactly, so bool and bool? share one converter,
    /// while int? or any unlisted type gets null and its values are then stored by a plain cast.
    /// </summary>
    IValueConverter SelectDefaultConverter()
    {
      
      if (typeof(T) == typeof(bool) || typeof(T) == typeof(bool?))
      {
        return new AsnToBoolConverter();
      }
      else if (typeof(T) == typeof(int))
      {
        return new AsnToIntConverter();
      }
      else if (typeof(T) == typeof(uint))
      {
        return new AsnToUIntConverter();
      }
      else if (typeof(T) == typeof(decimal))
      {
        return new AsnToDecimalConverter();
      }
      else if (typeof(T) == typeof(string))
      {
        return new AsnToStringConverter();
      }
      else if (typeof(T) == typeof(PhysicalAddress))
      {
        return new AsnToPhysicalAddressConverter();
      }
      else if (typeof(T) == typeof(MacAddr))
      {
        return new AsnToMacAddrConverter();
      }
      else if (typeof(T) == typeof(IpAddr))
      {
        return new AsnToIpAddrConverter();
      }
      else if (typeof(T) == typeof(byte[]))
      {
        return new AsnToByteArrayConverter();
      }
      else if(typeof(T).IsEnum)
      {
        return new AsnToEnumConverter();
      }

      return null;
    }

    #region Properties
    public override object Value
    {
      get
      {
        return _value;
      }
      set
      {
        // A null resets the item to default(T) without raising PropertyChanged, so listeners do
        // not see the reset.
        if (value == null)
        {
          _value = default(T);
          return;
        }

        if (Converter != null)
        {
          // A value already of type T, or assignable to it, is stored as it is; anything else goes
          // through the converter to become T.
          if (typeof(T).IsAssignableFrom(value.GetType()))
            _value = (T)value;
          else
            _value = (T)Converter.Convert(value, typeof(T), null, System.Globalization.CultureInfo.CurrentCulture);
        }
        else
          _value = (T)value;
        // Raised even when the new value equals the old one, since no comparison is made.
        DoPropertyChanged("Value");
      }
    }


    private T _value;

    public override Exception Exception
    {
      get { return _exception; }
      set
      {
        // Setting the same exception object again raises nothing.
        if (Equals(value, _exception)) return;
        _exception = value;
        DoPropertyChanged("Exception");
      }
    }

    private Exception _exception;

    /// <summary>
    /// use for code logic
    /// </summary>
    public T OverrideValue { set { _value = value; DoPropertyChanged("Value"); } }
    #endregion

    #region INotifyPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;
    protected void DoPropertyChanged(string name)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(name));
      }
    }
    #endregion
  }
}
