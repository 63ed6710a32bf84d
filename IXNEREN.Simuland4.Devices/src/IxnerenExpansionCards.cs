/*
 * Camera model enums grow by version while keeping their numbers: Other 0, Axis 1, Onvif 2,
 * Geutebruck 3. CamCmdMode picks GET or PUT.
 */
using System.Net.Sockets;
using System.Timers;
using IXNEREN.Share;
using System.Windows.Interop;


namespace IXNEREN.Simuland4.Devices
{
    public enum CamModel
    {
        Other,
        Axis,
    }

    public enum CamModelV2
    {
        Other = 0,
        Axis = 1,
        Onvif = 2,
    }

    public enum CamModelV3
    {
        Other = 0,
        Axis = 1,
        Onvif = 2,
        Geutebruck = 3,
    }

    public enum CamCmdMode
    {
        HTTP_GET = 0,
        HTTP_PUT = 1,
    }
}
