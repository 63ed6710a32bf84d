/*
 * Per-port PoeM readings listed by Order in steps of ten from 10 to 80, leaving room for
 * subclasses to slot members between, as PortPoeMStatusV073 does at 15. All decimals are unboxed
 * by direct cast, so stored values must already be decimal.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortPoeMStatus : PortPoeBaseStatus
    {
        /// <summary>
        /// Replaces the inherited Active with a plain auto-property marked ValueDoNotDisplay, so it
        /// no longer goes through ReadProperty and WriteProperty and starts false.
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
        /// The only reading with ValueDecimalPoint 0; the others here use 1 to 3.
        /// </summary>
        [Order(60)]
        [ValueDecimalPoint(0)]
        public decimal DetectResistance { get { return (decimal)ReadProperty(() => DetectResistance); } set { WriteProperty(() => DetectResistance, value); } }
        [Order(70)]
        [ValueDecimalPoint(3)]
        public decimal ClassCurrent { get { return (decimal)ReadProperty(() => ClassCurrent); } set { WriteProperty(() => ClassCurrent, value); } }
        [Order(80)]
        [ValueDecimalPoint(3)]
        public decimal MarkCurrent { get { return (decimal)ReadProperty(() => MarkCurrent); } set { WriteProperty(() => MarkCurrent, value); } }
        

    }

}
