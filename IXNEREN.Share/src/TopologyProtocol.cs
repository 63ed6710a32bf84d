namespace IXNEREN.Share
{
    /// <summary>
    /// A topology protocol that a device port can run (see IDevice.ProtocolsAvailableOnPorts).
    /// </summary>
    public abstract class TopologyProtocol
    {
    }

    /// <summary>
    /// Rapid spanning tree on a port.
    /// </summary>
    public class RstpProtocol : TopologyProtocol
    {
        public bool Enabled { get; set; }
        public RstpProtocolTypes RstpProtocolType { get; set; }
    }
}
