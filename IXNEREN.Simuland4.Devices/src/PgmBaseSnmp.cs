/*
 * Reads and writes one typed value over SNMP through Con, at a dotted identifier built from an
 * offset array and an optional table index. The Type given at construction picks the conversion in
 * ReadObject and WriteObject. Types other than bool, int, IpAddr and string read as null and write
 * nothing.
 */
using ShareIxneren;
using System;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
  public class PgmBaseSnmp : PgmProtocol
  {
    protected int[] DataOffset;
    protected int Index = -1;
    protected Type Type;

    public PgmBaseSnmp(int idx, int[] d, Type type)
    {
      DataOffset = d;
      Index = idx;
      Type = type;
    }

    protected override object ReadObject()
    {
      //WD:N

      if (Type == typeof(bool))
      {
        int dt = 0;
        dt = (int)Con.SnmpGetIxneren(GetOid(), dt);
        // Booleans travel as integers: only 1 reads as true, and WriteObject sends 1 for true and
        // 2 for false.
        return (dt == 1);
      }
      else if (Type == typeof(int))
      {
        int i = 0;
        i = (int)Con.SnmpGetIxneren(GetOid(), 1);
        return i;
      }
      else if (Type == typeof(IpAddr))
      {
        IpAddr ip = new IpAddr();
        ip = (IpAddr)Con.SnmpGetIxneren(GetOid(), ip);
        return ip;
      }
      else if (Type == typeof(string))
      {
        string s = "";
        s = (string)Con.SnmpGetIxneren(GetOid(), s);
        return s;
      }
      return null;
    }
    protected override void WriteObject(object o)
    {
      //WD:N
      if (Type == typeof(bool))
      {
        int dt = ((bool)o) ? 1 : 2;
        Con.SnmpSetIxneren(GetOid(), dt);
      }
      else if (Type == typeof(int))
      {
        Con.SnmpSetIxneren(GetOid(), (int)o);
      }
      else if (Type == typeof(IpAddr))
      {
        Con.SnmpSetIxneren(GetOid(), (IpAddr)o);
      }
      else if (Type == typeof(string))
      {
        Con.SnmpSetIxneren(GetOid(), (string)o);
      }
    }
    protected string GetOid()
    {
      StringBuilder sb = new StringBuilder();

      foreach (int d in DataOffset)
      {
        sb.Append(string.Format("{0}.", d));
      }

      if (Index != -1)
      {
        sb.Append(string.Format("{0}.", Index));
      }
      sb.Remove(sb.Length - 1, 1);

      return sb.ToString();
    }
  }
}
