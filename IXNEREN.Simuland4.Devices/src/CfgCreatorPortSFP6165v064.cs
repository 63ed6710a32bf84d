/*
 * Replaces the SFP control object with one that has a Jumbo property and adds a port status
 * object. SetConfigRW binds both by exact type, each through PgmPortControlSNMP with PortIndex.
 * Every other object, including the v057 statistics object, goes to CfgCreatorPortSFP6165v057.
 */
using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>CfgCreatorPortSFP6165v064 </summary>
    ///
    /// <remarks>2023/12/02 </remarks>
    public class CfgCreatorPortSFP6165v064 : CfgCreatorPortSFP6165v057
    {
        public CfgCreatorPortSFP6165v064(int idx, int[] remap) : base(idx, remap) { }

        protected override PortControlBaseConfig NewControl()
        {
            return new PortControlSfpJumboConfigV064();
        }

        protected override PortBaseStatus NewStatus()
        {
            return new PortStatusSFPV064();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortControlSfpJumboConfigV064)))
            {
                PortControlSfpJumboConfigV064 cc = (PortControlSfpJumboConfigV064)c;

                // Only PowerDown, AutoNeg and Jumbo are bound; no advertise flags are bound for
                // this control type.
                SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(PortIndex, 2));
                SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(PortIndex, 9));
                SetCfgRW(() => cc.Jumbo, new PgmPortControlSNMP(PortIndex, 41));
                return;
            }

            if (c.GetType().Equals(typeof(PortStatusSFPV064)))
            {
                PortStatusSFPV064 cc = (PortStatusSFPV064)c;
                cc.SetReadCache(false);

                // Status uses the same accessor class as control, with numbers 12, 14 and 15, and
                // caching is switched off first; Speed is read as PortSpeedStatus.
                SetCfgRW(() => cc.Link, new PgmPortControlSNMP(PortIndex, 12));
                SetCfgRW(() => cc.AnDone, new PgmPortControlSNMP(PortIndex, 14));
                SetCfgRW(() => cc.Speed, new PgmPortControlSNMP(PortIndex, 15, typeof(PortSpeedStatus)));
                return;
            }

            base.SetConfigRW(c);
        }
    }
}
