/*
 * Supplies a SegmentRingIoConfig as the index config object and binds its five fields to
 * PgmSegment reads and writes at this creator's Idx, so one segment index maps to one device
 * entry.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Segment entry at Idx; the config object comes from NewIndexConfig.
    /// </summary>
    public class CfgCreatorSegment : CfgCreatorIndex
    {
        
        public CfgCreatorSegment(int idx) : base(idx)
        {

        }
        protected override IndexConfig NewIndexConfig()
        {
            return new SegmentRingIoConfig();
        }
        protected override void SetConfigRW(BaseConfig c)         {
            // Matches the exact class only, so a subclass of SegmentRingIoConfig falls through to
            // the base binding.
            if (c.GetType().Equals(typeof(SegmentRingIoConfig)))
            {                
                SegmentRingIoConfig c2 = (SegmentRingIoConfig)c;

                // OutputDevices, OutputPins, Negation, Mode and Segment use PgmSegment selectors 0
                // to 4.
                SetCfgRW(() => c2.OutputDevices, new PgmSegment(Idx, 0));
                SetCfgRW(() => c2.OutputPins, new PgmSegment(Idx, 1));
                SetCfgRW(() => c2.Negation, new PgmSegment(Idx, 2));
                SetCfgRW(() => c2.Mode, new PgmSegment(Idx, 3));
                SetCfgRW(() => c2.Segment, new PgmSegment(Idx, 4));
            }
            else
            {
                // Configs of any other type are bound by the base creator.
                base.SetConfigRW(c);
            }
        }


    }
}
