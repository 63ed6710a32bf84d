/*
 * Unmodified is 0 and NotMember 3, an order unlike Vlan107Membership, where NotMember is 0.
 */
namespace IXNEREN.Simuland4.Devices;

public enum Vlan6097Membership
{
    Unmodified,
    Untag,
    Tag,
    NotMember,
}
