/*
 * Creates the per-port status, control, ATU, VLAN and rate-limit objects for the 100Tx port type
 * and ties each property to a source with SetCfgRW. A PoE subclass adds PoE control, PoE status,
 * power-budget objects and optional mirroring. The New* overrides choose the concrete object type.
 * SetConfigRW matches an object by its exact runtime type, binds its properties and returns, and
 * hands any unmatched object to the parent class. Link status and port control go through
 * PgmPortControlSNMP keyed by PortIndex, while ATU, VLAN, mirror and rate bindings are keyed by
 * PgmPortIndex.
 */
using IXNEREN.Share;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Abstract, so only subclasses such as CfgCreatorPort100TxPoeuS6393 are created. This class
    /// overrides no mirror or PoE factory itself.
    /// </summary>
    public abstract class CfgCreatorPort100Tx6393 : CfgCreatorPort6393
    {
        public CfgCreatorPort100Tx6393(int idx, int[] remap) : base(idx, remap)
        {
        }

        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus100TxV064();
        }

        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl100TxJumboConfigV2();
        }

        protected override PortAtuBaseConfig NewAtu()
        {
            return new PortAtu6393ConfigV065();
        }

        protected override PortVlanBaseConfig NewVlan()
        {
            return new PortVlan6097V03Config();
        }

        protected override PortRateInBaseConfig NewRateIn()
        {
            return new PortRateIn6393X100MConfig();
        }

        protected override PortRateOutBaseConfig NewRateOut()
        {
            return new PortRateOut6393X100MConfigV01();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Each branch checks one exact type and returns, so a subclass of any listed type
            // skips these bindings and reaches base.SetConfigRW.
            if (c.GetType().Equals(typeof(PortStatus100TxV064)))
            {
                PortStatus100TxV064 cc = (PortStatus100TxV064)c;
                // Read caching is turned off on the link status object before it is bound.
                cc.SetReadCache(false);
                SetCfgRW(() => cc.Link, new PgmPortControlSNMP(PortIndex, 12));
                SetCfgRW(() => cc.AnDone, new PgmPortControlSNMP(PortIndex, 14));
                // MdiMdiX and Speed pass an enum Type (PortMDIStatus or PortSpeedStatus) with the
                // SNMP index, so their values are paired with that enum.
                SetCfgRW(() => cc.MdiMdiX, new PgmPortControlSNMP(PortIndex, 13, typeof(PortMDIStatus)));
                SetCfgRW(() => cc.Speed, new PgmPortControlSNMP(PortIndex, 15, typeof(PortSpeedStatus)));
                return;
            }
            if (c.GetType().Equals(typeof(PortControl100TxJumboConfigV2)))
            {
                PortControl100TxJumboConfigV2 cc = (PortControl100TxJumboConfigV2)c;
                SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(PortIndex, 11));
                SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(PortIndex, 2));
                SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(PortIndex, 9));
                // ForcedSpeed is paired with PortSpeed100Tx in the same way.
                SetCfgRW(() => cc.ForcedSpeed, new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed100Tx)));
                SetCfgRW(() => cc.Advertise100Fdx, new PgmPortControlSNMP(PortIndex, 5));
                SetCfgRW(() => cc.Advertise100Hdx, new PgmPortControlSNMP(PortIndex, 6));
                SetCfgRW(() => cc.Advertise10Fdx, new PgmPortControlSNMP(PortIndex, 7));
                SetCfgRW(() => cc.Advertise10Hdx, new PgmPortControlSNMP(PortIndex, 8));
                SetCfgRW(() => cc.Jumbo, new PgmPortControlSNMP(PortIndex, 41));
                return;
            }
            // These ATU bindings are identical to those in CfgCreatorPort1000TS6393V070. Keep both
            // in step when editing.
            if (c.GetType().Equals(typeof(PortAtu6393ConfigV065)))
            {
                PortAtu6393ConfigV065 cc = (PortAtu6393ConfigV065)c;
                SetCfgRW(() => cc.LearnDisable, new PgmRegUniSwitchPort(PgmPortIndex, 25, 6));
                SetCfgRW(() => cc.MapUsingDa, new PgmRegUniSwitchPort(PgmPortIndex, 8, 7));
                SetCfgRW(() => cc.EgressMode, new PgmRegUniSwitchPort(PgmPortIndex, 4, 3, 2, new PgmRegUniConverter_PortAtu6097EgressMode()));
                return;
            }
            if (c.GetType().Equals(typeof(PortVlan6097V03Config)))
            {
                PortVlan6097V03Config cc = (PortVlan6097V03Config)c;
                SetCfgRW(() => cc.Membership, new PgmPortVlanUni(PgmPortIndex, PgmPortCount));
                // Priority uses the dual-register source with six numeric arguments. The other
                // VLAN fields each use a single switch-port register source.
                SetCfgRW(() => cc.Priority, new PgmRegUniSwitchPortDual(PgmPortIndex, 7, 15, 13, 8, 2, 0));
                SetCfgRW(() => cc.InitialPriority, new PgmRegUniSwitchPort(PgmPortIndex, 4, 6, 4, new PgmRegUniConverter_PortInitialPriority()));
                SetCfgRW(() => cc.ForceVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 12));
                SetCfgRW(() => cc.DefaultVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 11, 0));
                SetCfgRW(() => cc.Mode, new PgmRegUniSwitchPort(PgmPortIndex, 8, 11, 10, new PgmRegUniConverter_PortVlan6097Mode()));
                SetCfgRW(() => cc.DiscardTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 9));
                SetCfgRW(() => cc.DiscardUnTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 8));
                return;
            }
            if (c.GetType().Equals(typeof(PortRateIn6393X100MConfig)))
            {
                PortRateIn6393X100MConfig cc = (PortRateIn6393X100MConfig)c;
                // RateLimit and Limit use the same ingress source for the port and differ only in
                // the second argument, 0 or 1. The egress branch below follows the same pattern.
                SetCfgRW(() => cc.RateLimit, new PgmRateUniIngress(PgmPortIndex, 0));
                SetCfgRW(() => cc.Limit, new PgmRateUniIngress(PgmPortIndex, 1));
                return;
            }
            if (c.GetType().Equals(typeof(PortRateOut6393X100MConfigV01)))
            {
                PortRateOut6393X100MConfigV01 cc = (PortRateOut6393X100MConfigV01)c;
                SetCfgRW(() => cc.RateLimit, new PgmRateUniEgress(PgmPortIndex, 0));
                SetCfgRW(() => cc.Limit, new PgmRateUniEgress(PgmPortIndex, 1));
                return;
            }
            base.SetConfigRW(c);
        }
    }

    /// <summary>
    /// PoE-capable 100Tx port. It adds PoE control and status, the port-0 power budget, and
    /// mirroring, which the abstract parent does not override.
    /// </summary>
    public class CfgCreatorPort100TxPoeuS6393 : CfgCreatorPort100Tx6393
    {
        /// <summary>
        /// Read by NewPoeControl to decide whether the HiPoE_PlusPlus control object is created.
        /// </summary>
        protected PortPoeMType poeType;
        public CfgCreatorPort100TxPoeuS6393(int idx, int[] remap, PortPoeMType poeType = PortPoeMType.HiPoE_PlusPlus) : base(idx, remap)
        {
            this.poeType = poeType;
        }
        protected override PortPoeBaseConfig NewPoeControl()
        {
            if (poeType == PortPoeMType.HiPoE_PlusPlus)
            {
                return new PortPoeHiPPConfigV064();
            }
            // Unlike the gigabit PoE class, which throws here, any other poeType defers to the
            // parent's NewPoeControl.
            return base.NewPoeControl();
        }

        protected override PoePowerBaseConfig NewPoePowerControl()
        {
            // Only index 0 builds a PoePowerBaseConfig from PortPoePowerLimits. Every other index
            // defers to the parent.
            if (PortIndex == 0)
            {
                return new PoePowerBaseConfig(PortPoePowerLimits);
            }
            return base.NewPoePowerControl();
        }

        protected override PortPoeBaseStatus NewPoeStatus()
        {
            return new PortPoeuSStatus();
        }

        protected override PoePowerBaseStatus NewPoePowerStatus()
        {
            if (PortIndex == 0)
            {
                // Only port 0 gets a power-consumption status. Every other index returns null.
                return new PoePowerBaseStatus();
            }
            return null;
        }
        /// <summary>
        /// Must be assigned before SetConfigRW sees a PortPoeHiPPConfigV064, because that branch
        /// reads ChipIndexPerPort and TotalPoePowerOnChip from it. It should also be set before
        /// NewPoePowerControl runs for port 0.
        /// </summary>
        public IPoePowerPerPortConfig PortPoePowerLimits { get; set; }

        protected override PortMirrorBaseConfig NewMirror()
        {
            // Returns null when EnabledMirror is false, so no PortMirrorV01Config is created for
            // the port.
            if (EnabledMirror)
            {
                return new PortMirrorV01Config();
            }
            return null;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // The branches match distinct exact types and each returns, so their order does not
            // change which bindings apply.
            if (c.GetType().Equals(typeof(PortPoeuSStatus)))
            {
                var cc = (PortPoeuSStatus)c;
                // Caching is switched off before the PoE status fields are bound.
                cc.SetReadCache(false);

                SetCfgRW(() => cc.Status, new PgmPortPoeM(PortIndex, 4));
                SetCfgRW(() => cc.Temperature, new PgmPortPoeM(PortIndex, 5));
                SetCfgRW(() => cc.Voltage, new PgmPortPoeM(PortIndex, 6));
                SetCfgRW(() => cc.Current, new PgmPortPoeM(PortIndex, 104));
                SetCfgRW(() => cc.Power, new PgmPortPoeM(PortIndex, 105));
                SetCfgRW(() => cc.PoeFailValue, new PgmPortPoeM(PortIndex, 106));
                return;
            }
            if (c.GetType().Equals(typeof(PortPoeHiPPConfigV064)))
            {
                var cc = (PortPoeHiPPConfigV064)c;
                SetCfgRW(() => cc.Enabled, new PgmPortPoeM(PortIndex, 2));
                SetCfgRW(() => cc.IgnoreDiscovery, new PgmPortPoeM(PortIndex, 3));
                SetCfgRW(() => cc.EnabledPoePlus, new PgmPortPoeM(PortIndex, 8));
                SetCfgRW(() => cc.UseDualPD, new PgmPortPoeM(PortIndex, 9));
                SetCfgRW(() => cc.DoRestart, new PgmPortPoeMRestart(PortIndex));
                SetCfgRW(() => cc.PoePowerLimit, new PgmPortPoeM(PortIndex, 107));
                SetCfgRW(() => cc.PsePairSwap, new PgmPortPoeM(PortIndex, 108));

                // Same PgmBasePoeM argument as PoePowerBaseConfig.PoeTotalPowerLimit below.
                SetCfgRW(() => cc.PoeTotalPowerLimit_F1, new PgmBasePoeM(20));
                // More than one distinct chip index selects the per-chip branch. For example,
                // {0,0,1,1} gives 2, so MockVal holds the ranges of ports on this port's chip
                // together with TotalPoePowerOnChip.
                if (PortPoePowerLimits.ChipIndexPerPort.Distinct().Count() > 1)
                {
                    SetCfgRW(() => cc.PoeChipTotalPowerLimit_F2, new PgmVirtual()
                    {
                        MockVal = new object[]{
                        GetPortRangesWithTheSamePoeChip(PortPoePowerLimits, PortIndex),
                        PortPoePowerLimits.TotalPoePowerOnChip}
                    });
                }
                else
                {
                    // One chip index, or an empty list giving zero distinct values, leaves MockVal
                    // null.
                    SetCfgRW(() => cc.PoeChipTotalPowerLimit_F2, new PgmVirtual() { MockVal = null });
                }
                return;
            }
            if (c.GetType().Equals(typeof(PoePowerBaseConfig)))
            {
                var cc = (PoePowerBaseConfig)c;
                SetCfgRW(() => cc.PoeTotalPowerLimit, new PgmBasePoeM(20));
                return;
            }
            if (c.GetType().Equals(typeof(PoePowerBaseStatus)))
            {
                var cc = (PoePowerBaseStatus)c;
                SetCfgRW(() => cc.CurrentPowerConsumption, new PgmBasePoeM(21));
                return;
            }
            if (c.GetType().Equals(typeof(PortMirrorV01Config)))
            {
                PortMirrorV01Config cc = (PortMirrorV01Config)c;
                // Mirror sources are bound through PgmPortIndex, with the same arguments as in
                // CfgCreatorPort1000TS6393V070.
                SetCfgRW(() => cc.IngressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 4));
                SetCfgRW(() => cc.EgressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 5));
                return;
            }
            // Unmatched objects, including status, control, ATU, VLAN and rate objects, are bound
            // by CfgCreatorPort100Tx6393.SetConfigRW.
            base.SetConfigRW(c);
        }
    }
}
