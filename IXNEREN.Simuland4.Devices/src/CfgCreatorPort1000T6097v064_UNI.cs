/*
 * Adds the rate, VLAN, address-table and mirror settings of a port to the v064 creator. These use
 * register accessors keyed by PgmPortIndex rather than the SNMP accessors keyed by PortIndex. The
 * New* factories choose the concrete classes, and NewMirror builds one only when EnabledMirror is
 * set. SetConfigRW binds each class by exact type before handing anything else to v064, so
 * control, status and statistics keep their SNMP bindings.
 */
using System;
using IXNEREN.Simuland4.Devices;
namespace IXNEREN.Simuland4.Devices
{
    using MyDevice = CfgCreatorPort1000T6097v064_UNI;
    public class CfgCreatorPort1000T6097v064_UNI : CfgCreatorPort1000T6097v064
    {
        public CfgCreatorPort1000T6097v064_UNI(int idx, int[] remap, bool extensionStatistics = true) : base(idx, remap, extensionStatistics)
        {
        }
        protected override PortRateInBaseConfig NewRateIn()
        {
            return new PortRateIn6097100TxConfig();
        }
        protected override PortRateOutBaseConfig NewRateOut()
        {
            return new PortRateOut6097100TxConfigV01();
        }
        protected override PortVlanBaseConfig NewVlan()
        {
            return new PortVlan6097V03Config();
        }
        protected override PortAtuBaseConfig NewAtu()
        {
            return new PortAtu6097ConfigV065();
        }
        protected override PortMirrorBaseConfig NewMirror()
        {
            // When EnabledMirror is false, null is returned, so no PortMirrorV01Config exists and
            // the mirror branch below has nothing from this factory to bind.
            if (this.EnabledMirror){
                return new PortMirrorV01Config();
            }
            return null;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortRateIn6097100TxConfig))){
                PortRateIn6097100TxConfig cc = (PortRateIn6097100TxConfig)c;
                // RateLimit is bound with 0 and Limit with 1 as the second argument; the egress
                // branch below does the same with its own accessor class.
                this.SetCfgRW(() => cc.RateLimit, new PgmRateUniIngress(this.PgmPortIndex, 0));
                this.SetCfgRW(() => cc.Limit, new PgmRateUniIngress(this.PgmPortIndex, 1));
                return;
            }
            if (c.GetType().Equals(typeof(PortRateOut6097100TxConfigV01))){
                PortRateOut6097100TxConfigV01 cc = (PortRateOut6097100TxConfigV01)c;
                this.SetCfgRW(() => cc.RateLimit, new PgmRateUniEgress(this.PgmPortIndex, 0));
                this.SetCfgRW(() => cc.Limit, new PgmRateUniEgress(this.PgmPortIndex, 1));
                return;
            }
            if (c.GetType().Equals(typeof(PortVlan6097V03Config))){
                PortVlan6097V03Config cc = (PortVlan6097V03Config)c;
                // Membership uses a VLAN accessor that also takes PgmPortCount besides
                // PgmPortIndex.
                this.SetCfgRW(() => cc.Membership, new PgmPortVlanUni(this.PgmPortIndex, this.PgmPortCount));
                // The switch-port accessor takes two or three numbers after the port, sometimes
                // followed by a converter object. InitialPriority, Mode and EgressMode are the
                // fields given a converter.
                this.SetCfgRW(() => cc.Priority, new PgmRegUniSwitchPort(this.PgmPortIndex, 7, 15, 13));
                this.SetCfgRW(() => cc.InitialPriority, new PgmRegUniSwitchPort(this.PgmPortIndex, 4, 6, 4, new PgmRegUniConverter_PortInitialPriority()));
                this.SetCfgRW(() => cc.ForceVid, new PgmRegUniSwitchPort(this.PgmPortIndex, 7, 12));
                this.SetCfgRW(() => cc.DefaultVid, new PgmRegUniSwitchPort(this.PgmPortIndex, 7, 11, 0));
                this.SetCfgRW(() => cc.Mode, new PgmRegUniSwitchPort(this.PgmPortIndex, 8, 11, 10, new PgmRegUniConverter_PortVlan6097Mode()));
                this.SetCfgRW(() => cc.DiscardTag, new PgmRegUniSwitchPort(this.PgmPortIndex, 8, 9));
                this.SetCfgRW(() => cc.DiscardUnTag, new PgmRegUniSwitchPort(this.PgmPortIndex, 8, 8));
                return;
            }
            if (c.GetType().Equals(typeof(PortAtu6097ConfigV065))){
                PortAtu6097ConfigV065 cc = (PortAtu6097ConfigV065)c;
                // LearnDisable and MapUsingDa are bound with two numbers, EgressMode with three
                // plus its converter.
                this.SetCfgRW(() => cc.LearnDisable, new PgmRegUniSwitchPort(this.PgmPortIndex, 6, 11));
                this.SetCfgRW(() => cc.MapUsingDa, new PgmRegUniSwitchPort(this.PgmPortIndex, 8, 7));
                this.SetCfgRW(() => cc.EgressMode, new PgmRegUniSwitchPort(this.PgmPortIndex, 4, 3, 2, new PgmRegUniConverter_PortAtu6097EgressMode()));
                return;
            }
            if (c.GetType().Equals(typeof(PortMirrorV01Config))){
                PortMirrorV01Config cc = (PortMirrorV01Config)c;
                // IngressSrc and EgressSrc share the first number 8 with several VLAN and
                // address-table fields and differ only in the second.
                this.SetCfgRW(() => cc.IngressSrc, new PgmRegUniSwitchPort(this.PgmPortIndex, 8, 4));
                this.SetCfgRW(() => cc.EgressSrc, new PgmRegUniSwitchPort(this.PgmPortIndex, 8, 5));
                return;
            }
            // Types with no branch here, such as the V3 control and V064 status objects, go to the
            // v064 SetConfigRW.
            base.SetConfigRW(c);
        }
    }
}
