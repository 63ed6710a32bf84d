/*
 * Adds nothing to PgmVirtual and passes any constructor arguments straight to it.
 */
using Serilog;

namespace IXNEREN.Simuland4.Devices
{
  public class PgmDummy : PgmVirtual
  {

    public PgmDummy(params object[] dummy) : base(dummy) { }
  }

}
