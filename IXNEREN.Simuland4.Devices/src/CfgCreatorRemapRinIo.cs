/*
 * Supplies RemapRingIoConfig as the pin config of a CfgCreatorPin. It binds the five remap fields
 * to PgmRemap commands built from the inherited Exp and Pin plus a per-field argument from 0 to 4.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorRemapRinIo : CfgCreatorPin
    {
        public CfgCreatorRemapRinIo(int idx, int exp, int pin) : base(idx, exp, pin)
        {
        }

        protected override PinBaseConfig NewPinConfig()
        {
            return new RemapRingIoConfig();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(RemapRingIoConfig)))
            {
                RemapRingIoConfig c2 = (RemapRingIoConfig)c;

                SetCfgRW(() => c2.OutputDevices, new PgmRemap(Exp, Pin, 0));
                SetCfgRW(() => c2.OutputPins, new PgmRemap(Exp, Pin, 1));
                SetCfgRW(() => c2.Negation, new PgmRemap(Exp, Pin, 2));
                // Mode uses argument 3 here, while the RinIo2 variant uses 5 for the same field.
                SetCfgRW(() => c2.Mode, new PgmRemap(Exp, Pin, 3));
                SetCfgRW(() => c2.InputSegments, new PgmRemap(Exp, Pin, 4));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
