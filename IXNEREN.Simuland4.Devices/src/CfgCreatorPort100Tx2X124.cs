/*
 * Chooses which configuration and status models a 100Tx port uses and binds each model property to
 * an accessor: SNMP port-control columns, switch-port register bits, PoE items, or fixed mock
 * values. The factory overrides pick model types, and SetConfigRW matches a model's exact runtime
 * type and binds its fields through SetCfgRW. Any type it does not match is passed to
 * CfgCreatorPort2X124. HasPoE is fixed in the constructor and selects the PoE models.
 * PortPoePowerLimits is read by both the port-0 power model and the PoE config binding, so it must
 * be assigned before either is created or bound.
 */
using System.Linq;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Cfg creator for device port 100Tx
    /// </summary>
    public abstract class CfgCreatorPort100Tx2X124 : CfgCreatorPort2X124
    {
        /// <summary>
        /// Set only by the constructor; NewPoeControl, NewPoePowerControl and NewPoeStatus read it,
        /// but NewPoePowerStatus does not.
        /// </summary>
        private bool HasPoE = false;
        /// <summary>
        /// The PortPoeHiPPConfig branch of SetConfigRW dereferences this without a null check, so
        /// it must be assigned before that model is bound.
        /// </summary>
        public IPoePowerPerPortConfig PortPoePowerLimits { get; set; }
        /// <summary>
        /// hasPoE is required here, unlike the optional one in the 1000T v067 creator.
        /// </summary>
        public CfgCreatorPort100Tx2X124(int idx, int[] remap, bool hasPoE)
            : base(idx, remap)
        { 
            HasPoE = hasPoE;
        }
        /// <summary>
        /// Bound below to the same SNMP columns as the Gigabit creator, minus the 1000 Fdx
        /// advertise column.
        /// </summary>
        protected override PortControlBaseConfig NewControl() { return new PortControl100TxConfigV2(); }
        /// <summary>
        /// Its learning, mapping and egress fields are bound to switch-port registers addressed by
        /// PgmPortIndex, not PortIndex.
        /// </summary>
        protected override PortAtuBaseConfig NewAtu() { return new PortAtu6097ConfigV065(); }
        /// <summary>
        /// Bound below with caching off, so link state is read live.
        /// </summary>
        protected override PortBaseStatus NewStatus() { return new PortStatus100TxV064(); }

        /// <summary>
        /// With PoE this returns the model whose per-chip limit binding needs PortPoePowerLimits.
        /// </summary>
        protected override PortPoeBaseConfig NewPoeControl()
        {
            if (HasPoE)
            {
                return new PortPoeHiPPConfig();
            }
            return base.NewPoeControl();
        }
        /// <summary>
        /// The shared PoE power budget is modelled once per device, on port 0 only; the other ports
        /// get the base model.
        /// </summary>
        protected override PoePowerBaseConfig NewPoePowerControl()
        {
            if (HasPoE)
            {
                // PortPoePowerLimits is read at this point, so it has to be assigned before this
                // model is created.
                if (PortIndex == 0)
                    return new PoePowerBaseConfig(PortPoePowerLimits);
                else
                    return base.NewPoePowerControl();
            }
            return base.NewPoePowerControl();                
        }

        protected override PortPoeBaseStatus NewPoeStatus()
        {
            if (HasPoE)
            {
                // Bound below to the PoE measurement items 4 to 6 and 104 to 106.
                return new PortPoeuSStatus();
            }
            return base.NewPoeStatus();
        }
        /// <summary>
        /// Returns null for all but port 0 even without PoE, so only one device-wide consumption
        /// status exists.
        /// </summary>
        protected override PoePowerBaseStatus NewPoePowerStatus()
        {
            // Device-wide consumption is bound to global item 21, so one instance on port 0 is
            // enough.
            if (PortIndex == 0)
                return new PoePowerBaseStatus();
            else
                return null;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Each branch matches one exact model type. A subclass of a listed model is not
            // matched and goes to the base unbound.
            if (c.GetType().Equals(typeof(PortControl100TxConfigV2)))
            {
                PortControl100TxConfigV2 cc = (PortControl100TxConfigV2)c;
                // Column numbers match the Gigabit creator: 11 MDI, 2 power down, 9 autoneg, 10
                // forced speed, 5 to 8 advertise flags.
                SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(PortIndex, 11));
                SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(PortIndex, 2));
                SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(PortIndex, 9));
                // The raw SNMP value is mapped onto PortSpeed100Tx, the 100Tx speed enum.
                SetCfgRW(() => cc.ForcedSpeed, new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed100Tx)));
                SetCfgRW(() => cc.Advertise100Fdx, new PgmPortControlSNMP(PortIndex, 5));
                SetCfgRW(() => cc.Advertise100Hdx, new PgmPortControlSNMP(PortIndex, 6));
                SetCfgRW(() => cc.Advertise10Fdx, new PgmPortControlSNMP(PortIndex, 7));
                SetCfgRW(() => cc.Advertise10Hdx, new PgmPortControlSNMP(PortIndex, 8));
            }
            else if (c.GetType().Equals(typeof(PortAtu6097ConfigV065)))
            {
                PortAtu6097ConfigV065 cc = (PortAtu6097ConfigV065)c;
                // Register accessors take (port, register, bit) for a single bit, or (port,
                // register, high bit, low bit) for a field; e.g. EgressMode is bits 3..2 of
                // register 4.
                SetCfgRW(() => cc.LearnDisable, new PgmRegUniSwitchPort(PgmPortIndex, 6, 11));
                // Register 6 bit 11 holds LearnDisable and register 8 bit 7 holds MapUsingDa, both
                // single-bit accessors.
                SetCfgRW(() => cc.MapUsingDa, new PgmRegUniSwitchPort(PgmPortIndex, 8, 7));
                SetCfgRW(() => cc.EgressMode,
                    new PgmRegUniSwitchPort(PgmPortIndex, 4, 3, 2, new PgmRegUniConverter_PortAtu6097EgressMode())
                );
            }
            else if (c.GetType().Equals(typeof(PortStatus100TxV064)))
            {
                PortStatus100TxV064 cc = (PortStatus100TxV064)c;
                // Must be called before reads so Link, AnDone, MdiMdiX and Speed reflect the
                // current port state.
                cc.SetReadCache(false);
                SetCfgRW(() => cc.Link, new PgmPortControlSNMP(PortIndex, 12));
                SetCfgRW(() => cc.AnDone, new PgmPortControlSNMP(PortIndex, 14));
                SetCfgRW(() => cc.MdiMdiX, new PgmPortControlSNMP(PortIndex, 13, typeof(PortMDIStatus)));
                SetCfgRW(() => cc.Speed, new PgmPortControlSNMP(PortIndex, 15, typeof(PortSpeedStatus)));
            }
            else if (c.GetType().Equals(typeof(PortVlan6097V02Config)))
            {
                PortVlan6097V02Config cc = (PortVlan6097V02Config)c;
                
                // Membership here is a dummy sized to the port count; only 19- and 27-entry remaps
                // are handled, and any other length leaves Membership unbound.
                if (PortRemap.Count() == 19)
                {
                    // For example, a 19-entry remap gives a MultiBools of 19 false flags; it is a
                    // mock value and is not read from the switch.
                    SetCfgRW(() => cc.Membership, new PgmDummy { MockVal = new MultiBools(new bool[19]) } );
                }
                if (PortRemap.Count() == 27)
                {
                    SetCfgRW(() => cc.Membership, new PgmDummy { MockVal = new MultiBools(new bool[27]) });
                }
                // Priority is bits 15..13 of register 7, and DefaultVid is bits 11..0 of the same
                // register, giving a 12-bit VID of 0..4095.
                SetCfgRW(() => cc.Priority, new PgmRegUniSwitchPort(PgmPortIndex, 7, 15, 13));
                // InitialPriority is bits 6..4 of register 4, which register 4 shares with
                // EgressMode at bits 3..2; the converter turns the 3-bit field into the model
                // value.
                SetCfgRW(() => cc.InitialPriority,
                    new PgmRegUniSwitchPort(PgmPortIndex, 4, 6, 4, new PgmRegUniConverter_PortInitialPriority())
                );
                SetCfgRW(() => cc.ForceVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 12));
                SetCfgRW(() => cc.DefaultVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 11, 0));
                // Mode is the 2-bit field 11..10 of register 8; bits 9 and 8 of the same register
                // are DiscardTag and DiscardUnTag.
                SetCfgRW(() => cc.Mode,
                    new PgmRegUniSwitchPort(PgmPortIndex, 8, 11, 10, new PgmRegUniConverter_PortVlan6097Mode())
                );
                SetCfgRW(() => cc.DiscardTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 9));
                SetCfgRW(() => cc.DiscardUnTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 8));
            }
            else if (c.GetType().Equals(typeof(PortVlan6097V03Config)))
            {
                PortVlan6097V03Config cc = (PortVlan6097V03Config)c;
                // V03 reads real membership across PgmPortCount ports instead of a fixed mock.
                SetCfgRW(() => cc.Membership, new PgmPortVlanUni(PgmPortIndex, PgmPortCount));
                // Apart from Membership, V03 uses the same register layout as V02.
                SetCfgRW(() => cc.Priority, new PgmRegUniSwitchPort(PgmPortIndex, 7, 15, 13));
                SetCfgRW(() => cc.InitialPriority,
                    new PgmRegUniSwitchPort(PgmPortIndex, 4, 6, 4, new PgmRegUniConverter_PortInitialPriority())
                );
                SetCfgRW(() => cc.ForceVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 12));
                SetCfgRW(() => cc.DefaultVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 11, 0));
                SetCfgRW(() => cc.Mode,
                    new PgmRegUniSwitchPort(PgmPortIndex, 8, 11, 10, new PgmRegUniConverter_PortVlan6097Mode())
                );
                SetCfgRW(() => cc.DiscardTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 9));
                SetCfgRW(() => cc.DiscardUnTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 8));
            }
            else if (c.GetType().Equals(typeof(PortPoeuSStatus)))
            {
                PortPoeuSStatus cc = (PortPoeuSStatus)c;
                // Not cached, so PoE measurements are fresh on each read.
                cc.SetReadCache(false);

                // Items 4, 5 and 6 are status, temperature and voltage; 104 to 106 are current,
                // power and fail value.
                SetCfgRW(() => cc.Status, new PgmPortPoeM(PortIndex, 4));
                SetCfgRW(() => cc.Temperature, new PgmPortPoeM(PortIndex, 5));
                SetCfgRW(() => cc.Voltage, new PgmPortPoeM(PortIndex, 6));
                SetCfgRW(() => cc.Current, new PgmPortPoeM(PortIndex, 104));
                SetCfgRW(() => cc.Power, new PgmPortPoeM(PortIndex, 105));
                SetCfgRW(() => cc.PoeFailValue, new PgmPortPoeM(PortIndex, 106));
            }
            else if (c.GetType().Equals(typeof(PortPoeHiPPConfig)))
            {
                PortPoeHiPPConfig cc = (PortPoeHiPPConfig)c;

                // Per-port PoE settings use items 2, 3, 8, 9 and 107; restart uses its own
                // accessor.
                SetCfgRW(() => cc.Enabled, new PgmPortPoeM(PortIndex, 2));
                SetCfgRW(() => cc.IgnoreDiscovery, new PgmPortPoeM(PortIndex, 3));
                SetCfgRW(() => cc.EnabledPoePlus, new PgmPortPoeM(PortIndex, 8));
                SetCfgRW(() => cc.UseDualPD, new PgmPortPoeM(PortIndex, 9));
                SetCfgRW(() => cc.DoRestart, new PgmPortPoeMRestart(PortIndex));
                SetCfgRW(() => cc.PoePowerLimit, new PgmPortPoeM(PortIndex, 107));
                SetCfgRW(() => cc.PoeTotalPowerLimit_F1, new PgmBasePoeM(20));

                // Same per-chip rule as the Gigabit PoE creator: a chip-level limit only applies
                // when ports span more than one PoE chip.
                if (PortPoePowerLimits.ChipIndexPerPort.Distinct().Count() > 1)
                {
                    // MockVal holds two elements: the port ranges sharing this port's chip, then
                    // the chip's total power.
                    SetCfgRW(() => cc.PoeChipTotalPowerLimit_F2, new PgmVirtual
                    {
                        MockVal = new object[] { GetPortRangesWithTheSamePoeChip(PortPoePowerLimits, PortIndex), PortPoePowerLimits.TotalPoePowerOnChip }
                    });
                }
                else {
                    // With a single chip there is nothing per chip to limit, so MockVal is null.
                    SetCfgRW(() => cc.PoeChipTotalPowerLimit_F2, new PgmVirtual { MockVal = null });                    
                }
            }
            else if (c.GetType().Equals(typeof(PoePowerBaseConfig)))
            {
                PoePowerBaseConfig cc = (PoePowerBaseConfig)c;
                // Global base PoE item 20 is shared with the per-port PoeTotalPowerLimit_F1 above,
                // so both show the same total.
                SetCfgRW(() => cc.PoeTotalPowerLimit, new PgmBasePoeM(20));
            }
            else if (c.GetType().Equals(typeof(PoePowerBaseStatus)))
            {
                PoePowerBaseStatus cc = (PoePowerBaseStatus)c;
                // Only port 0 creates this model, so item 21 is bound once per device.
                SetCfgRW(() => cc.CurrentPowerConsumption, new PgmBasePoeM(21));
            }
            else if (c.GetType().Equals(typeof(PortMirrorV01Config)))
            {
                PortMirrorV01Config cc = (PortMirrorV01Config)c;
                // Bits 4 and 5 of register 8 mark the port as ingress and egress mirror source.
                // They are bound only when NewMirror created a model, which requires
                // EnabledMirror.
                SetCfgRW(() => cc.IngressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 4));
                SetCfgRW(() => cc.EgressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 5));
            }
            else base.SetConfigRW(c);
        }
    }
}
