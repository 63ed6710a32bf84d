namespace IXNEREN.Simuland4.Devices;

public enum Vlan107Membership
{
    NotMember,
    Untag,
    /// <summary>
    /// Tag is set to 3, skipping 2; NotMember is 0 and Untag 1.
    /// </summary>
    Tag = 3,
}
