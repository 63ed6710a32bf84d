/*
 * Two serial line modes, numbered implicitly: Rs485 is 0 and Rs422 is 1.
 */
using System.Linq.Expressions;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    public enum BusModeRingIo
    {
        Rs485,
        Rs422
    }
}
