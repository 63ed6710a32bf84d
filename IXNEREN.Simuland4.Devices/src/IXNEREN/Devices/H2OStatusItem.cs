/*
 * Builds two integer read/write items, State and Percentage, for one serial number at columns
 * 12288 and 12289 under the shared .10.30 base. No converter is passed, so each uses the default
 * int converter.
 */
#region using
using IXNEREN.Devices.Convertors;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.SnmpSharpNet; 
#endregion

namespace IXNEREN.Devices
{
  public class H2OStatusItem : StatusItemBase
  {
    #region Ctor
    public H2OStatusItem(string serialNumber)
    {
      State = new RWItem<int>
      {
        Oid = new Oid(string.Format("{0}.{1}.12288.100.0", _oidBase_direct, serialNumber))
      };


      Percentage = new RWItem<int>
      {
        Oid = new Oid(string.Format("{0}.{1}.12289.100.0", _oidBase_direct, serialNumber))
      };

    } 
    #endregion
  
    #region Fields
    private static readonly string _oidBase_direct = string.Format("{0}.10.30", _oidBase);
    #endregion
    #region Properties
    public RWItem<int> State { get; set; }
    public RWItem<int> Percentage { get; set; } 
    #endregion
  }
}
