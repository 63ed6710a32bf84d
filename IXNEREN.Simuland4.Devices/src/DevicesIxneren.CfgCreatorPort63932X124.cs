/*
 * Abstract base for the 6393 port creators that binds VLAN, address-table and mirror settings to
 * switch-port sources at PgmPortIndex. NewAtu supplies PortAtu6393ConfigV065. SetConfigRW
 * dispatches on the exact runtime type of each object. The two VLAN config types share the same
 * priority, VID, mode and discard bindings and differ only in how Membership is sourced. Unmatched
 * types go on to CfgCreatorPort2X124.
 */
using System.Linq;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public abstract class CfgCreatorPort63932X124 : CfgCreatorPort2X124
    {
        public CfgCreatorPort63932X124(int idx, int[] remap)
            : base(idx, remap)
        { }
        protected override PortAtuBaseConfig NewAtu()
        {
            return new PortAtu6393ConfigV065();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortVlan6097V02Config)))
            {
                var cc = (PortVlan6097V02Config)c;
                // For the V02 type, Membership is bound to a PgmDummy whose MockVal holds
                // all-false flags sized to PortRemap: 19 entries give new bool[19], and 27 give
                // new bool[27]. For any other count, neither test holds and Membership gets no
                // binding here.
                if (PortRemap.Count() == 19)
                    SetCfgRW(() => cc.Membership, new PgmDummy() { MockVal = new MultiBools(new bool[19]) });
                if (PortRemap.Count() == 27)
                    SetCfgRW(() => cc.Membership, new PgmDummy() { MockVal = new MultiBools(new bool[27]) });
                SetCfgRW(() => cc.Priority, new PgmRegUniSwitchPortDual(PgmPortIndex, 7, 15, 13, 8, 2, 0));    // Ingress Vid.PRI dab.gb.lsb
                SetCfgRW(() => cc.InitialPriority, new PgmRegUniSwitchPort(PgmPortIndex, 4, 6, 4, new PgmRegUniConverter_PortInitialPriority()));
                SetCfgRW(() => cc.ForceVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 12));
                SetCfgRW(() => cc.DefaultVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 11, 0)); // 0=use svid only.
                SetCfgRW(() => cc.Mode, new PgmRegUniSwitchPort(PgmPortIndex, 8, 11, 10, new PgmRegUniConverter_PortVlan6097Mode()));
                SetCfgRW(() => cc.DiscardTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 9));
                SetCfgRW(() => cc.DiscardUnTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 8));
            }
            else if (c.GetType().Equals(typeof(PortVlan6097V03Config)))
            {
                var cc = (PortVlan6097V03Config)c;
                // The V03 type reads Membership through PgmPortVlanUni, built from PgmPortIndex
                // and PgmPortCount, so no 19 or 27 length check is needed.
                SetCfgRW(() => cc.Membership, new PgmPortVlanUni(PgmPortIndex, PgmPortCount));
                SetCfgRW(() => cc.Priority, new PgmRegUniSwitchPortDual(PgmPortIndex, 7, 15, 13, 8, 2, 0));    // Ingress Vid.PRI dab.gb.lsb
                SetCfgRW(() => cc.InitialPriority, new PgmRegUniSwitchPort(PgmPortIndex, 4, 6, 4, new PgmRegUniConverter_PortInitialPriority()));
                SetCfgRW(() => cc.ForceVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 12));
                SetCfgRW(() => cc.DefaultVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 11, 0)); // 0=use svid only.
                SetCfgRW(() => cc.Mode, new PgmRegUniSwitchPort(PgmPortIndex, 8, 11, 10, new PgmRegUniConverter_PortVlan6097Mode()));
                SetCfgRW(() => cc.DiscardTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 9));
                SetCfgRW(() => cc.DiscardUnTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 8));
            }
            else if (c.GetType().Equals(typeof(PortAtu6393ConfigV065)))
            {
                // Binds learning, DA mapping and egress mode for the object NewAtu returns.
                // EgressMode passes through a converter object, as do the VLAN Mode and
                // InitialPriority bindings above.
                var cc = (PortAtu6393ConfigV065)c;
                SetCfgRW(() => cc.LearnDisable, new PgmRegUniSwitchPort(PgmPortIndex, 25, 6));
                SetCfgRW(() => cc.MapUsingDa, new PgmRegUniSwitchPort(PgmPortIndex, 8, 7));
                SetCfgRW(() => cc.EgressMode, new PgmRegUniSwitchPort(PgmPortIndex, 4, 3, 2, new PgmRegUniConverter_PortAtu6097EgressMode()));
            }
            else if (c.GetType().Equals(typeof(PortMirrorV01Config)))
            {
                var cc = (PortMirrorV01Config)c;
                SetCfgRW(() => cc.IngressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 4));
                SetCfgRW(() => cc.EgressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 5));
            }
            else
                base.SetConfigRW(c);
        }

    }
}
