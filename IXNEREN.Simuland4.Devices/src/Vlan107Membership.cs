namespace IXNEREN.Simuland4.Devices;

public enum Vlan107Membership
{
    NotMember,
    Untag,
    /// <summary>
    /// NotMember is 0, Untag 1, Member 2 and Tag 3. Member is what PgmVlan reports for the port with
    /// remap value 63, which has no two-bit slot of its own.
    /// </summary>
    Member = 2,
    Tag = 3,
}
