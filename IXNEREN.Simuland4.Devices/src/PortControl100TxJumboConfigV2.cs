namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using IXNEREN.Share;

    /// <summary>
    /// Config object for 100 TX ports with Jumbo frames
    /// This type of config was introduced for X106 Devices
    /// </summary>
    public class PortControl100TxJumboConfigV2 : PortControl100TxConfigV2
    {
        /// <summary>
        /// Gets or sets the Configuration of Jumbo Frame
        /// </summary>
        [Order(90)]
        public PortJumbo Jumbo
        {
            // Order 90 places Jumbo after ForcedSpeed, which has Order 80 in the base class.
            get { return (PortJumbo)this.ReadProperty(() => this.Jumbo); }
            set { this.WriteProperty(() => this.Jumbo, value); }
        }
    }
}
