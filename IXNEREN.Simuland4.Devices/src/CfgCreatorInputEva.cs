/*
 * Creates an InputPinEvaConfig for one pin and binds its Negation property to a PgmPinEva keyed
 * only by the creator's Idx. Any other config type is handled by CfgCreatorPin.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    class CfgCreatorInputEva : CfgCreatorPin
    {
        public CfgCreatorInputEva(int idx, int exp, int pin)
            : base(idx, exp, pin)
        {
        }
        protected override PinBaseConfig NewPinConfig()
        {
            return new InputPinEvaConfig();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(InputPinEvaConfig)))
            {
                InputPinEvaConfig cc = (InputPinEvaConfig)c;

                SetCfgRW(() => cc.Negation, new PgmPinEva((int)PgmPinsEvaEnum.pinNegation, Idx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
