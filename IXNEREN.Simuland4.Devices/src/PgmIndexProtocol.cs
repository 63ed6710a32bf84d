/*
 * Abstract PgmProtocol base that stores an id and an index for derived protocols.
 */
namespace IXNEREN.Simuland4.Devices
{
  public abstract class PgmIndexProtocol : PgmProtocol
  {
    protected int Id;

    protected int Idx;

    public PgmIndexProtocol(int id, int idx)
    {
      Id = id;
      Idx = idx;
    }
  }
}
