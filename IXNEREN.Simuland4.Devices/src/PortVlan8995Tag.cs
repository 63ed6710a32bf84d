/*
 * Three tag actions for a port; None is 0, the default value.
 */
namespace IXNEREN.Simuland4.Devices;

public enum PortVlan8995Tag
{
    None,
    Insertion,
    Removal
}
