/*
 * Adds ForceDisable at Order 15 and a DetailedStatus.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortPoeuSStatusV073 : PortPoeuSStatus
    {
        [Order(15)]
        public bool ForceDisable { get { return (bool)ReadProperty(() => ForceDisable); } set { WriteProperty(() => ForceDisable, value); } }
        /// <summary>
        /// As a plain auto-property this no longer uses the base store and starts at 0;
        /// DetailedStatus takes its Order 60.
        /// </summary>
        [ValueDoNotDisplay]
        public override int PoeFailValue { get; set; }

        [Order(60)]
        public PortPoeuSDetailedStatus DetailedStatus { get { return (PortPoeuSDetailedStatus)ReadProperty(() => DetailedStatus); } set { WriteProperty(() => DetailedStatus, value); } }

    }
}
