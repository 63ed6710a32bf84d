/*
 * Creates an OutputPinRingIoConfig and binds its properties to Pgm objects addressed by Exp and
 * Pin. Most settings use PgmOutputConfig, which takes a table selector and a field code in
 * addition to Exp and Pin.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorOutputRingIo : CfgCreatorPin
    {
        public CfgCreatorOutputRingIo(int idx, int exp, int pin)
            : base(idx, exp, pin)
        {
        }
        protected override PinBaseConfig NewPinConfig()
        {
            return new OutputPinRingIoConfig();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(OutputPinRingIoConfig)))
            {
                OutputPinRingIoConfig cc = (OutputPinRingIoConfig)c;

                SetCfgRW(() => cc.Description, new PgmPinDescription((int)PgmPinsConst.pinsDescriptionEnum.outputs, Exp, Pin));
                // Negation, ValueOverride and Override all use the outputs table with different
                // field codes; PulseDuration uses the separate outputsPulsesDuration table with
                // its own field enum.
                SetCfgRW(() => cc.Negation, new PgmOutputConfig((int)PgmPinsOutputEnum.outputs, Exp, Pin, (int)PgmOutputEnum.outputNegation));
                SetCfgRW(() => cc.ValueOverride, new PgmOutputConfig((int)PgmPinsOutputEnum.outputs, Exp, Pin, (int)PgmOutputEnum.outputValueOverr));
                SetCfgRW(() => cc.Override, new PgmOutputConfig((int)PgmPinsOutputEnum.outputs, Exp, Pin, (int)PgmOutputEnum.outputOverride));
                SetCfgRW(() => cc.PulseDuration, new PgmOutputConfig((int)PgmPinsOutputEnum.outputsPulsesDuration, Exp, Pin, (int)PgmOutputPulsesEnum.outputPulseDuration));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
