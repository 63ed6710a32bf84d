namespace IXNEREN.Simuland4.Devices
{
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using IXNEREN.Devices;
    using IXNEREN.Share;

    /// <summary>
    /// Class PortPoeHiPPConfig - config object for Hi+ Power Class with 30(60) W per port
    /// </summary>
    [TextWarningTranslateKey("SumOfPowerLimit")]
    public class PortPoeHiPPConfig : PortPoeMConfig, IPoePowerPortBaseConfig, IWriteOrderDependencyConfig
    {
        /// <summary>
        /// Gets or sets a value indicating whether [IEEE802.3at] (PoE+) for this port is enabled or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if [IEEE802.3at] (PoE+) for this port is enabled; otherwise, <c>false</c>.
        /// </value>
        [ValueDoNotDisplay]
        public override bool EnabledPoePlus
        {
            // The override only adds ValueDoNotDisplay; the property is still read and written,
            // but this power class hides it.
            get { return (bool)this.ReadProperty(() => this.EnabledPoePlus); }
            set { this.WriteProperty(() => this.EnabledPoePlus, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use Dual PD (Hi+ Power with 60 W)] for this port is enabled or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use Dual PD] for this port is enabled; otherwise, <c>false</c>.
        /// </value>
        [ValueDoNotDisplay]
        public override bool UseDualPD
        {
            // UseDualPD is hidden in the same way, although its value is still stored.
            get { return (bool)this.ReadProperty(() => this.UseDualPD); }
            set { this.WriteProperty(() => this.UseDualPD, value); }
        }

        /// <summary>
        /// Gets or sets the PoePowerLimit in Watt for this port.
        /// </summary>
        [Order(50)]
        [ValueMinValue(0)]
        [ValueMaxValue(95)]
        [TextWarningTranslateKey("SumOfPowerLimit")]
        public int PoePowerLimit
        {
            // Allowed range is 0 to 95 W. The sum across ports is tied to the SumOfPowerLimit
            // warning, which is also set on the class.
            get { return (int)this.ReadProperty(() => this.PoePowerLimit); }
            set { this.WriteProperty(() => this.PoePowerLimit, value); }
        }

        /// <summary>
        /// Gets or sets the PoeChipTotalPowerLimit
        /// </summary>
        [ValueReadOnly]
        [Order(52)]
        [DynamicTextWarningTranslateKey]
        public object[] PoeChipTotalPowerLimit_F2
        {
            // This is a read-only object array whose warning text is chosen at run time.
            get { return (object[])this.ReadProperty(() => this.PoeChipTotalPowerLimit_F2); }
            set { this.WriteProperty(() => this.PoeChipTotalPowerLimit_F2, value); }
        }

        /// <summary>
        /// Gets or sets the PoeTotalPowerLimit
        /// </summary>
        [ValueReadOnly]
        [Order(54)]
        [DynamicTextWarningTranslateKey]
        public int PoeTotalPowerLimit_F1
        {
            // PoeTotalPowerLimit_F1 is read-only, and its warning key is dynamic like that of _F2.
            get { return (int)this.ReadProperty(() => this.PoeTotalPowerLimit_F1); }
            set { this.WriteProperty(() => this.PoeTotalPowerLimit_F1, value); }
        }

        /// <inheritdoc/>
        IEnumerable<DependencyConfigItem> IWriteOrderDependencyConfig.OrderingGroupResult(IEnumerable<DependencyConfigItem> DependencyConfigItems)
        {
            var end_list = new List<DependencyConfigItem>();

            foreach (var c in DependencyConfigItems)
            {
                // Both the type check and the exact name are needed; an item of any other
                // property, or one with an unchanged or raised limit, is deferred.
                if (typeof(int).IsAssignableFrom(c.PropInfo.PropertyType) && c.PropInfo.Name.Equals("PoePowerLimit"))
                {
                    // The casts throw if NewValue or OldValue is null or boxes a type other than
                    // int.
                    var new_value = (int)c.NewValue;

                    // An equal value counts as not lowered and goes into the deferred list.
                    if ((int)c.OldValue > new_value)
                    {
                        yield return c;
                        continue;
                    }
                }

                end_list.Add(c);
            }

            // Deferred items keep their relative input order. An empty input yields nothing.
            foreach (var c in end_list)
            {
                yield return c;
            }

            yield break;
        }
    }
}
