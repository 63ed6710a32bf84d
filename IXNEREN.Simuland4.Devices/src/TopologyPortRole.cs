/*
 * Each role's value is the code of one character, for example Root is 'R', 82.
 */
namespace IXNEREN.Simuland4.Devices;

public enum TopologyPortRole : int
{
    Alternate = (int)'A',
    Backup = (int)'B',
    Designated = (int)'D',
    Root = (int)'R',
    NonStp = (int)'-',
    Disabled = (int)' ',
    Unknown = (int)'?',
}
