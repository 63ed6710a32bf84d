/*
 * Holds temperature and humidity as decimal read/write items at the .10.0 and .10.1 children of a
 * fixed base OID, each read through AsnToDecimalConverter(1).
 */
#region using
using IXNEREN.Devices.Convertors;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.SnmpSharpNet; 
#endregion

namespace IXNEREN.Devices
{
  public class ModbusStatus : BaseNewConfig
  {
    #region Ctor
    public ModbusStatus()
    {
      Temperature = new RWItem<decimal>(new AsnToDecimalConverter(1))
      {
        Oid = new Oid(string.Format("{0}.10.0", _oidBase))
      };
      Humidity = new RWItem<decimal>(new AsnToDecimalConverter(1))
      {
        Oid = new Oid(string.Format("{0}.10.1", _oidBase))
      };
    }
    #endregion
    #region Fileds
    /// <summary>
    /// The format string has no placeholder, so the field's value is the literal OID string as
    /// written.
    /// </summary>
    private static readonly string _oidBase = string.Format("1.3.6.1.4.1.38616.1.8.10.25.1", _oidBase);
    #endregion
    #region Properties

    public RWItem<decimal> Temperature { get; set; }
    public RWItem<decimal> Humidity { get; set; }
    #endregion
  }
}
