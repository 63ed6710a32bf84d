/*
 * Enumerates five topology info modes, Ports through Rstp; Ports is the default.
 */
namespace TopologyGraphic.Core.Topology
{
	public enum InfoMode
	{
		Ports,
		Traffic,
		Link,
        Ring,
        Rstp,
	}
}
