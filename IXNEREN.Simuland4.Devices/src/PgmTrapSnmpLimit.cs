/*
 * Reads and writes a plain integer over SNMP at OID "1.<TrapOidBase>.<Index>", with Index
 * defaulting to 0. Unlike PgmTrapSnmpEnable there is no "100" segment, and the value passes
 * through unchanged. Write throws InvalidCastException unless it is given a boxed int.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
  /// <summary>
  /// DST cteci prvky polohove struktury
  /// </summary>
  public class PgmTrapSnmpLimit : PgmProtocol
  {
    protected string TrapOidBase;

    protected int Index;

    public PgmTrapSnmpLimit(string trapOidBase, int idx)
    {
      TrapOidBase = trapOidBase;
      Index = idx;
    }

    public PgmTrapSnmpLimit(string trapOidBase)
      : this(trapOidBase, 0)
    {

    }

    protected override object ReadObject()
    {
      int v = 0;
      v = (int)Con.SnmpGetIxneren(string.Format("1.{0}.{1}", TrapOidBase, Index), v);
      return v;
    }

    protected override void WriteObject(object o)
    {
      int v = (int)o;
      Con.SnmpSetIxneren(string.Format("1.{0}.{1}", TrapOidBase, Index), v);
    }
  }
}
