namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Base for PoE port records; the derived records hide Active.
    /// </summary>
    public class PortPoeBaseStatus : PortBaseStatus
    {
        /// <summary>
        /// Is this port currently supplying power?
        /// </summary>
        public virtual bool Active { get { return (bool)ReadProperty(() => Active); } set { WriteProperty(() => Active, value); } }
    }

}
