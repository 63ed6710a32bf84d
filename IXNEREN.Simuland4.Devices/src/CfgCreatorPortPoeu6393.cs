/*
 * Creates the per-port configuration and status objects for two gigabit port variants and ties
 * each of their properties to a data source with SetCfgRW. The New* overrides choose which
 * concrete object to build. SetConfigRW matches an object by its exact runtime type, binds its
 * properties and returns, and passes any object it does not match up to the parent class. The PoE
 * variant adds PoE control and status bindings on top of its parent's ATU, VLAN and mirror
 * bindings. Only port 0 also gets the power-budget config and status objects.
 */
using IXNEREN.Share;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Gigabit port with PoE. Per-port PoE bindings use PortIndex, while the inherited
    /// switch-register bindings use PgmPortIndex.
    /// </summary>
    public class CfgCreatorPort1000TPoeuS6393V070 : CfgCreatorPort1000TS6393V070
    {
        /// <summary>
        /// Chosen at construction and read by NewPoeControl, where HiPoE_PlusPlus is the only value
        /// that produces an object.
        /// </summary>
        protected PortPoeMType poeType;

        public CfgCreatorPort1000TPoeuS6393V070(int idx, int[] remap, bool jumboEna = true, bool extensionStatistics = true, PortPoeMType poeType = PortPoeMType.HiPoE_PlusPlus) : base(idx, remap, jumboEna, extensionStatistics)
        {
            this.poeType = poeType;
        }

        protected override PortPoeBaseConfig NewPoeControl()
        {
            if (poeType == PortPoeMType.HiPoE_PlusPlus)
            {
                return new PortPoeHiPPConfigV064();
            }
            // Any other poeType throws here instead of falling back to the parent's factory.
            throw new NotImplementedException();
        }

        protected override PoePowerBaseConfig NewPoePowerControl()
        {
            // Only index 0 gets a PoePowerBaseConfig, built from the PortPoePowerLimits value held
            // at call time. Every other index gets whatever the parent creates.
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
            // The power-consumption status follows the same rule: index 0 gets an object, and
            // every other index gets null.
            if (PortIndex == 0)
            {
                return new PoePowerBaseStatus();
            }
            return null;
        }

        /// <summary>
        /// Holds the per-port limits and each port's chip index. It must be assigned before
        /// SetConfigRW receives a PortPoeHiPPConfigV064, which dereferences it. It should also be
        /// set before NewPoePowerControl runs for port 0, which passes it into the constructor.
        /// </summary>
        public IPoePowerPerPortConfig PortPoePowerLimits { get; set; }

        protected override void SetConfigRW(BaseConfig c)
        {
            // The match is exact through GetType().Equals, so a subclass of a listed type is not
            // bound here and falls through to base.SetConfigRW.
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

                // This binds to PgmBasePoeM with the same argument as
                // PoePowerBaseConfig.PoeTotalPowerLimit further down.
                SetCfgRW(() => cc.PoeTotalPowerLimit_F1, new PgmBasePoeM(20));
                // Several distinct chip indices mean the ports are spread over more than one chip.
                // For example, {0,0,0,0,1,1,1,1} has 2 distinct values, so this branch stores the
                // port ranges that share this port's chip together with TotalPoePowerOnChip. With
                // {0,0,0,0}, the count is 1 and the else branch runs.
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
                    // A single chip, or an empty list (zero distinct values), leaves the per-chip
                    // limit with a virtual source whose MockVal is null.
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
            if (c.GetType().Equals(typeof(PortPoeuSStatus)))
            {
                var cc = (PortPoeuSStatus)c;
                // Read caching is switched off on the status object before any property is bound.
                cc.SetReadCache(false);

                SetCfgRW(() => cc.Status, new PgmPortPoeM(PortIndex, 4));
                SetCfgRW(() => cc.Temperature, new PgmPortPoeM(PortIndex, 5));
                SetCfgRW(() => cc.Voltage, new PgmPortPoeM(PortIndex, 6));
                SetCfgRW(() => cc.Current, new PgmPortPoeM(PortIndex, 104));
                SetCfgRW(() => cc.Power, new PgmPortPoeM(PortIndex, 105));
                SetCfgRW(() => cc.PoeFailValue, new PgmPortPoeM(PortIndex, 106));
                return;
            }
            if (c.GetType().Equals(typeof(PoePowerBaseStatus)))
            {
                var cc = (PoePowerBaseStatus)c;
                SetCfgRW(() => cc.CurrentPowerConsumption, new PgmBasePoeM(21));
                return;
            }
            // ATU, VLAN and mirror objects, and any other unmatched object, are bound by
            // CfgCreatorPort1000TS6393V070.
            base.SetConfigRW(c);
        }
    }

    /// <summary>
    /// Gigabit port that swaps in the 6393 ATU, 6097 VLAN and V01 mirror objects and binds them to
    /// switch-port register sources keyed by PgmPortIndex.
    /// </summary>
    public class CfgCreatorPort1000TS6393V070 : CfgCreatorPort1000T6393v067
    {
        public CfgCreatorPort1000TS6393V070(int idx, int[] remap, bool jumboEna = true, bool extensionStatistics = true) : base(idx, remap)
        {
        }

        protected override PortAtuBaseConfig NewAtu()
        {
            return new PortAtu6393ConfigV065();
        }

        protected override PortVlanBaseConfig NewVlan()
        {
            return new PortVlan6097V03Config();
        }

        protected override PortMirrorBaseConfig NewMirror()
        {
            // Returns null when EnabledMirror is false, so no mirror object exists for that port.
            if (EnabledMirror)
            {
                return new PortMirrorV01Config();
            }
            return null;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // These ATU and VLAN bindings match CfgCreatorPort100Tx6393 argument for argument. A
            // change to one should be copied to the other.
            if (c.GetType().Equals(typeof(PortAtu6393ConfigV065)))
            {
                PortAtu6393ConfigV065 cc = (PortAtu6393ConfigV065)c;
                SetCfgRW(() => cc.LearnDisable, new PgmRegUniSwitchPort(PgmPortIndex, 25, 6));
                SetCfgRW(() => cc.MapUsingDa, new PgmRegUniSwitchPort(PgmPortIndex, 8, 7));
                // Bindings with an extra trailing object, such as EgressMode here and
                // InitialPriority and Mode below, pass a converter alongside the register
                // arguments.
                SetCfgRW(() => cc.EgressMode, new PgmRegUniSwitchPort(PgmPortIndex, 4, 3, 2, new PgmRegUniConverter_PortAtu6097EgressMode()));
                return;
            }
            if (c.GetType().Equals(typeof(PortVlan6097V03Config)))
            {
                PortVlan6097V03Config cc = (PortVlan6097V03Config)c;
                SetCfgRW(() => cc.Membership, new PgmPortVlanUni(PgmPortIndex, PgmPortCount));
                SetCfgRW(() => cc.Priority, new PgmRegUniSwitchPortDual(PgmPortIndex, 7, 15, 13, 8, 2, 0));
                SetCfgRW(() => cc.InitialPriority, new PgmRegUniSwitchPort(PgmPortIndex, 4, 6, 4, new PgmRegUniConverter_PortInitialPriority()));
                SetCfgRW(() => cc.ForceVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 12));
                SetCfgRW(() => cc.DefaultVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 11, 0));
                SetCfgRW(() => cc.Mode, new PgmRegUniSwitchPort(PgmPortIndex, 8, 11, 10, new PgmRegUniConverter_PortVlan6097Mode()));
                SetCfgRW(() => cc.DiscardTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 9));
                SetCfgRW(() => cc.DiscardUnTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 8));
                return;
            }
            if (c.GetType().Equals(typeof(PortMirrorV01Config)))
            {
                PortMirrorV01Config cc = (PortMirrorV01Config)c;
                SetCfgRW(() => cc.IngressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 4));
                SetCfgRW(() => cc.EgressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 5));
                return;
            }
            base.SetConfigRW(c);
        }
    }
}
