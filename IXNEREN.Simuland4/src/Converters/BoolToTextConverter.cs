/*
 * Turns a boolean into status text for a one-way binding: true gives "OK", false gives "FAIL", and
 * null or any non-boolean value gives "?".
 */
using System;

namespace IXNEREN.Simuland4.Converters
{
  public class BoolToTextConverter : System.Windows.Data.IValueConverter
  {
    #region IValueConverter Members

    public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
    {
      if( value is bool? )
      {
        bool? b = (bool?)value;
        if( b != null )
        {
          if( b == true )
            return "OK";
          else
            return "FAIL";
        }
      }

      return "?";
    }

    /// <summary>
    /// Converting back always throws, with a message built from the current stack frame's file name
    /// and line number.
    /// </summary>
    public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
    {
      throw new NotImplementedException( "File: " + new System.Diagnostics.StackTrace( true ).GetFrame( 0 ).GetFileName()
                                           + "\r\n" + "Line: " + new System.Diagnostics.StackTrace( true ).GetFrame( 0 ).GetFileLineNumber().ToString() );
    }

    #endregion
  }
}
