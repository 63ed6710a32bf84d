namespace IXNEREN.Simuland4.Devices
{
    using IXNEREN.Share;

    /// <summary>
    /// Config object for 10G6391 Ports with jumbo frame on Switches of 064
    /// </summary>
    public class PortControlSfpJumboConfigV064 : PortControlSfpConfigV064
    {
        /// <summary>
        /// Gets or sets Jumbo
        /// </summary>
        [Order(30)]
        public PortJumbo Jumbo
        {
            // Order 30 places Jumbo after AutoNeg, which has Order 20 in the base class.
            get { return (PortJumbo)this.ReadProperty(() => this.Jumbo); }
            set { this.WriteProperty(() => this.Jumbo, value); }
        }
    }
}
