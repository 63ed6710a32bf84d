/*
 * Builds a fiber control object and a larger statistics object on top of the v055 SFP creator.
 * NewControl returns a PortControlFiberConfig and NewStats returns a PortStats6097StatusV057;
 * SetConfigRW binds each by exact type before the base is tried. NewStats no longer returns
 * PortStats6097StatusSNMP, so the v055 statistics branch is reached only when an object of that
 * exact type is passed down through base.
 */
using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>CfgCreatorPortSFP6165v057 </summary>
    ///
    /// <remarks>2023/11/07 </remarks>
    public class CfgCreatorPortSFP6165v057 : CfgCreatorPortSFP6165v055
    {
        public CfgCreatorPortSFP6165v057(int idx, int[] remap) : base(idx, remap) { }

        protected override PortControlBaseConfig NewControl()
        {
            return new PortControlFiberConfig();
        }

        protected override PortStatsBaseStatus NewStats()
        {
            return new PortStats6097StatusV057();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortControlFiberConfig)))
            {
                PortControlFiberConfig cc = (PortControlFiberConfig)c;

                // Binds PowerDown, AutoNeg and six advertise flags, with numbers 2 through 9.
                // Unlike the 100Tx control, no Mdi, ForcedSpeed or Jumbo property is bound.
                SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(PortIndex, 2));
                SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(PortIndex, 9));
                SetCfgRW(() => cc.Advertise1000Fdx, new PgmPortControlSNMP(PortIndex, 3));
                SetCfgRW(() => cc.Advertise1000Hdx, new PgmPortControlSNMP(PortIndex, 4));
                SetCfgRW(() => cc.Advertise100Fdx, new PgmPortControlSNMP(PortIndex, 5));
                SetCfgRW(() => cc.Advertise100Hdx, new PgmPortControlSNMP(PortIndex, 6));
                SetCfgRW(() => cc.Advertise10Fdx, new PgmPortControlSNMP(PortIndex, 7));
                SetCfgRW(() => cc.Advertise10Hdx, new PgmPortControlSNMP(PortIndex, 8));
                return;
            }

            if (c.GetType().Equals(typeof(PortStats6097StatusV057)))
            {
                PortStats6097StatusV057 cc = (PortStats6097StatusV057)c;
                cc.SetReadCache(false);

                // The first eight counters repeat the v055 bindings exactly; the five added below
                // use a different accessor class.
                SetCfgRW(() => cc.TotalIn, new PgmPortStatsSNMP(PortIndex, 2));
                SetCfgRW(() => cc.TotalOut, new PgmPortStatsSNMP(PortIndex, 4));
                SetCfgRW(() => cc.BroadcastIn, new PgmPortStatsSNMP(PortIndex, 6));
                SetCfgRW(() => cc.BroadcastOut, new PgmPortStatsSNMP(PortIndex, 7));
                SetCfgRW(() => cc.MulticastIn, new PgmPortStatsSNMP(PortIndex, 8));
                SetCfgRW(() => cc.MulticastOut, new PgmPortStatsSNMP(PortIndex, 9));
                SetCfgRW(() => cc.UnicastIn, new PgmPortStatsSNMP(PortIndex, 10));
                SetCfgRW(() => cc.UnicastOut, new PgmPortStatsSNMP(PortIndex, 11));
                // PgmIfTableSNMP gets PortIndex + 1 rather than PortIndex, so port index 0 becomes
                // 1 and index 5 becomes 6. Its numbers 13, 14, 15, 19 and 20 are passed to a
                // different accessor class than the counters above.
                SetCfgRW(() => cc.DiscardsIn, new PgmIfTableSNMP(PortIndex + 1, 13));
                SetCfgRW(() => cc.ErrorIn, new PgmIfTableSNMP(PortIndex + 1, 14));
                SetCfgRW(() => cc.UnknownProtosIn, new PgmIfTableSNMP(PortIndex + 1, 15));
                SetCfgRW(() => cc.DiscardsOut, new PgmIfTableSNMP(PortIndex + 1, 19));
                SetCfgRW(() => cc.ErrorsOut, new PgmIfTableSNMP(PortIndex + 1, 20));
                return;
            }

            base.SetConfigRW(c);
        }
    }
}
