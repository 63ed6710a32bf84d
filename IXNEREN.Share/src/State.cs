/*
 * A three-valued state shared by graph nodes and edges, with Open as zero.
 */
namespace IXNEREN.Share
{
    public enum State
    {
        Open = 0,
        Fresh = 1,
        Close = 2,
    }
}
