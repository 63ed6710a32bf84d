/*
 * Configuration creators for 6393 ports that carry SFP status alongside 1000T control, arranged as
 * a chain of revisions. CfgCreatorPortCombo6393 sets up control, SFP status, link status and 10G
 * rate objects, and v065 adds nothing. v067 swaps rate handling to 1G types bound through
 * PgmPortIndex. v07, and v072 on top of v071, move ATU, VLAN and mirror bindings to PgmRegUni
 * accessors, while v071 adds SFP diagnostics and an extended SFP status. Each SetConfigRW matches
 * its own types exactly, returns after binding and otherwise defers to its base, so the most
 * derived class that recognises a type wins.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Abstract root of the chain; it extends CfgCreatorPort1000T6393 and replaces the status,
    /// control, SFP and rate factories with types that its own SetConfigRW binds.
    /// </summary>
    public abstract class CfgCreatorPortCombo6393 : CfgCreatorPort1000T6393
    {
        public CfgCreatorPortCombo6393(int idx, int[] remap) : base(idx, remap)
        {
        }

        protected override PortSfpBaseStatus NewSfpStatus()
        {
            return new PortSfpStatus();
        }

        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus1000TV064();
        }

        /// <summary>
        /// The first block of SetConfigRW matches the control type chosen here; returning another
        /// type would skip those bindings and leave that type to the base class.
        /// </summary>
        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl1000TSfpConfigV3();
        }

        protected override PortRateInBaseConfig NewRateIn()
        {
            return new PortRateIn6393X10GConfig();
        }

        protected override PortRateOutBaseConfig NewRateOut()
        {
            return new PortRateOut6393X10GConfig();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            #region PortControl1000T_SFP
            // Every control setting goes through PgmPortControlSNMP, keyed by PortIndex and a
            // per-setting number; ForcedSpeed is the only control binding that also passes a type,
            // PortSpeed1000T.
            if (c.GetType().Equals(typeof(PortControl1000TSfpConfigV3)))
            {
                PortControl1000TSfpConfigV3 cc = (PortControl1000TSfpConfigV3)c;
                SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(this.PortIndex, 2));
                SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(this.PortIndex, 11));
                SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(this.PortIndex, 9));
                SetCfgRW(() => cc.Advertise1000Fdx, new PgmPortControlSNMP(this.PortIndex, 3));
                SetCfgRW(() => cc.Advertise100Fdx, new PgmPortControlSNMP(this.PortIndex, 5));
                SetCfgRW(() => cc.Advertise100Hdx, new PgmPortControlSNMP(this.PortIndex, 6));
                SetCfgRW(() => cc.Advertise10Fdx, new PgmPortControlSNMP(this.PortIndex, 7));
                SetCfgRW(() => cc.Advertise10Hdx, new PgmPortControlSNMP(this.PortIndex, 8));
                SetCfgRW(() => cc.ForcedSpeed, new PgmPortControlSNMP(this.PortIndex, 10, typeof(PortSpeed1000T)));
                SetCfgRW( () => cc.Jumbo, new PgmPortControlSNMP( PortIndex, 41 ));
                return;
            }
            #endregion
            #region PortSfpStatus
            if (c.GetType().Equals(typeof(PortSfpStatus)))
            {
                PortSfpStatus cc = (PortSfpStatus)c;
                // Baudrate and BaudrateExt share the number 12 and are told apart only by the type
                // argument.
                SetCfgRW(() => cc.Baudrate, new PgmPortSfpStatus(this.PortIndex, 12, typeof(PortSfpBaudrate)));
                SetCfgRW(() => cc.BaudrateExt, new PgmPortSfpStatus(this.PortIndex, 12, typeof(PortSfpBaudrateExt)));
                SetCfgRW(() => cc.VendorName, new PgmPortSfpStatus( this.PortIndex, 20, typeof( String ) ));
                SetCfgRW(() => cc.VendorOUI, new PgmPortSfpStatus( this.PortIndex, 37, typeof( int ) ));
                SetCfgRW(() => cc.ProductName, new PgmPortSfpStatus( this.PortIndex, 40, typeof( String ) ));
                SetCfgRW(() => cc.Revision, new PgmPortSfpStatus( this.PortIndex, 56, typeof( String ) ));
                SetCfgRW(() => cc.WaveLength, new PgmPortSfpStatus( this.PortIndex, 60, typeof( int ) ));
                SetCfgRW(() => cc.Serial, new PgmPortSfpStatus( this.PortIndex, 68, typeof( String ) ));
                SetCfgRW(() => cc.DateCode, new PgmPortSfpStatus( this.PortIndex, 84, typeof( String ) ));
                SetCfgRW(() => cc.DiagMonMode, new PgmPortSfpStatus( this.PortIndex, 92, typeof( int ) ));
                SetCfgRW(() => cc.EnhancedOpt, new PgmPortSfpStatus( this.PortIndex, 93, typeof( int ) ));
                return;
            }
            #endregion
            #region PortStatus1000TSfp
            if (c.GetType().Equals(typeof(PortStatus1000TV064)))
            {
                PortStatus1000TV064 cc = (PortStatus1000TV064)c;
                // Caching is turned off on the link status object before binding, as for the
                // statistics object in CfgCreatorPort6393.
                cc.SetReadCache( false );
                SetCfgRW(() => cc.Link, new PgmPortControlSNMP(this.PortIndex, 12 ) );
                SetCfgRW(() => cc.AnDone, new PgmPortControlSNMP(this.PortIndex, 14 ) );
                SetCfgRW(() => cc.MdiMdiX, new PgmPortControlSNMP(this.PortIndex, 13, typeof( PortMDIStatus ) ) );
                SetCfgRW(() => cc.Speed, new PgmPortControlSNMP(this.PortIndex, 15, typeof( PortSpeedStatus ) ) );
                return;
            }
            #endregion
            #region PortRateIn
            // The 10G rate types use the same accessor pattern as the 6097 rate types: ingress by
            // PortIndex, egress by GetPortOffset(PortIndex).
            if (c.GetType().Equals(typeof(PortRateIn6393X10GConfig)))
            {
                PortRateIn6393X10GConfig cc = (PortRateIn6393X10GConfig)c;
                SetCfgRW(() => cc.Limit, new PgmRateIn6393X(this.PortIndex, 0));
                SetCfgRW(() => cc.RateLimit, new PgmRateIn6393X(this.PortIndex, 1));
                return;
            }
            #endregion
            #region PortRateOut
            if (c.GetType().Equals(typeof(PortRateOut6393X10GConfig)))
            {
                PortRateOut6393X10GConfig cc = (PortRateOut6393X10GConfig)c;
                SetCfgRW(() => cc.Limit, new PgmRateOut6393X(this.GetPortOffset(this.PortIndex), 1));
                return;
            }
            #endregion
            // Anything else, such as ATU, VLAN, mirror or statistics objects, goes to
            // CfgCreatorPort1000T6393.
            base.SetConfigRW(c);
        }
    }

    /// <summary>
    /// Creates the same objects as CfgCreatorPortCombo6393 and serves as the parent of v067.
    /// </summary>
    public class CfgCreatorPortCombo6393v065 : CfgCreatorPortCombo6393
    {
        public CfgCreatorPortCombo6393v065(int idx, int[] remap) : base(idx, remap)
        {
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // The switch on the type name has only a default branch, so every object is forwarded
            // to base.SetConfigRW unchanged.
            switch (c.GetType().ToString() )
            {
                default:
                    base.SetConfigRW(c);
                    break;
            }
        }
    }


    /// <summary>
    /// Replaces the 10G rate types with 1G ones that are bound through PgmPortIndex instead of
    /// PortIndex or a port offset; both v07 and v071 derive from this class.
    /// </summary>
    public class CfgCreatorPortCombo6393v067 : CfgCreatorPortCombo6393v065
    {
        public CfgCreatorPortCombo6393v067(int idx, int[] remap) : base(idx, remap)
        {
        }

        protected override PortRateInBaseConfig NewRateIn()
        {
            return new PortRateIn6393X1GConfig();
        }

        protected override PortRateOutBaseConfig NewRateOut()
        {
            return new PortRateOut6393X1GConfigV01();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            #region PortRateIn
            if (c.GetType().Equals(typeof(PortRateIn6393X1GConfig)))
            {
                PortRateIn6393X1GConfig cc = ( PortRateIn6393X1GConfig ) c;
                // Here RateLimit takes 0 and Limit takes 1, the reverse of the PgmRateIn6393X
                // numbering used for the 10G types; keep each pairing as written when editing.
                SetCfgRW(() => cc.RateLimit, new PgmRateUniIngress(this.PgmPortIndex, 0));
                SetCfgRW(() => cc.Limit, new PgmRateUniIngress(this.PgmPortIndex, 1));
                return;
            }
            #endregion
            #region PortRateOut
            if (c.GetType().Equals(typeof(PortRateOut6393X1GConfigV01)))
            {
                PortRateOut6393X1GConfigV01 cc = ( PortRateOut6393X1GConfigV01 ) c;
                // Egress now binds both RateLimit and Limit, whereas the 10G egress type binds
                // only Limit.
                SetCfgRW(() => cc.RateLimit, new PgmRateUniEgress(this.PgmPortIndex, 0));
                SetCfgRW(() => cc.Limit, new PgmRateUniEgress(this.PgmPortIndex, 1));
                return;
            }
            #endregion
            // Non-rate types continue to v065 and from there, unchanged, to
            // CfgCreatorPortCombo6393.
            base.SetConfigRW(c);
        }
    }


    /// <summary>
    /// Builds on v067 and also moves ATU and VLAN to the V065 and V03 types; v072 repeats the same
    /// three blocks on top of v071, so an edit here usually needs the same edit there.
    /// </summary>
    public class CfgCreatorPortCombo6393v07 : CfgCreatorPortCombo6393v067
    {
        public CfgCreatorPortCombo6393v07(int idx, int[] remap) : base(idx, remap)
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

        protected override void SetConfigRW(BaseConfig c)
        {
            #region PortAtu
            // This ATU binding has no PortAssociation and addresses every field through
            // PgmPortIndex; EgressMode passes extra numbers plus a converter object, as
            // InitialPriority and Mode do below.
            if (c.GetType().Equals(typeof(PortAtu6393ConfigV065)))
            {
                PortAtu6393ConfigV065 cc = ( PortAtu6393ConfigV065 ) c;
                SetCfgRW(() => cc.LearnDisable, new PgmRegUniSwitchPort(PgmPortIndex, 25, 6));
                SetCfgRW(() => cc.MapUsingDa, new PgmRegUniSwitchPort(PgmPortIndex, 8, 7));
                SetCfgRW(() => cc.EgressMode, new PgmRegUniSwitchPort(PgmPortIndex, 4, 3, 2, new PgmRegUniConverter_PortAtu6097EgressMode()));
                return;
            }
            #endregion
            #region PortVlan
            if (c.GetType().Equals(typeof(PortVlan6097V03Config)))
            {
                PortVlan6097V03Config cc = (PortVlan6097V03Config)c;
                // Membership uses PgmPortVlanUni with PgmPortCount, in place of the PortRemap
                // array that the register-based membership binding takes.
                SetCfgRW(() => cc.Membership, new PgmPortVlanUni(this.PgmPortIndex, this.PgmPortCount));
                // Priority uses the Dual accessor, the only binding in this block given six
                // numeric arguments.
                SetCfgRW(() => cc.Priority, new PgmRegUniSwitchPortDual(this.PgmPortIndex, 7, 15, 13, 8, 2, 0));
                SetCfgRW(() => cc.InitialPriority, new PgmRegUniSwitchPort(this.PgmPortIndex, 4, 6, 4, new PgmRegUniConverter_PortInitialPriority()));
                SetCfgRW(() => cc.ForceVid, new PgmRegUniSwitchPort(this.PgmPortIndex, 7, 12));
                SetCfgRW(() => cc.DefaultVid, new PgmRegUniSwitchPort(this.PgmPortIndex, 7, 11, 0));
                SetCfgRW(() => cc.Mode, new PgmRegUniSwitchPort(this.PgmPortIndex, 8, 11, 10, new PgmRegUniConverter_PortVlan6097Mode()));
                SetCfgRW(() => cc.DiscardTag, new PgmRegUniSwitchPort(this.PgmPortIndex, 8, 9));
                SetCfgRW(() => cc.DiscardUnTag, new PgmRegUniSwitchPort(this.PgmPortIndex, 8, 8));
                return;
            }
            #endregion
            #region PortMirror
            // Handling PortMirrorV01Config here returns before any base class sees it, so no
            // mirror mapping from a lower class is used for this revision.
            if (c.GetType().Equals(typeof(PortMirrorV01Config)))
            {
                PortMirrorV01Config cc = (PortMirrorV01Config)c;
                SetCfgRW(() => cc.IngressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 4));
                SetCfgRW(() => cc.EgressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 5));
                return;
            }
            #endregion
            base.SetConfigRW(c);
        }
    }

    /// <summary>
    /// Branches from v067 rather than v07, so its ATU and VLAN objects come from lower classes
    /// unchanged; it adds a diagnostic config and the V071 SFP status.
    /// </summary>
    public class CfgCreatorPortCombo6393v071 : CfgCreatorPortCombo6393v067
    {
        public CfgCreatorPortCombo6393v071(int idx, int[] remap) : base(idx, remap)
        {
        }

        protected override PortSfpBaseStatus NewSfpStatus()
        {
            return new PortSfpStatusV071();
        }

        protected override PortDiagnosticBaseConfig NewDiagnosticConfig()
        {
            return new PortSfpDiagnosticConfig();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            #region PortSfpDiagnosticConfig
            // The diagnostic flag is bound through PgmSnmpBool with a fixed string and PortIndex,
            // not through one of the port-specific accessor classes.
            if (c.GetType().Equals(typeof(PortSfpDiagnosticConfig)))
            {
                PortSfpDiagnosticConfig cc = ( PortSfpDiagnosticConfig ) c;
                SetCfgRW(() => cc.DiagnosticMgmtInterfaceEnabled, new PgmSnmpBool(".1.3.6.1.4.1.38616.1.1.50.2.1.201", PortIndex));
                return;
            }
            #endregion
            #region PortSfpStatus
            // Because of the exact-type check, the PortSfpStatus block in CfgCreatorPortCombo6393
            // never handles this type. The eleven shared fields are therefore listed again here,
            // before the State and DMI additions.
            if (c.GetType().Equals(typeof(PortSfpStatusV071)))
            {
                PortSfpStatusV071 cc = (PortSfpStatusV071)c;
                SetCfgRW(() => cc.Baudrate, new PgmPortSfpStatus(this.PortIndex, 12, typeof(PortSfpBaudrate)));
                SetCfgRW(() => cc.BaudrateExt, new PgmPortSfpStatus(this.PortIndex, 12, typeof(PortSfpBaudrateExt)));
                SetCfgRW(() => cc.VendorName, new PgmPortSfpStatus(this.PortIndex, 20, typeof(String)));
                SetCfgRW(() => cc.VendorOUI, new PgmPortSfpStatus(this.PortIndex, 37, typeof(int)));
                SetCfgRW(() => cc.ProductName, new PgmPortSfpStatus(this.PortIndex, 40, typeof(String)));
                SetCfgRW(() => cc.Revision, new PgmPortSfpStatus(this.PortIndex, 56, typeof(String)));
                SetCfgRW(() => cc.WaveLength, new PgmPortSfpStatus(this.PortIndex, 60, typeof(int)));
                SetCfgRW(() => cc.Serial, new PgmPortSfpStatus(this.PortIndex, 68, typeof(String)));
                SetCfgRW(() => cc.DateCode, new PgmPortSfpStatus(this.PortIndex, 84, typeof(String)));
                SetCfgRW(() => cc.DiagMonMode, new PgmPortSfpStatus(this.PortIndex, 92, typeof(int)));
                SetCfgRW(() => cc.EnhancedOpt, new PgmPortSfpStatus(this.PortIndex, 93, typeof(int)));
                SetCfgRW(() => cc.State, new PgmPortSfpStatus(this.PortIndex, 10, typeof(PortSfpState)));
                // DMIStatus and State are bound with enum types, while the readings from 221
                // onward are bound as decimal.
                SetCfgRW(() => cc.DMIStatus, new PgmPortSfpStatus(this.PortIndex, 220, typeof(PortSfpDMIStatus)));
                SetCfgRW(() => cc.DMITemperature, new PgmPortSfpStatus(this.PortIndex, 221, typeof(decimal)));
                SetCfgRW(() => cc.DMIVoltage, new PgmPortSfpStatus(this.PortIndex, 222, typeof(decimal)));
                SetCfgRW(() => cc.DMITxBiasCurrent, new PgmPortSfpStatus(this.PortIndex, 223, typeof(decimal)));
                SetCfgRW(() => cc.DMITxPower, new PgmPortSfpStatus(this.PortIndex, 224, typeof(decimal)));
                SetCfgRW(() => cc.DMITxPower_dB, new PgmPortSfpStatus(this.PortIndex, 225, typeof(decimal)));
                SetCfgRW(() => cc.DMIRxPower, new PgmPortSfpStatus(this.PortIndex, 226, typeof(decimal)));
                SetCfgRW(() => cc.DMIRxPower_dB, new PgmPortSfpStatus(this.PortIndex, 227, typeof(decimal)));
                return;
            }
            #endregion
            base.SetConfigRW(c);
        }
    }

    /// <summary>
    /// Derives from v071, so it keeps the SFP diagnostics, and applies the same ATU, VLAN and
    /// mirror bindings as v07.
    /// </summary>
    public class CfgCreatorPortCombo6393v072 : CfgCreatorPortCombo6393v071
    {
        public CfgCreatorPortCombo6393v072(int idx, int[] remap) : base(idx, remap)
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

        protected override void SetConfigRW(BaseConfig c)
        {
            #region PortAtu
            if (c.GetType().Equals(typeof(PortAtu6393ConfigV065)))
            {
                PortAtu6393ConfigV065 cc = ( PortAtu6393ConfigV065 ) c;
                SetCfgRW(() => cc.LearnDisable, new PgmRegUniSwitchPort(PgmPortIndex, 25, 6));
                SetCfgRW(() => cc.MapUsingDa, new PgmRegUniSwitchPort(PgmPortIndex, 8, 7));
                SetCfgRW(() => cc.EgressMode, new PgmRegUniSwitchPort(PgmPortIndex, 4, 3, 2,  new PgmRegUniConverter_PortAtu6097EgressMode()));
                return;
            }
            #endregion
            #region PortVlan
            if (c.GetType().Equals(typeof(PortVlan6097V03Config)))
            {
                PortVlan6097V03Config cc = ( PortVlan6097V03Config ) c;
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
            #endregion
            #region PortMirror
            if (c.GetType().Equals(typeof(PortMirrorV01Config)))
            {
                PortMirrorV01Config cc = (PortMirrorV01Config)c;
                SetCfgRW(() => cc.IngressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 4));
                SetCfgRW(() => cc.EgressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 5));
                return;
            }
            #endregion
            // Other types, including the SFP status and the diagnostic config, go on to v071.
            base.SetConfigRW(c);
        }
    }
}
