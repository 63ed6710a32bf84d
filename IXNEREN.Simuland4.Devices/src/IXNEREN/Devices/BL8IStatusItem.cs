/*
 * Builds the read/write items for one serial number: five single output flags, one packed outputs
 * value and eight resistance values. Each item's OID is made of the shared base, the serial number
 * and a per-item suffix. The constructor hooks the packed Outputs item so that each change to its
 * Value or Exception is passed on to Output1 through Output5. This keeps the single flags in step
 * with one bulk read.
 */
#region using
using System;
using IXNEREN.Devices.Convertors;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.SnmpSharpNet;
using System.ComponentModel;   
#endregion

namespace IXNEREN.Devices
{
  public class BL8IStatusItem : StatusItemBase
  {
    #region Ctor
    public BL8IStatusItem(string serialNumber)
    {
      // Example: with serial number "12" this OID is {_oidBase_direct}.12.4097.1.0, and Output2 to
      // Output5 differ only in the part before the final .0, which runs from 2 to 5.
      Output1 = new RWItem<bool>
      {
        Oid = new Oid(string.Format("{0}.{1}.4097.1.0", _oidBase_direct, serialNumber))
      };
      Output2 = new RWItem<bool>
      {
        Oid = new Oid(string.Format("{0}.{1}.4097.2.0", _oidBase_direct, serialNumber))
      };
      Output3 = new RWItem<bool>
      {
        Oid = new Oid(string.Format("{0}.{1}.4097.3.0", _oidBase_direct, serialNumber))
      };
      Output4 = new RWItem<bool>
      {
        Oid = new Oid(string.Format("{0}.{1}.4097.4.0", _oidBase_direct, serialNumber))
      };
      Output5 = new RWItem<bool>
      {
        Oid = new Oid(string.Format("{0}.{1}.4097.5.0", _oidBase_direct, serialNumber))
      };
      // Read as one value and turned into a bool array by the converter; the handler hooked below
      // copies its first five elements onto Output1 to Output5.
      Outputs = new RWItem<bool[]> {
        Oid = new Oid(string.Format("{0}.{1}.4097.101.0", _oidBase_direct, serialNumber)),
        Converter = new OctetStringToBoolArrayConverter()
      };

      // The eight resistance items use consecutive columns 9220 to 9227, all ending in .100.0, so
      // ResistanceN sits at column 9219 + N.
      Resistance1 = new RWItem<int>
      {
        Oid = new Oid(string.Format("{0}.{1}.9220.100.0", _oidBase_direct, serialNumber))
      };
      Resistance2 = new RWItem<int>
      {
        Oid = new Oid(string.Format("{0}.{1}.9221.100.0", _oidBase_direct, serialNumber))
      };
      Resistance3 = new RWItem<int>
      {
        Oid = new Oid(string.Format("{0}.{1}.9222.100.0", _oidBase_direct, serialNumber))
      };
      Resistance4 = new RWItem<int>
      {
        Oid = new Oid(string.Format("{0}.{1}.9223.100.0", _oidBase_direct, serialNumber))
      };
      Resistance5 = new RWItem<int>
      {
        Oid = new Oid(string.Format("{0}.{1}.9224.100.0", _oidBase_direct, serialNumber))
      };
      Resistance6 = new RWItem<int>
      {
        Oid = new Oid(string.Format("{0}.{1}.9225.100.0", _oidBase_direct, serialNumber))
      };
      Resistance7 = new RWItem<int>
      {
        Oid = new Oid(string.Format("{0}.{1}.9226.100.0", _oidBase_direct, serialNumber))
      };
      Resistance8 = new RWItem<int>
      {
        Oid = new Oid(string.Format("{0}.{1}.9227.100.0", _oidBase_direct, serialNumber))
      };

      // Must run after Outputs is assigned above, since it subscribes to that instance; an item
      // later put in Outputs through its setter is not hooked.
      HookMultipleReadingHandlers();
    } 
    #endregion
    #region Fields
    /// <summary>
    /// Static, and made by appending .10.30 to the inherited _oidBase; every OID in this class
    /// starts with it.
    /// </summary>
    private static readonly string _oidBase_direct = string.Format("{0}.10.30", _oidBase);
    #endregion
    #region Properties
    public RWItem<bool> Output1 { get; set; }
    public RWItem<bool> Output2 { get; set; }
    public RWItem<bool> Output3 { get; set; }
    public RWItem<bool> Output4 { get; set; }
    public RWItem<bool> Output5 { get; set; }
    public RWItem<bool[]> Outputs { get; set; }

    public RWItem<int> Resistance1 { get; set; }
    public RWItem<int> Resistance2 { get; set; }
    public RWItem<int> Resistance3 { get; set; }
    public RWItem<int> Resistance4 { get; set; }
    public RWItem<int> Resistance5 { get; set; }
    public RWItem<int> Resistance6 { get; set; }
    public RWItem<int> Resistance7 { get; set; }
    public RWItem<int> Resistance8 { get; set; }
    #endregion

    #region Private
    private void HookMultipleReadingHandlers()
    {
      Outputs.PropertyChanged += Outputs_PropertyChanged;
    }
    #region Methords
    /// <summary>
    /// Only the "Value" and "Exception" notifications are acted on; other property names are
    /// ignored.
    /// </summary>
    protected virtual void Outputs_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Value")
      {
        try
        {
          // OverrideValue stores each flag directly and raises that item's own Value notification.
          // If the array has fewer than five elements, the outputs before the missing index are
          // updated and the rest keep their old values, because the IndexOutOfRangeException is
          // swallowed; a null array is swallowed the same way.
          bool[] val = (bool[])Outputs.Value;
          Output1.OverrideValue = val[0];
          Output2.OverrideValue = val[1];
          Output3.OverrideValue = val[2];
          Output4.OverrideValue = val[3];
          Output5.OverrideValue = val[4];
        }
        catch (Exception)
        {
        }
      }
      else if (e.PropertyName == "Exception")
      {
        // The same exception object goes to all five outputs, so a failed bulk read shows as
        // failed on each single output, and a null clears them all.
        var ex = Outputs.Exception;
        Output1.Exception = ex;
        Output2.Exception = ex;
        Output3.Exception = ex;
        Output4.Exception = ex;
        Output5.Exception = ex;
      }
    }
    #endregion
    #endregion
  }
  

}
