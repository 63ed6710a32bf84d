namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    /// <summary>
    /// Config object for 10 BaseX
    /// </summary>
    public class PortControlSfp10Config : PortControlBaseConfig
    {
        /// <summary>
        /// Gets or sets the PowerDown
        /// </summary>
        public bool PowerDown
        {
            // This property has no Order attribute, unlike the PowerDown properties in the sibling
            // classes.
            get { return (bool)this.ReadProperty(() => this.PowerDown); }
            set { this.WriteProperty(() => this.PowerDown, value); }
        }
    }
}
