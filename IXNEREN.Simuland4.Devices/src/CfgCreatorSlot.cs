
/*
 * Handles the slot entry for one index. The SlotBbConfig returned by NewIndexConfig is recognized
 * by SetConfigRW, which binds its Serial to a PgmSlotSerial at Idx and leaves other types to the
 * base.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Slot entry at Idx; only Serial is bound, through PgmSlotSerial.
    /// </summary>
    public class CfgCreatorSlot : CfgCreatorIndex
    {
        
        public CfgCreatorSlot(int idx) : base(idx)
        {

        }
        protected override IndexConfig NewIndexConfig()
        {
            return new SlotBbConfig();
        }

        protected override void SetConfigRW(BaseConfig c) {
            if (c.GetType().Equals(typeof(SlotBbConfig)))
            {
                SlotBbConfig c2 = (SlotBbConfig)c;
                SetCfgRW(() => c2.Serial, new PgmSlotSerial(Idx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
