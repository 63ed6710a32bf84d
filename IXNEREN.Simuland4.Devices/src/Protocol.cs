/*
 * Base for reading and writing device values: Read and Write store the given connection in Con and
 * then call the virtual ReadObject or WriteObject, which throw unless a subclass overrides them.
 */
using System;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
  public class Protocol
  {
    protected Connection Con;

    protected virtual object ReadObject()
    {
      throw new Exception("Can't read!");
    }
    protected virtual void WriteObject(object o)
    {
      throw new Exception("Can't write!");
    }

    public object Read(Connection c)
    {
      Con = c;
      return ReadObject();
    }

    public void Write(Connection c, object val)
    {
      Con = c;
      WriteObject(val);
    }


  }
}
