/*
 * Slot kinds for a product; None is 0, so an unset field reads None.
 */
namespace IXNEREN.Simuland4.Devices;

public enum ProductBbSlot
{
    None,
    Slot2G230,
    Slot200M230,
    Slot2G040,
    Slot200M500,
    Slot2G228
}
