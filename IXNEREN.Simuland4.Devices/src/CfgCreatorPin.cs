/*
 * Base for the per-pin creators. It stores Exp and Pin for subclasses and builds the index config
 * by asking NewPinConfig for a subclass-specific object, then copying PinName and PinDevice onto
 * it.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPin : CfgCreatorIndex
    {
        private int _exp;
        private int _pin;
        public CfgCreatorPin(int idx, int exp, int pin)
            : base(idx)
        {
            _exp = exp;
            _pin = pin;
        }
        protected int Exp
        {
            get { return _exp; }
        }
        protected int Pin
        {
            get { return _pin; }
        }
        public string PinName { get; set; }
        public string PinDevice { get; set; }

        /// <summary>
        /// Returns null here, so a subclass used through NewIndexConfig must override it; otherwise
        /// the assignment to PinName throws.
        /// </summary>
        protected virtual PinBaseConfig NewPinConfig()
        {
            return null;
        }
        protected override IndexConfig NewIndexConfig()
        {
            // PinName and PinDevice are copied when the config is built, so they must be set
            // before this call to take effect.
            PinBaseConfig pbc = NewPinConfig();
            pbc.PinName = PinName;
            pbc.PinDevice = PinDevice;
            return pbc;
        }
    }
}
