/*
 * Per-port PoeuS readings; the first five mirror PortPoeMStatus in type, Order and
 * ValueDecimalPoint, including reuse of the PortPoeMState enum, but resistance, class current and
 * mark current are absent.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortPoeuSStatus : PortPoeBaseStatus
    {
        /// <summary>
        /// Same plain auto-property override as in PortPoeMStatus: it bypasses the base store and
        /// starts false.
        /// </summary>
        [ValueDoNotDisplay]
        public override bool Active { get; set; }
        [Order(10)]
        public PortPoeMState Status { get { return (PortPoeMState)ReadProperty(() => Status); } set { WriteProperty(() => Status, value); } }
        [Order(20)]
        [ValueDecimalPoint(1)]
        public decimal Temperature { get { return (decimal)ReadProperty(() => Temperature); } set { WriteProperty(() => Temperature, value); } }
        [Order(30)]
        [ValueDecimalPoint(2)]
        public decimal Voltage { get { return (decimal)ReadProperty(() => Voltage); } set { WriteProperty(() => Voltage, value); } }
        [Order(40)]
        [ValueDecimalPoint(3)]
        public decimal Current { get { return (decimal)ReadProperty(() => Current); } set { WriteProperty(() => Current, value); } }
        [Order(50)]
        [ValueDecimalPoint(3)]
        public decimal Power { get { return (decimal)ReadProperty(() => Power); } set { WriteProperty(() => Power, value); } }
        /// <summary>
        /// Virtual so PortPoeuSStatusV073 can replace it.
        /// </summary>
        [Order(60)]
        public virtual int PoeFailValue { get { return (int)ReadProperty(() => PoeFailValue); } set { WriteProperty(() => PoeFailValue, value); } }

    }

}
