/*
 * TopologyProtocol subclass adding nothing beyond the base constructor.
 */
using ShareIxneren.Interfaces;

namespace IXNEREN.Share
{
    public class NoneProtocol : TopologyProtocol
    {
        public NoneProtocol() : base()
        {
        }
    }
}
