/*
 * Builds and wires the per-port configuration and status objects for the 6393 family. The New*
 * factory overrides choose which concrete type is created for ATU, VLAN, statistics and mirror
 * settings. SetConfigRW then binds each property of such an object to an accessor through
 * SetCfgRW. It picks its block by the exact runtime type, returns after the first match and hands
 * any unmatched type to the base class. A type returned by a factory here therefore needs a
 * matching block below, or it gets only the base bindings.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public abstract class CfgCreatorPort6393 : CfgCreatorPort
    {
        /// <summary>
        /// idx and remap go unchanged to the CfgCreatorPort constructor; the PortIndex and
        /// PortRemap members read below are not declared in this class.
        /// </summary>
        public CfgCreatorPort6393(int idx, int[] remap) : base(idx, remap)
        {
        }

        protected override PortAtuBaseConfig NewAtu()
        {
            return new PortAtu6393Config();
        }

        /// <summary>
        /// The flag picks the VLAN type, and with it which of the two VLAN blocks in SetConfigRW
        /// runs: with EnabledInitialPriority set, the V02 type is created and also gets the
        /// InitialPriority binding.
        /// </summary>
        protected override PortVlanBaseConfig NewVlan()
        {
            if (this.EnabledInitialPriority)
            {
                return new PortVlan6097V02Config();
            }
            else
            {
                return new PortVlan6097Config();
            }
        }

        protected override PortStatsBaseStatus NewStats()
        {
            return new PortStats6097StatusV057();
        }

        /// <summary>
        /// Returns null when EnabledMirror is false, so in that case this factory supplies no
        /// object for the mirror block below.
        /// </summary>
        protected override PortMirrorBaseConfig NewMirror()
        {
            if ( EnabledMirror )
            {
                return new PortMirrorV01Config();
            }

            return null;
        }

        /// <summary>
        /// Compares c.GetType() with exact types rather than testing with is, so a subclass of any
        /// type listed here does not match and goes to base.SetConfigRW; every block returns, so at
        /// most one block runs per call.
        /// </summary>
        protected override void SetConfigRW(BaseConfig c)
        {
            #region PortStatsBaseStatus
            if (c.GetType().Equals(typeof(PortStats6097StatusV057)))
            {
                PortStats6097StatusV057 cc = ( PortStats6097StatusV057 ) c;
                // Read caching is switched off on the statistics object before any of its counters
                // are bound.
                cc.SetReadCache(false);
                // The counter accessors take PortIndex as is, with a second argument chosen per
                // counter.
                SetCfgRW(() => cc.TotalIn, new PgmPortStatsSNMP(this.PortIndex, 2) );
                SetCfgRW(() => cc.TotalOut, new PgmPortStatsSNMP(this.PortIndex, 4) );
                SetCfgRW(() => cc.BroadcastIn, new PgmPortStatsSNMP(this.PortIndex, 6) );
                SetCfgRW(() => cc.BroadcastOut, new PgmPortStatsSNMP(this.PortIndex, 7) );
                SetCfgRW(() => cc.MulticastIn, new PgmPortStatsSNMP(this.PortIndex, 8) );
                SetCfgRW(() => cc.MulticastOut, new PgmPortStatsSNMP(this.PortIndex, 9) );
                SetCfgRW(() => cc.UnicastIn, new PgmPortStatsSNMP(this.PortIndex, 10) );
                SetCfgRW(() => cc.UnicastOut, new PgmPortStatsSNMP(this.PortIndex, 11) );
                // The ifTable accessors take PortIndex + 1 instead; for example, PortIndex 0
                // passes 1 here while the counters above pass 0.
                SetCfgRW(() => cc.DiscardsIn, new PgmIfTableSNMP(this.PortIndex + 1, 13));
                SetCfgRW(() => cc.ErrorIn, new PgmIfTableSNMP(this.PortIndex + 1, 14));
                SetCfgRW(() => cc.UnknownProtosIn, new PgmIfTableSNMP(this.PortIndex + 1, 15));
                SetCfgRW(() => cc.DiscardsOut, new PgmIfTableSNMP(this.PortIndex + 1, 19));
                SetCfgRW(() => cc.ErrorsOut, new PgmIfTableSNMP(this.PortIndex + 1, 20));
                return;
            }
            #endregion
            #region PortRateIn
            if (c.GetType().Equals(typeof(PortRateIn6097Config)))
            {
                PortRateIn6097Config cc = (PortRateIn6097Config)c;
                // Ingress rate accessors use the plain PortIndex, while the egress accessor below
                // goes through GetPortOffset.
                SetCfgRW(() => cc.Limit, new PgmRateIn6393X(this.PortIndex, 0));
                SetCfgRW(() => cc.RateLimit, new PgmRateIn6393X(this.PortIndex, 1));
                return;
            }
            #endregion
            #region PortRateOut
            if (c.GetType().Equals(typeof(PortRateOut6097Config)))
            {
                PortRateOut6097Config cc = (PortRateOut6097Config)c;
                SetCfgRW(() => cc.Limit, new PgmRateOut6393X(this.GetPortOffset( this.PortIndex ), 1) );
                return;
            }
            #endregion
            #region PortAtuBaseConfig
            if (c.GetType().Equals(typeof(PortAtu6393Config)))
            {
                PortAtu6393Config cc = (PortAtu6393Config)c;
                // Register-based bindings pass 16 plus GetPortOffset(PortIndex); if the offset is
                // 2, they get 18. PortAssociation also receives PortRemap, which the single-field
                // PgmRegSwitch bindings do not.
                SetCfgRW(() => cc.PortAssociation, new PgmRegSwitchBools(this.PortRemap, 16 + GetPortOffset( this.PortIndex), 11, 10, 0 ));
                SetCfgRW(() => cc.LearnDisable, new PgmRegSwitch(16 + GetPortOffset( this.PortIndex), 25, 6 ) );
                SetCfgRW(() => cc.MapUsingDa, new PgmRegSwitch(16 + GetPortOffset( this.PortIndex), 8, 7 ) );
                SetCfgRW(() => cc.EgressMode, new PgmRegSwitchAtu6097Mode(GetPortOffset( this.PortIndex )) );
                return;
            }
            #endregion
            #region PortMirrorBaseConfig
            if (c.GetType().Equals(typeof(PortMirrorV01Config)))
            {
                PortMirrorV01Config cc = (PortMirrorV01Config)c;
                SetCfgRW(() => cc.IngressSrc, new PgmRegSwitch(16 + GetPortOffset( this.PortIndex), 8, 4 ) );
                SetCfgRW(() => cc.EgressSrc, new PgmRegSwitch(16 + GetPortOffset( this.PortIndex), 8, 5 ) );
                return;
            }
            #endregion
            #region PortVlanBaseConfig
            // Same bindings as the V02 block below except for InitialPriority, so a change to one
            // list usually belongs in both. V02 needs its own block because the exact-type check
            // never sends it here, even if it derived from this type.
            if (c.GetType().Equals(typeof(PortVlan6097Config)))
            {
                PortVlan6097Config cc = (PortVlan6097Config)c;
                SetCfgRW(() => cc.Membership, new PgmRegSwitchBools(this.PortRemap, 16 + GetPortOffset( this.PortIndex), 6, 10, 0 ));
                SetCfgRW(() => cc.Priority, new PgmRegSwitchDefaultPriority6393( GetPortOffset( this.PortIndex)));
                SetCfgRW(() => cc.ForceVid, new PgmRegSwitch(16 + GetPortOffset( this.PortIndex), 7, 12 ));
                SetCfgRW(() => cc.DefaultVid, new PgmRegSwitch(16 + GetPortOffset( this.PortIndex), 7, 11, 0 ));
                SetCfgRW(() => cc.Mode, new PgmRegSwitchVlan6097Mode( GetPortOffset( this.PortIndex)));
                SetCfgRW(() => cc.DiscardTag, new PgmRegSwitch(16 + GetPortOffset( this.PortIndex), 8, 9 ));
                SetCfgRW(() => cc.DiscardUnTag, new PgmRegSwitch(16 + GetPortOffset( this.PortIndex), 8, 8 ));
                return;
            }
            if (c.GetType().Equals(typeof(PortVlan6097V02Config)))
            {
                PortVlan6097V02Config cc = (PortVlan6097V02Config)c;
                SetCfgRW(() => cc.Membership, new PgmRegSwitchBools(this.PortRemap, 16 + GetPortOffset( this.PortIndex), 6, 10, 0 ));
                SetCfgRW(() => cc.Priority, new PgmRegSwitchDefaultPriority6393( GetPortOffset( this.PortIndex)));
                SetCfgRW(() => cc.ForceVid, new PgmRegSwitch(16 + GetPortOffset( this.PortIndex), 7, 12 ));
                SetCfgRW(() => cc.DefaultVid, new PgmRegSwitch(16 + GetPortOffset( this.PortIndex), 7, 11, 0 ));
                SetCfgRW(() => cc.Mode, new PgmRegSwitchVlan6097Mode( GetPortOffset( this.PortIndex)));
                SetCfgRW(() => cc.DiscardTag, new PgmRegSwitch(16 + GetPortOffset( this.PortIndex), 8, 9 ));
                SetCfgRW(() => cc.DiscardUnTag, new PgmRegSwitch(16 + GetPortOffset( this.PortIndex), 8, 8 ));
                SetCfgRW(() => cc.InitialPriority, new PgmRegSwitchInitialPriority(GetPortOffset(this.PortIndex)));
                return;
            }
            #endregion
            // Types that no block matches, including those from factories not overridden here, get
            // the base class bindings.
            base.SetConfigRW(c);
        }
    }
}
