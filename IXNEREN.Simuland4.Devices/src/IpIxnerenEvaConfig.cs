/*
 * An IpIxnerenConfig subtype that adds no members and changes no attributes.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class IpIxnerenEvaConfig : IpIxnerenConfig
    {
    }
}
