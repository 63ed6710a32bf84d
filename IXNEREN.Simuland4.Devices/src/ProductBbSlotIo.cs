/*
 * IO slot kinds; None is 0, so an unset field reads None.
 */
namespace IXNEREN.Simuland4.Devices;

public enum ProductBbSlotIo
{
    None,
    Slot2G000,
    Slot2G210
}
