/*
 * Four modes numbered 0 to 3; And and Or keep the values they have in RemapRingIoMode.
 */
namespace IXNEREN.Simuland4.Devices;

public enum RemapRingIo2Mode
{
    And,
    Or,
    Override0,
    Override1
}
