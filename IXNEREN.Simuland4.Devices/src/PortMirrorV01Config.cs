namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    /// <summary>
    /// Class PortMirrorV01Config - config element for port mirror element in V01 switches
    /// </summary>
    public class PortMirrorV01Config : PortMirrorBaseConfig
    {
        /// <summary>
        /// Gets or sets a value indicating whether [ingress src] fo this port is a source port for mirroring or not
        /// </summary>
        /// <value>
        ///   <c>true</c> if [ingress src]; otherwise, <c>false</c>.
        /// </value>
        public bool IngressSrc
        {
            // Ingress and egress are separate flags, so a port can be a mirror source in one
            // direction, both, or neither.
            get { return (bool)this.ReadProperty(() => this.IngressSrc); }
            set { this.WriteProperty(() => this.IngressSrc, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [egress src] for this port is a source port or not
        /// </summary>
        /// <value>
        ///   <c>true</c> if [egress src]; otherwise, <c>false</c>.
        /// </value>
        public bool EgressSrc
        {
            // This class holds no field for a destination port.
            get { return (bool)this.ReadProperty(() => this.EgressSrc); }
            set { this.WriteProperty(() => this.EgressSrc, value); }
        }
    }
}
