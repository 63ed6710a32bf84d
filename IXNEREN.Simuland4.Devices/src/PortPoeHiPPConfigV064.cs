namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;
    using IXNEREN.Share;

    /// <summary>
    /// Class PortPoeHiPPConfigV064 - config object for Hi+ Power Class with 30(60) W per port
    /// With additional Pse Pair Swap
    /// </summary>
    public class PortPoeHiPPConfigV064 : PortPoeHiPPConfig
    {
        /// <summary>
        /// Gets or sets a value indicating whether [Pse Pair Swap] for this port is enabled or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if [Pse Pair Swap] for this port is enabled; otherwise, <c>false</c>.
        /// </value>
        [Order(45)]
        public bool PsePairSwap
        {
            // Order 45 places PsePairSwap between UseDualPD at 40 and PoePowerLimit at 50.
            get { return (bool)this.ReadProperty(() => this.PsePairSwap); }
            set { this.WriteProperty(() => this.PsePairSwap, value); }
        }
    }
}
