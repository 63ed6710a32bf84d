/*
 * Reads and writes an on/off flag over SNMP at OID "1.100.<TrapOidBase>.<Index>", with Index 0 by
 * default. Reading yields true only for the value 1, and writing sends 1 for true and 2 for false,
 * so any other read value, 2 included, counts as off.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
  /// <summary>
  /// DST cteci prvky polohove struktury
  /// </summary>
  public class PgmTrapSnmpEnable : PgmProtocol
  {
    protected string TrapOidBase;

    protected int Index;

    public PgmTrapSnmpEnable(string trapOidBase, int idx)
    {
      TrapOidBase = trapOidBase;
      Index = idx;
    }

    public PgmTrapSnmpEnable(string trapOidBase)
      : this(trapOidBase,0)
    {

    }

    protected override object ReadObject()
    {
      int v = 0;
      v = (int)Con.SnmpGetIxneren(string.Format("1.100.{0}.{1}",TrapOidBase,Index), v);
      return (v == 1);
    }

    protected override void WriteObject(object o)
    {
      int v = (bool)o==true ? 1 : 2;
      Con.SnmpSetIxneren(string.Format("1.100.{0}.{1}", TrapOidBase, Index), v);
    }
  }
}
