/*
 * Extends the v050 creator with a statistics object: NewStats supplies PortStats6097StatusSNMP,
 * and SetConfigRW binds its eight counters to PgmPortStatsSNMP sources for the port. The status
 * branch repeats v050's bindings, and every other type, including the control object, is passed up
 * the chain.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort1000T6097v054 : CfgCreatorPort1000T6097v050
    {
        public CfgCreatorPort1000T6097v054(int idx, int[] remap)
            : base(idx, remap)
        { }
        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus1000T();
        }

        protected override PortStatsBaseStatus NewStats()
        {
            return new PortStats6097StatusSNMP();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortStatus1000T)))
            {
                var cc = (PortStatus1000T)c;
                cc.SetReadCache(false);
                // These are the same indices v050 uses: Link 12, Mdi 13, AnDone 14, and Speed 10
                // with PortSpeed1000T.
                SetCfgRW(() => cc.Link, new PgmPortControlSNMP(PortIndex, 12));
                SetCfgRW(() => cc.AnDone, new PgmPortControlSNMP(PortIndex, 14));
                SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(PortIndex, 13));
                SetCfgRW(() => cc.Speed, new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed1000T)));
            } else if (c.GetType().Equals(typeof(PortStats6097StatusSNMP)))
            {
                var cc = (PortStats6097StatusSNMP)c;
                // The counters, like the status object, get SetReadCache(false) before their
                // sources are bound.
                cc.SetReadCache(false);
                // Counter indices run 2, 4, then 6 to 11, with In and Out alternating from 6
                // upward.
                SetCfgRW(() => cc.TotalIn, new PgmPortStatsSNMP(PortIndex, 2));
                SetCfgRW(() => cc.TotalOut, new PgmPortStatsSNMP(PortIndex, 4));
                SetCfgRW(() => cc.BroadcastIn, new PgmPortStatsSNMP(PortIndex, 6));
                SetCfgRW(() => cc.BroadcastOut, new PgmPortStatsSNMP(PortIndex, 7));
                SetCfgRW(() => cc.MulticastIn, new PgmPortStatsSNMP(PortIndex, 8));
                SetCfgRW(() => cc.MulticastOut, new PgmPortStatsSNMP(PortIndex, 9));
                SetCfgRW(() => cc.UnicastIn, new PgmPortStatsSNMP(PortIndex, 10));
                SetCfgRW(() => cc.UnicastOut, new PgmPortStatsSNMP(PortIndex, 11));
            }
            else
                base.SetConfigRW(c);
        }
    }
}
