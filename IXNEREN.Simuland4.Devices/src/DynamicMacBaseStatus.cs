namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Common base holding the MAC address for all dynamic MAC entry types.
    /// </summary>
    public class DynamicMacBaseStatus : BaseStatus
    {
        /// <summary>
        /// Adresa zarizeni
        /// </summary>
        public MacAddr Mac { get; set; }
    }
}
