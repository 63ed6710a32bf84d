/*
 * SFP diagnostics and module states; both keep special codes at the top of the byte range,
 * 0xFD–0xFF and 0xFE–0xFF.
 */
using system = System;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    public enum PortSfpDMIStatus
    {
        Unknown = 0x00,
        dmiEnabled = 0x01,
        dmiDisabled = 0x02,
        dmiUnknownCalibration = 0xFD,
        dmiBadCrc = 0xFE,
        dmiUnimplemented = 0xFF,
    }
    public enum PortSfpState
    {
        Unknown,
        InsertedSupported,
        Removed,
        InsertedUnsupported,
        Supported = 0xFE,
        Unsupported = 0xFF,
    }
}
