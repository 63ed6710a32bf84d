/*
 * None is 0, so each ExpcN member has the integer value N, with Expc15 at 15.
 */
namespace IXNEREN.Simuland4.Devices;

public enum RemapExpOffsetMode
{
    None,
    Expc1,
    Expc2,
    Expc3,
    Expc4,
    Expc5,
    Expc6,
    Expc7,
    Expc8,
    Expc9,
    Expc10,
    Expc11,
    Expc12,
    Expc13,
    Expc14,
    Expc15
}
