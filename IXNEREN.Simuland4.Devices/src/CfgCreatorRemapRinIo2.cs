/*
 * Pin creator for RemapRingIo2Config: the base CfgCreatorPin receives idx, exp and pin, and
 * SetConfigRW binds the five remap fields to PgmRemap commands keyed by the inherited Exp and Pin.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorRemapRinIo2 : CfgCreatorPin
    {
        public CfgCreatorRemapRinIo2(int idx, int exp, int pin) : base(idx, exp, pin)
        {
        }

        protected override PinBaseConfig NewPinConfig()
        {
            return new RemapRingIo2Config();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(RemapRingIo2Config)))
            {
                RemapRingIo2Config c2 = (RemapRingIo2Config)c;

                SetCfgRW(() => c2.OutputDevices, new PgmRemap(Exp, Pin, 0));
                SetCfgRW(() => c2.OutputPins, new PgmRemap(Exp, Pin, 1));
                SetCfgRW(() => c2.Negation, new PgmRemap(Exp, Pin, 2));
                // Mode maps to argument 5, not the 3 used by CfgCreatorRemapRinIo; the other four
                // arguments match that class.
                SetCfgRW(() => c2.Mode, new PgmRemap(Exp, Pin, 5));
                SetCfgRW(() => c2.InputSegments, new PgmRemap(Exp, Pin, 4));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
