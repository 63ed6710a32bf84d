using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using IXNEREN.Projects;

namespace IXNEREN.Simuland4.Converters
{
  public class FwOfferConverter : System.Windows.Data.IValueConverter
  {
    public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
    {
      if( value == null )
        return false;
      // Any IXNEREN device in the list decides the result: true only if every one of them offers a
      // firmware upgrade. A value that is not IEnumerable throws here.
      if( ( value as IEnumerable ).OfType<Cfg_DeviceIxnerenFound>().Any() )
        return ( value as IEnumerable ).OfType<Cfg_DeviceIxnerenFound>().All( x => x.OfferFwForUpgrade );
      // Mios devices are checked only when there are no IXNEREN devices, and any Mios device is
      // enough to return true.
      if( ( value as IEnumerable ).OfType<Cfg_DeviceMiosFound>().Any() )
        return true;
      return false;
    }
    public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture ) { throw new NotImplementedException(); }
  }
}
