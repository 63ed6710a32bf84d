namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    /// <summary>
    /// Class PortPoeMHiConfig - config object for configuration of ClassType
    /// </summary>
    public class PortPoeMHiConfig : PortPoeMConfig
    {
        /// <summary>
        /// Gets or sets a ClassType
        /// </summary>
        public PoeClassType ClassType
        {
            // This class adds only ClassType to the M config; the property has no Order attribute.
            get { return (PoeClassType)this.ReadProperty(() => this.ClassType); }
            set { this.WriteProperty(() => this.ClassType, value); }
        }
    }
}
