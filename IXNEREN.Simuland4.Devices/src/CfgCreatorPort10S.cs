/*
 * Builds the port configuration and status objects for one port and binds their properties to Pgm
 * objects. Each class in the chain overrides some New* factory methods inherited from
 * CfgCreatorPort to choose the object types the port gets. It also overrides SetConfigRW to bind
 * those types and passes anything it does not match exactly to its base. A V64 creator therefore
 * checks its own types, then those of V57, V54, V52 and CfgCreatorPort10S, and finally
 * CfgCreatorPort. Depending on the Pgm type, bindings use PortIndex, PortRemap[PortIndex] or
 * PortIndex + 1.
 */
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort10S : CfgCreatorPort
    {
        /// <summary>
        /// remap is handed to CfgCreatorPort; the V52 and later bindings index it with PortIndex,
        /// so it needs an entry at the port's index.
        /// </summary>
        public CfgCreatorPort10S(int idx, int[] remap)
            : base(idx, remap)
        {
        }
        protected override PortBaseStatus NewStatus()
        {
            return new PortStatusSfp10S();
        }
        protected override PortControlBaseConfig NewControl()
        {
            return new PortControlSfp10Config();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            // PortIndex is used unchanged here; the remapped index appears only in some of the V52
            // bindings.
            if (c.GetType().Equals(typeof(PortControlSfp10Config)))
            {
                PortControlSfp10Config cc = (PortControlSfp10Config)c;
                SetCfgRW(() => cc.PowerDown, new PgmPort10S(PortIndex, (int)PgmPort10S.Fields.PowerDown));
            }
            else if (c.GetType().Equals(typeof(PortStatusSfp10S)))
            {
                PortStatusSfp10S cc = (PortStatusSfp10S)c;
                SetCfgRW(() => cc.Link, new PgmPort10S(PortIndex, (int)PgmPort10S.Fields.Link));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
    #region V5.2
    /// <summary>
    /// Overrides eight factories (control, status, ATU, VLAN, mirror, stats, rate in, rate out),
    /// and its SetConfigRW has one branch for each of the eight types they return.
    /// </summary>
    public class CfgCreatorPort10SV52 : CfgCreatorPort10S
    {
        public CfgCreatorPort10SV52(int idx, int[] remap)
            : base(idx, remap)
        {
        }
        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl1000TSfpConfigV2();
        }
        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus1000TSfp();
        }
        protected override PortAtuBaseConfig NewAtu()
        {
            return new PortAtu10SConfig();
        }
        protected override PortVlanBaseConfig NewVlan()
        {
            return new PortVlan107Config();
        }
        protected override PortMirrorBaseConfig NewMirror()
        {
            return new PortMirrorV01Config();
        }
        protected override PortStatsBaseStatus NewStats()
        {
            return new PortStats6097StatusSNMP();
        }
        protected override PortRateInBaseConfig NewRateIn()
        {
            return new PortRateIn107Config();
        }
        protected override PortRateOutBaseConfig NewRateOut()
        {
            return new PortRateOut107Config();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortAtu10SConfig)))
            {
                PortAtu10SConfig cc = (PortAtu10SConfig)c;

                SetCfgRW(() => cc.EgressMode, new PgmPortAtu10S(PortIndex, (int)PgmPortAtu10S.Fields.EgressMode));
                // PgmPortLearning10S with only the port index binds LearningDisabled; the
                // two-argument form below selects the learningSecurity option for SecurityVlan.
                SetCfgRW(() => cc.LearningDisabled, new PgmPortLearning10S(PortIndex));
            }
            else if (c.GetType().Equals(typeof(PortVlan107Config)))
            {
                PortVlan107Config cc = (PortVlan107Config)c;

                // ForceVid and DefaultVid share PgmPortVlan10S and the unremapped PortIndex,
                // differing only in the VlanOption value.
                SetCfgRW(() => cc.ForceVid, new PgmPortVlan10S(PortIndex, (int)PgmPortVlan10S.VlanOption.forceVid));
                SetCfgRW(() => cc.DefaultVid, new PgmPortVlan10S(PortIndex, (int)PgmPortVlan10S.VlanOption.defaultVid));
                SetCfgRW(() => cc.SecurityVlan, new PgmPortLearning10S(PortIndex, (int)PgmPortLearning10S.LearningSecurity.learningSecurity));
            }
            else if (c.GetType().Equals(typeof(PortMirrorV01Config)))
            {
                PortMirrorV01Config cc = (PortMirrorV01Config)c;

                // Ingress mirroring goes through the VLAN Pgm with the remapped port and the
                // mirrorDestination option. Egress uses PgmMirror107 with the raw PortIndex plus
                // the whole remap array. Example: with remap {2, 0, 1} and PortIndex 0, IngressSrc
                // addresses 2 and EgressSrc receives 0 and the array.
                SetCfgRW(() => cc.IngressSrc, new PgmPortVlan10S(PortRemap[PortIndex], (int)PgmPortVlan10S.VlanOption.mirrorDestination));
                SetCfgRW(() => cc.EgressSrc, new PgmMirror107(PortIndex, (int)PgmMirror107.Direction.Egress, PortRemap));
            }
            else if (c.GetType().Equals(typeof(PortRateIn107Config)))
            {
                PortRateIn107Config cc = (PortRateIn107Config)c;

                // Both rate limits use the remapped index, so with remap {2, 0, 1} and PortIndex 1
                // they address 0; only the Direction value differs between ingress and egress.
                SetCfgRW(() => cc.Limit, new PgmRate107(PortRemap[PortIndex], (int)PgmRate107.Direction.Ingress));
            }
            else if (c.GetType().Equals(typeof(PortRateOut107Config)))
            {
                PortRateOut107Config cc = (PortRateOut107Config)c;

                SetCfgRW(() => cc.Limit, new PgmRate107(PortRemap[PortIndex], (int)PgmRate107.Direction.Egress));
            }
            else if (c.GetType().Equals(typeof(PortStats6097StatusSNMP)))
            {
                PortStats6097StatusSNMP cc = (PortStats6097StatusSNMP)c;
                cc.SetReadCache(false);

                // Each of the eight counters is a PgmPortStatsSNMP with the unremapped PortIndex
                // and its own ItemIndex value for direction and packet kind.
                SetCfgRW(() => cc.TotalIn, new PgmPortStatsSNMP(PortIndex, (int)PgmPortStats6097SNMP.ItemIndex.EthernetStatsStatsOctetsIn));
                SetCfgRW(() => cc.TotalOut, new PgmPortStatsSNMP(PortIndex, (int)PgmPortStats6097SNMP.ItemIndex.EthernetStatsStatsOctetsOut));
                SetCfgRW(() => cc.BroadcastIn, new PgmPortStatsSNMP(PortIndex, (int)PgmPortStats6097SNMP.ItemIndex.StatsBrcstPkCountIn));
                SetCfgRW(() => cc.BroadcastOut, new PgmPortStatsSNMP(PortIndex, (int)PgmPortStats6097SNMP.ItemIndex.StatsBrcstPkCountOut));
                SetCfgRW(() => cc.MulticastIn, new PgmPortStatsSNMP(PortIndex, (int)PgmPortStats6097SNMP.ItemIndex.StatsMcstPkCountIn));
                SetCfgRW(() => cc.MulticastOut, new PgmPortStatsSNMP(PortIndex, (int)PgmPortStats6097SNMP.ItemIndex.StatsMcstPkCountOut));
                SetCfgRW(() => cc.UnicastIn, new PgmPortStatsSNMP(PortIndex, (int)PgmPortStats6097SNMP.ItemIndex.StatsPkCountIn));
                SetCfgRW(() => cc.UnicastOut, new PgmPortStatsSNMP(PortIndex, (int)PgmPortStats6097SNMP.ItemIndex.StatsPkCountOut));
            }
            else if (c.GetType().Equals(typeof(PortControl1000TSfpConfigV2)))
            {
                PortControl1000TSfpConfigV2 cc = (PortControl1000TSfpConfigV2)c;
                // All eleven control fields use PgmPort10SControl with PortIndex; only the Fields
                // value changes.
                SetCfgRW(() => cc.PowerDown, new PgmPort10SControl(PortIndex, (int)PgmPort10SControl.Fields.PowerDown));
                SetCfgRW(() => cc.Mdi, new PgmPort10SControl(PortIndex, (int)PgmPort10SControl.Fields.Mdi));
                SetCfgRW(() => cc.AutoNeg, new PgmPort10SControl(PortIndex, (int)PgmPort10SControl.Fields.AutoNeg));
                SetCfgRW(() => cc.Advertise1000Fdx, new PgmPort10SControl(PortIndex, (int)PgmPort10SControl.Fields.Advertise1000Fdx));
                SetCfgRW(() => cc.Advertise1000Hdx, new PgmPort10SControl(PortIndex, (int)PgmPort10SControl.Fields.Advertise1000Hdx));
                SetCfgRW(() => cc.Advertise100Fdx, new PgmPort10SControl(PortIndex, (int)PgmPort10SControl.Fields.Advertise100Fdx));
                SetCfgRW(() => cc.Advertise100Hdx, new PgmPort10SControl(PortIndex, (int)PgmPort10SControl.Fields.Advertise100Hdx));
                SetCfgRW(() => cc.Advertise10Fdx, new PgmPort10SControl(PortIndex, (int)PgmPort10SControl.Fields.Advertise10Fdx));
                SetCfgRW(() => cc.Advertise10Hdx, new PgmPort10SControl(PortIndex, (int)PgmPort10SControl.Fields.Advertise10Hdx));
                SetCfgRW(() => cc.ForcedSpeed, new PgmPort10SControl(PortIndex, (int)PgmPort10SControl.Fields.ForcedSpeed));
                SetCfgRW(() => cc.SfpCompatibility, new PgmPort10SControl(PortIndex, (int)PgmPort10SControl.Fields.SfpCompatibility));
            }
            else if (c.GetType().Equals(typeof(PortStatus1000TSfp)))
            {
                PortStatus1000TSfp cc = (PortStatus1000TSfp)c;

                // Status fields use the separate PgmPort10SStatus type with its own Fields enum,
                // not the control Pgm.
                SetCfgRW(() => cc.Link, new PgmPort10SStatus(PortIndex, (int)PgmPort10SStatus.Fields.Link));
                SetCfgRW(() => cc.Mdi, new PgmPort10SStatus(PortIndex, (int)PgmPort10SStatus.Fields.Mdi));
                SetCfgRW(() => cc.AnDone, new PgmPort10SStatus(PortIndex, (int)PgmPort10SStatus.Fields.AnDone));
                SetCfgRW(() => cc.Speed, new PgmPort10SStatus(PortIndex, (int)PgmPort10SStatus.Fields.Speed));
                SetCfgRW(() => cc.SfpModule, new PgmPort10SStatus(PortIndex, (int)PgmPort10SStatus.Fields.SfpModule));
            }
            else
            {
                // Falls to CfgCreatorPort10S, which handles PortControlSfp10Config and
                // PortStatusSfp10S by exact type, then to CfgCreatorPort.
                base.SetConfigRW(c);
            }
        }
    }
    #endregion  // V5.2
    #region V5.4
    /// <summary>
    /// Keeps every V52 factory and binding and adds an SFP status object through NewSfpStatus.
    /// </summary>
    public class CfgCreatorPort10SV54 : CfgCreatorPort10SV52
    {
        public CfgCreatorPort10SV54(int idx, int[] remap)
            : base(idx, remap)
        {
        }
        protected override PortSfpBaseStatus NewSfpStatus()
        {
            return new PortSfpStatus();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortSfpStatus)))
            {
                PortSfpStatus cc = (PortSfpStatus)c;

                // Baudrate and BaudrateExt use the same BaudRate field with different value types,
                // so one field feeds two properties.
                SetCfgRW(() => cc.Baudrate, new PgmPortSfpStatus(PortIndex, (int)PgmPortSfpStatus.Fields.BaudRate, typeof(PortSfpBaudrate)));
                SetCfgRW(() => cc.BaudrateExt, new PgmPortSfpStatus(PortIndex, (int)PgmPortSfpStatus.Fields.BaudRate, typeof(PortSfpBaudrateExt)));
                // The third argument gives each field's value type: string for the text fields,
                // int for VendorOUI, WaveLength, DiagMonMode and EnhancedOpt. ProductName uses the
                // PartNumber field.
                SetCfgRW(() => cc.VendorName, new PgmPortSfpStatus(PortIndex, (int)PgmPortSfpStatus.Fields.VendorName, typeof(string)));
                SetCfgRW(() => cc.VendorOUI, new PgmPortSfpStatus(PortIndex, (int)PgmPortSfpStatus.Fields.VendorOUI, typeof(int)));
                SetCfgRW(() => cc.ProductName, new PgmPortSfpStatus(PortIndex, (int)PgmPortSfpStatus.Fields.PartNumber, typeof(string)));
                SetCfgRW(() => cc.Revision, new PgmPortSfpStatus(PortIndex, (int)PgmPortSfpStatus.Fields.Revision, typeof(string)));
                SetCfgRW(() => cc.WaveLength, new PgmPortSfpStatus(PortIndex, (int)PgmPortSfpStatus.Fields.WaveLength, typeof(int)));
                SetCfgRW(() => cc.Serial, new PgmPortSfpStatus(PortIndex, (int)PgmPortSfpStatus.Fields.Serial, typeof(string)));
                SetCfgRW(() => cc.DateCode, new PgmPortSfpStatus(PortIndex, (int)PgmPortSfpStatus.Fields.DateCode, typeof(string)));
                SetCfgRW(() => cc.DiagMonMode, new PgmPortSfpStatus(PortIndex, (int)PgmPortSfpStatus.Fields.DiagMonMode, typeof(int)));
                SetCfgRW(() => cc.EnhancedOpt, new PgmPortSfpStatus(PortIndex, (int)PgmPortSfpStatus.Fields.EnhancedOpt, typeof(int)));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
    #endregion	// V5.4
    #region V5.7
    /// <summary>
    /// Only the statistics object changes relative to V54; every other factory and binding is
    /// inherited.
    /// </summary>
    public class CfgCreatorPort10SV57 : CfgCreatorPort10SV54
    {
        public CfgCreatorPort10SV57(int idx, int[] remap)
            : base(idx, remap)
        {
        }
        protected override PortStatsBaseStatus NewStats()
        {
            return new PortStats6097StatusV057();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortStats6097StatusV057)))
            {
                PortStats6097StatusV057 cc = (PortStats6097StatusV057)c;
                cc.SetReadCache(false);

                // The first eight counters repeat the V52 statistics bindings exactly; the five
                // below use a separate interface table Pgm.
                SetCfgRW(() => cc.TotalIn, new PgmPortStatsSNMP(PortIndex, (int)PgmPortStats6097SNMP.ItemIndex.EthernetStatsStatsOctetsIn));
                SetCfgRW(() => cc.TotalOut, new PgmPortStatsSNMP(PortIndex, (int)PgmPortStats6097SNMP.ItemIndex.EthernetStatsStatsOctetsOut));
                SetCfgRW(() => cc.BroadcastIn, new PgmPortStatsSNMP(PortIndex, (int)PgmPortStats6097SNMP.ItemIndex.StatsBrcstPkCountIn));
                SetCfgRW(() => cc.BroadcastOut, new PgmPortStatsSNMP(PortIndex, (int)PgmPortStats6097SNMP.ItemIndex.StatsBrcstPkCountOut));
                SetCfgRW(() => cc.MulticastIn, new PgmPortStatsSNMP(PortIndex, (int)PgmPortStats6097SNMP.ItemIndex.StatsMcstPkCountIn));
                SetCfgRW(() => cc.MulticastOut, new PgmPortStatsSNMP(PortIndex, (int)PgmPortStats6097SNMP.ItemIndex.StatsMcstPkCountOut));
                SetCfgRW(() => cc.UnicastIn, new PgmPortStatsSNMP(PortIndex, (int)PgmPortStats6097SNMP.ItemIndex.StatsPkCountIn));
                SetCfgRW(() => cc.UnicastOut, new PgmPortStatsSNMP(PortIndex, (int)PgmPortStats6097SNMP.ItemIndex.StatsPkCountOut));
                // These entries pass PortIndex + 1, while the counters above pass PortIndex, so
                // port index 0 is addressed as 1 and index 7 as 8.
                SetCfgRW(() => cc.DiscardsIn, new PgmIfTableSNMP(PortIndex + 1, (int)PgmIfTable6097SNMP.ItemIndex.IfTableInDiscards));
                SetCfgRW(() => cc.ErrorIn, new PgmIfTableSNMP(PortIndex + 1, (int)PgmIfTable6097SNMP.ItemIndex.IfTableInErrors));
                SetCfgRW(() => cc.UnknownProtosIn, new PgmIfTableSNMP(PortIndex + 1, (int)PgmIfTable6097SNMP.ItemIndex.IfTableInUnknownProtos));
                SetCfgRW(() => cc.DiscardsOut, new PgmIfTableSNMP(PortIndex + 1, (int)PgmIfTable6097SNMP.ItemIndex.IfTableOutDiscards));
                SetCfgRW(() => cc.ErrorsOut, new PgmIfTableSNMP(PortIndex + 1, (int)PgmIfTable6097SNMP.ItemIndex.IfTableOutErrors));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
    #endregion	// V5.7
    #region V6.4
    /// <summary>
    /// Replaces the control and status objects; ATU, VLAN, mirror, rate, statistics and SFP status
    /// remain as inherited.
    /// </summary>
    public class CfgCreatorPort10SV64 : CfgCreatorPort10SV57
    {
        public CfgCreatorPort10SV64(int idx, int[] remap)
            : base(idx, remap)
        {
        }
        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl1000TJumboConfigV3();
        }
        protected override PortBaseStatus NewStatus()
        {
            return new PortStatusComboV064();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortControl1000TJumboConfigV3)))
            {
                PortControl1000TJumboConfigV3 cc = (PortControl1000TJumboConfigV3)c;

                // Every field goes through PgmPortControlSNMP with PortIndex. Unlike the V52
                // control binding, there is no Advertise1000Hdx or SfpCompatibility, and Jumbo is
                // added.
                SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(PortIndex, (int)PgmPortControlSNMP.Fields.PowerDown));
                SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(PortIndex, (int)PgmPortControlSNMP.Fields.Mdi));
                SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(PortIndex, (int)PgmPortControlSNMP.Fields.AutoNeg));
                SetCfgRW(() => cc.Advertise1000Fdx, new PgmPortControlSNMP(PortIndex, (int)PgmPortControlSNMP.Fields.Advertise1000Fdx));
                SetCfgRW(() => cc.Advertise100Fdx, new PgmPortControlSNMP(PortIndex, (int)PgmPortControlSNMP.Fields.Advertise100Fdx));
                SetCfgRW(() => cc.Advertise100Hdx, new PgmPortControlSNMP(PortIndex, (int)PgmPortControlSNMP.Fields.Advertise100Hdx));
                SetCfgRW(() => cc.Advertise10Fdx, new PgmPortControlSNMP(PortIndex, (int)PgmPortControlSNMP.Fields.Advertise10Fdx));
                SetCfgRW(() => cc.Advertise10Hdx, new PgmPortControlSNMP(PortIndex, (int)PgmPortControlSNMP.Fields.Advertise10Hdx));
                // ForcedSpeed is the only control field that also passes a value type,
                // PortSpeed1000T.
                SetCfgRW(() => cc.ForcedSpeed, new PgmPortControlSNMP(PortIndex, (int)PgmPortControlSNMP.Fields.ForcedSpeed, typeof(PortSpeed1000T)));
                SetCfgRW(() => cc.Jumbo, new PgmPortControlSNMP(PortIndex, (int)PgmPortControlSNMP.Fields.Jumbo));
            }
            else if (c.GetType().Equals(typeof(PortStatusComboV064)))
            {
                PortStatusComboV064 cc = (PortStatusComboV064)c;
                // Status values use the same PgmPortControlSNMP class as the control fields, with
                // status field codes.
                cc.SetReadCache(false);

                SetCfgRW(() => cc.Link, new PgmPortControlSNMP(PortIndex, (int)PgmPortControlSNMP.Fields.PortLinkStatus));
                SetCfgRW(() => cc.AnDone, new PgmPortControlSNMP(PortIndex, (int)PgmPortControlSNMP.Fields.AnStatus));
                // MdiMdiX and Speed pass the enum types PortMDIStatus and PortSpeedStatus for
                // their values; Link and AnDone pass none.
                SetCfgRW(() => cc.MdiMdiX, new PgmPortControlSNMP(PortIndex, (int)PgmPortControlSNMP.Fields.MdiStatus, typeof(PortMDIStatus)));
                SetCfgRW(() => cc.Speed, new PgmPortControlSNMP(PortIndex, (int)PgmPortControlSNMP.Fields.CurrentSpeed, typeof(PortSpeedStatus)));
            }
            else
            {
                // Other types go to V57 and on down the chain, so the V52 branches for
                // PortControl1000TSfpConfigV2 and PortStatus1000TSfp still apply to those exact
                // types.
                base.SetConfigRW(c);
            }
        }
    }
    #endregion	// V6.4
}
