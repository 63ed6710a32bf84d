/*
 * Output source choices numbered 0 to 4: bus timeout, two local inputs and two remote inputs.
 */
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    public enum OutputFromEva
    {
        BusTimeout = 0,
        LocalInput1 = 1,
        LocalInput2 = 2,
        RemoteInput1 = 3,
        RemoteInput2 = 4,
    }
}
