namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;
    using System.Xml.Serialization;
    using IXNEREN.Share;

    /// <summary>
    /// Base Config object for POE devices
    /// </summary>
    public class PoePowerBaseConfig : BaseConfig
    {
        private IPoePowerPerPortConfig poe_power_per_port_config;
        private VM_PoePowerConfigTool _VM_PoePowerConfigTool;

        /// <summary>
        /// Initializes a new instance of the <see cref="PoePowerBaseConfig"/> class.
        /// </summary>
        /// <param name="poe_power_per_port_config">The port config object to fill the attributes.</param>
        public PoePowerBaseConfig(IPoePowerPerPortConfig poe_power_per_port_config = null)
        {
            // A null argument leaves the field null, and the view-model is then created with null.
            if (poe_power_per_port_config != null)
            {
                this.poe_power_per_port_config = poe_power_per_port_config;
            }
        }

        /// <summary>
        /// Gets or sets the PoeTotalPowerLimit in Watt
        /// </summary>
        [ValueReadOnly]
        public int PoeTotalPowerLimit
        {
            // The value is in watts and is read-only in the settings UI.
            get { return (int)this.ReadProperty(() => this.PoeTotalPowerLimit); }
            set { this.WriteProperty(() => this.PoeTotalPowerLimit, value); }
        }

        /// <summary>
        /// Gets or sets the 'View-Model' VM_PoePowerConfigTool
        /// </summary>
        [XmlIgnore]
        [ValueDoNotDisplay]
        public VM_PoePowerConfigTool VM_PoePowerConfigTool
        {
            get
            {
                // The view-model is created lazily on first access and then reused. The check is
                // not synchronised, so concurrent first reads could each create one.
                if (this._VM_PoePowerConfigTool == null)
                {
                    this._VM_PoePowerConfigTool = new VM_PoePowerConfigTool(this.poe_power_per_port_config);
                }

                return this._VM_PoePowerConfigTool;
            }
        }
    }
}
