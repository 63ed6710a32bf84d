
namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Cfg creator for device port Jupiter 2x124
    /// </summary>

    public abstract class CfgCreatorPort2X124 : CfgCreatorPort 
    {
        /// <summary>
        /// Read by NewVlan, so derived constructors must set it before the VLAN model is created.
        /// </summary>
        protected bool UsePgmPortVlanUni = false;

        public CfgCreatorPort2X124(int idx, int[] remap) : base(idx, remap)
        {

        }
        protected override PortStatsBaseStatus NewStats() { return new PortStats6097StatusV057(); }
        protected override PortVlanBaseConfig NewVlan()
        {
            // The cast gives the conditional operator a common type for its two branches.
            return UsePgmPortVlanUni ? (PortVlanBaseConfig) new PortVlan6097V03Config() : new PortVlan6097V02Config();
        }
        /// <summary>
        /// With mirroring disabled no mirror model is created, so no mirror registers get bound.
        /// </summary>
        protected override PortMirrorBaseConfig NewMirror() { return EnabledMirror ? new PortMirrorV01Config() : null; }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortStats6097StatusV057)))
            {
                PortStats6097StatusV057 cc = (PortStats6097StatusV057)c;
                // Counters are always read live rather than cached.
                cc.SetReadCache(false);
                SetCfgRW(() => cc.TotalIn, new PgmPortStatsSNMP(PortIndex, 2));                                                         //unicast, broadcast, multicast and error frames
                SetCfgRW(() => cc.TotalOut, new PgmPortStatsSNMP(PortIndex, 4));                                                        //unicast, broadcast and multicast frames
                SetCfgRW(() => cc.BroadcastIn, new PgmPortStatsSNMP(PortIndex, 6));                                                     //err not counted
                SetCfgRW(() => cc.BroadcastOut, new PgmPortStatsSNMP(PortIndex, 7));
                SetCfgRW(() => cc.MulticastIn, new PgmPortStatsSNMP(PortIndex, 8));                                                     //excessive and RandomErr not counted, bcast counted too
                SetCfgRW(() => cc.MulticastOut, new PgmPortStatsSNMP(PortIndex, 9));
                SetCfgRW(() => cc.UnicastIn, new PgmPortStatsSNMP(PortIndex, 10));                                                      //err and GmCad not counted
                SetCfgRW(() => cc.UnicastOut, new PgmPortStatsSNMP(PortIndex, 11));
                // The interface table is 1-based, hence PortIndex + 1; e.g. port 0 is row 1.
                SetCfgRW(() => cc.DiscardsIn, new PgmIfTableSNMP(PortIndex + 1, 13));           //unicast, broadcast, multicast and errors that not counted
                SetCfgRW(() => cc.ErrorIn, new PgmIfTableSNMP(PortIndex + 1, 14));              //excessiveDeferred and BSDropped as FCof1522bytes and undersize not counted
                SetCfgRW(() => cc.UnknownProtosIn, new PgmIfTableSNMP(PortIndex + 1, 15));
                SetCfgRW(() => cc.DiscardsOut, new PgmIfTableSNMP(PortIndex + 1, 19));                                                  //OutCong not counted (unicast, broadcast, multicast)
                SetCfgRW(() => cc.ErrorsOut, new PgmIfTableSNMP(PortIndex + 1, 20));
            }
            else base.SetConfigRW(c);
        }
    }
}
