/*
 * Creates an InputPinRingIoConfig for one pin and binds its properties to Pgm objects addressed by
 * Exp and Pin rather than by Idx. Any other config type goes to CfgCreatorPin.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorInputRingIo : CfgCreatorPin
    {
        public CfgCreatorInputRingIo(int idx, int exp, int pin)
            : base(idx, exp, pin)
        {
        }
        protected override PinBaseConfig NewPinConfig()
        {
            return new InputPinRingIoConfig();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(InputPinRingIoConfig)))
            {
                InputPinRingIoConfig cc = (InputPinRingIoConfig)c;

                // Description uses the shared PgmPinDescription with the inputs selector; the ring
                // output creator passes outputs to the same class.
                SetCfgRW(() => cc.Description, new PgmPinDescription((int)PgmPinsConst.pinsDescriptionEnum.inputs, Exp, Pin));
                SetCfgRW(() => cc.Negation, new PgmInputConfig((int)PgmInputEnum.inputNegation, Exp, Pin));
                SetCfgRW(() => cc.PulseDurationMin, new PgmInputConfig((int)PgmInputEnum.pulseDurationMin, Exp, Pin));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
