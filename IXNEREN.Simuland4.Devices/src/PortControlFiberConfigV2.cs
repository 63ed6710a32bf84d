namespace IXNEREN.Simuland4.Devices
{
    using IXNEREN.Share;

    /// <summary>
    /// Config object for 100 Base X ports
    /// </summary>
    public class PortControlFiberConfigV2 : PortControlFiberConfig
    {
        /// <summary>
        /// Gets or sets the advertise 1000 half
        /// </summary>
        [ValueDoNotDisplay]
        public override bool Advertise1000Hdx
        {
            // The getter always returns false and the setter discards its value, so nothing is
            // ever stored for this property in this class.
            get { return false; }
            set { }
        }
    }
}
