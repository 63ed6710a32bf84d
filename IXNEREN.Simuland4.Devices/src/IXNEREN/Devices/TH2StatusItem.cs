/*
 * Holds temperature and humidity for one serial number as decimal items at columns 16384 and 16388
 * under the shared .10.30 base, both read through AsnToDecimalConverter(1).
 */
#region using
using System.Windows.Controls;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.SnmpSharpNet;
using IXNEREN.Devices.Convertors;
#endregion

namespace IXNEREN.Devices
{
  public class TH2StatusItem : StatusItemBase
  {
      #region Ctor
      public TH2StatusItem(string serialNumber)
      {
        Temperature = new RWItem<decimal>(new AsnToDecimalConverter(1))
        {
          Oid = new Oid(string.Format("{0}.{1}.16384.100.0", _oidBase_direct, serialNumber))
        };
        
        Humidity = new RWItem<decimal>(new AsnToDecimalConverter(1))
        {
          Oid = new Oid(string.Format("{0}.{1}.16388.100.0", _oidBase_direct, serialNumber))
        };
      } 
      #endregion
    #region Fields
    /// <summary>
    /// Derived the same way as in the other status items, by appending .10.30 to the inherited
    /// _oidBase.
    /// </summary>
    private static readonly string _oidBase_direct = string.Format("{0}.10.30", _oidBase);
    #endregion
    #region Properties

    public RWItem<decimal> Temperature { get; set; }
    public RWItem<decimal> Humidity { get; set; }
    #endregion
  }
}
