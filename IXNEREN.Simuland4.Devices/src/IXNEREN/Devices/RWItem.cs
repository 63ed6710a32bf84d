/*
 * Non-generic base of a read/write item, carrying an OID, a converter, a read PDU type and an
 * access setting, with the value and exception left to subclasses.
 */
#region using
using System;
using System.Windows.Data;
using IXNEREN.Simuland4.SnmpSharpNet;
using IXNEREN.Simuland4;
using IXNEREN.Simuland4.Devices; 
#endregion

namespace IXNEREN.Devices
{

  public abstract class RWItem
  {
    #region Properties
    public IValueConverter Converter { get; set; }
    public Oid Oid { get; set; }
    public PduType ReadPduType { get; set; }
    public Access Access { get; set; }
    public abstract object Value { get; set; }
    private object _newValue;
    public object NewValue { get { return _newValue;}
      set
      {
        // A NewValue equal to the current Value is stored as null, so a non-null NewValue marks a
        // real pending change.
        if (object.Equals(value, Value))
        {
          _newValue = null;
          return;
        }
        _newValue = value;
      }
    }
    public abstract Exception Exception { get; set; }
    #endregion
    public override string ToString()
    {
      return Exception != null ? string.Empty : Value.ToString();
    }
  
  }

}
