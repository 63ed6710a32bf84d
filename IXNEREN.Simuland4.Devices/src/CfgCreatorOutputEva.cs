/*
 * Two pin creators whose bindings use PgmPinEva objects addressed only by Idx; they differ in the
 * config type they create. CfgCreatorOutputEva binds just Negation. CfgCreatorOutputEva2 binds
 * Negation the same way, plus FromPin and FromIp.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    class CfgCreatorOutputEva : CfgCreatorPin
    {
        public CfgCreatorOutputEva(int idx, int exp, int pin)
            : base(idx, exp, pin)
        {
        }
        protected override PinBaseConfig NewPinConfig()
        {
            return new OutputPinEvaConfig();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(OutputPinEvaConfig)))
            {
                OutputPinEvaConfig cc = (OutputPinEvaConfig)c;

                // Uses the pinNegationOut code, not the pinNegation code that the input creator
                // uses.
                SetCfgRW(() => cc.Negation, new PgmPinEva((int)PgmPinsEvaEnum.pinNegationOut, Idx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
    class CfgCreatorOutputEva2 : CfgCreatorPin
    {
        public CfgCreatorOutputEva2(int idx, int exp, int pin)
            : base(idx, exp, pin)
        {
        }
        protected override PinBaseConfig NewPinConfig()
        {
            return new OutputPinEva2Config();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            // Exact type match, so an OutputPinEvaConfig reaching this creator is not handled here
            // and goes to CfgCreatorPin.
            if (c.GetType().Equals(typeof(OutputPinEva2Config)))
            {
                OutputPinEva2Config cc = (OutputPinEva2Config)c;

                SetCfgRW(() => cc.Negation, new PgmPinEva((int)PgmPinsEvaEnum.pinNegationOut, Idx));
                SetCfgRW(() => cc.FromPin, new PgmPinEva((int)PgmPinsEvaEnum.pinCmdFromPin, Idx));
                SetCfgRW(() => cc.FromIp, new PgmPinEva((int)PgmPinsEvaEnum.pinCmdFromIp, Idx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
