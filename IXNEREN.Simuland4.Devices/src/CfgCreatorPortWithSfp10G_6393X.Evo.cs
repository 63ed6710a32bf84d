/*
 * Extends the 10G SFP port configuration builder through a chain of subclasses. Each one overrides
 * some factories and adds SetConfigRW branches that are tested before it delegates to its parent.
 * v063 changes nothing, v064 swaps in its own port status type with Link, AnDone and Speed
 * bindings, and v067 rebinds rate-in and rate-out to PgmRateUni accessors keyed by PgmPortIndex.
 * v068 does not continue this chain: it derives from CfgCreatorPortSFP2X124v067 and adds ATU and
 * VLAN bindings, and v071 builds on v068 with an extended SFP status and a diagnostic config.
 * Because each branch tests the exact runtime type and then returns, the most derived class
 * decides for any type it lists.
 */
using System.Linq;


namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPortSFP10G6393v063 : CfgCreatorPortSFP10G6393
    { 
        public CfgCreatorPortSFP10G6393v063( int idx, int[] remap )
            : base( idx, remap )
        {}

        /// <summary>
        /// Only calls the parent, so this version binds exactly what CfgCreatorPortSFP10G6393
        /// binds.
        /// </summary>
        protected override void SetConfigRW( BaseConfig c )
        {
            base.SetConfigRW( c );
        }
    }

    public class CfgCreatorPortSFP10G6393v064 : CfgCreatorPortSFP10G6393v063
    {

        public CfgCreatorPortSFP10G6393v064( int idx, int[] remap )
            : base( idx, remap )
        {}


        protected override PortBaseStatus NewStatus()
        {
            return new PortStatusSFPV064();
        }

        protected override void SetConfigRW( BaseConfig c )
        {

            // The parent's PortStatusSfp branch cannot match this object because the check is on
            // exact type, so the status bindings are declared here. Speed now uses 15 and
            // PortSpeedStatus, where the parent used 10 and PortSpeed1000T.
            if ( c.GetType().Equals( typeof( PortStatusSFPV064 ) ) )
            {
                var cc = ( PortStatusSFPV064 )c;
                cc.SetReadCache( false );//just in case temporarily get value from too old cache - this setting will be rewret on next get tics 
                SetCfgRW( () => cc.Link, new PgmPortControlSNMP( PortIndex, 12 ) );
                SetCfgRW( () => cc.AnDone, new PgmPortControlSNMP( PortIndex, 14 ) );
                SetCfgRW( () => cc.Speed, new PgmPortControlSNMP( PortIndex, 15, typeof( PortSpeedStatus ) ) );

                return;
            }
            base.SetConfigRW( c );
        }
    }

    public class CfgCreatorPortSFP10G6393v067 : CfgCreatorPortSFP10G6393v064
    {


        public CfgCreatorPortSFP10G6393v067( int idx, int[] remap )
            : base( idx, remap )
        {}


        /// <summary>
        /// Returns the same type as the parent, so for rate-in only the binding in SetConfigRW
        /// below differs.
        /// </summary>
        protected override PortRateInBaseConfig NewRateIn()
        {
            return new PortRateIn6393X10GConfig();
        }

        protected override PortRateOutBaseConfig NewRateOut()
        {
            return new PortRateOut6393X10GConfigV01();
        }


        protected override void SetConfigRW( BaseConfig c )
        {

            // This branch runs before the parent's, so the PgmRateIn6393X bindings for the same
            // type are never reached from this class. Here RateLimit is given 0 and Limit 1, the
            // reverse of the parent's order.
            if ( c.GetType().Equals( typeof( PortRateIn6393X10GConfig ) ) )
            {
                var cc = ( PortRateIn6393X10GConfig )c;
                SetCfgRW( () => cc.RateLimit, new PgmRateUniIngress( PgmPortIndex, 0 ) );
                SetCfgRW( () => cc.Limit, new PgmRateUniIngress( PgmPortIndex, 1 ) );

                return;
            }

            // This V01 rate-out type is new in this version. Unlike the parent's rate-out binding,
            // it is keyed by PgmPortIndex with no GetPortOffset step.
            if ( c.GetType().Equals( typeof( PortRateOut6393X10GConfigV01 ) ) )
            {
                var cc = ( PortRateOut6393X10GConfigV01 )c;
                SetCfgRW( () => cc.RateLimit, new PgmRateUniEgress( PgmPortIndex, 0 ) );
                SetCfgRW( () => cc.Limit, new PgmRateUniEgress( PgmPortIndex, 1 ) );

                return;
            }

            base.SetConfigRW( c );
        }
    }


    /// <summary>
    /// XMS
    /// </summary>
    public class CfgCreatorPortSFP10G6393v068 : CfgCreatorPortSFP2X124v067
    {


        public CfgCreatorPortSFP10G6393v068( int idx, int[] remap )
            : base( idx, remap )
        {}


        protected override PortAtuBaseConfig NewAtu()
        {
            return new PortAtu6393ConfigV065();
        }


        protected override PortVlanBaseConfig NewVlan()
        {
            return new PortVlan6097V03Config();
        }
        

        /// <summary>
        /// Adds ATU and VLAN bindings ahead of whatever CfgCreatorPortSFP2X124v067 handles, all
        /// keyed by PgmPortIndex. The accessors for EgressMode, InitialPriority and Mode also
        /// receive a converter object, which the single-flag bindings do not.
        /// </summary>
        protected override void SetConfigRW( BaseConfig c )
        {
            if ( c.GetType().Equals( typeof( PortAtu6393ConfigV065 ) ) )
            {
                var cc = ( PortAtu6393ConfigV065 )c;
                SetCfgRW( () => cc.LearnDisable, new PgmRegUniSwitchPort( PgmPortIndex, 25, 6 ) );
                SetCfgRW( () => cc.MapUsingDa, new PgmRegUniSwitchPort( PgmPortIndex, 8, 7 ) );
                SetCfgRW( () => cc.EgressMode, new PgmRegUniSwitchPort( PgmPortIndex, 4, 3, 2, new PgmRegUniConverter_PortAtu6097EgressMode() ) );

                return;
            }
            else if ( c.GetType().Equals( typeof( PortVlan6097V03Config ) ) )
            {
                var cc = ( PortVlan6097V03Config )c;
                // Membership is the only binding that also receives PgmPortCount. Priority uses
                // the Dual accessor with six numbers instead of the single register accessor.
                SetCfgRW( () => cc.Membership, new PgmPortVlanUni( PgmPortIndex, PgmPortCount ) );
                SetCfgRW( () => cc.Priority, new PgmRegUniSwitchPortDual( PgmPortIndex, 7, 15, 13, 8, 2, 0 ) );
                SetCfgRW( () => cc.InitialPriority, new PgmRegUniSwitchPort( PgmPortIndex, 4, 6, 4, new PgmRegUniConverter_PortInitialPriority() ) );
                SetCfgRW( () => cc.ForceVid, new PgmRegUniSwitchPort( PgmPortIndex, 7, 12 ) );
                SetCfgRW( () => cc.DefaultVid, new PgmRegUniSwitchPort( PgmPortIndex, 7, 11, 0 ) );
                SetCfgRW( () => cc.Mode, new PgmRegUniSwitchPort( PgmPortIndex, 8, 11, 10, new PgmRegUniConverter_PortVlan6097Mode() ) );
                SetCfgRW( () => cc.DiscardTag, new PgmRegUniSwitchPort( PgmPortIndex, 8, 9 ) );
                SetCfgRW( () => cc.DiscardUnTag, new PgmRegUniSwitchPort( PgmPortIndex, 8, 8 ) );

                return;
            }

            base.SetConfigRW( c );
        }
    }

    /// <summary>
    /// diag SFP
    /// </summary>
    public class CfgCreatorPortSFP10G6393v071 : CfgCreatorPortSFP10G6393v068
    {


        public CfgCreatorPortSFP10G6393v071( int idx, int[] remap )
            : base(idx, remap)
        {}


        /// <summary>
        /// The object reaching SetConfigRW is now PortSfpStatusV071, which is why its full set of
        /// bindings is listed below instead of being inherited.
        /// </summary>
        protected override PortSfpBaseStatus NewSfpStatus() {
            return new PortSfpStatusV071();
        }

        protected override PortDiagnosticBaseConfig NewDiagnosticConfig() {
            return new PortSfpDiagnosticConfig();
        }


        protected override void SetConfigRW( BaseConfig c ) {
            if ( c.GetType().Equals( typeof( PortSfpDiagnosticConfig ) ) ) {
                var cc = ( PortSfpDiagnosticConfig )c;
                // The accessor gets a fixed SNMP OID string together with PortIndex rather than
                // PgmPortIndex.
                SetCfgRW( () => cc.DiagnosticMgmtInterfaceEnabled, new PgmSnmpBool( ".1.3.6.1.4.1.38616.1.1.50.2.1.201", PortIndex ) );
                return;
            }
            else if ( c.GetType().Equals( typeof( PortSfpStatusV071 ) ) ) {

                // Lists 20 bindings: the 11 that CfgCreatorPortSFP10G6393 uses for PortSfpStatus,
                // with the same numbers and types, plus State and eight DMI values. The DMI values
                // use numbers 220 to 227 in order, and every one except DMIStatus is built with
                // decimal.
                var cc = ( PortSfpStatusV071 )c;
                SetCfgRW( () => cc.Baudrate, new PgmPortSfpStatus( PortIndex, 12, typeof( PortSfpBaudrate ) ) );
                SetCfgRW( () => cc.BaudrateExt, new PgmPortSfpStatus( PortIndex, 12, typeof( PortSfpBaudrateExt ) ) );
                SetCfgRW( () => cc.VendorName, new PgmPortSfpStatus( PortIndex, 20, typeof( string ) ) );
                SetCfgRW( () => cc.VendorOUI, new PgmPortSfpStatus( PortIndex, 37, typeof( int ) ) );
                SetCfgRW( () => cc.ProductName, new PgmPortSfpStatus( PortIndex, 40, typeof( string ) ) );
                SetCfgRW( () => cc.Revision, new PgmPortSfpStatus( PortIndex, 56, typeof( string ) ) );
                SetCfgRW( () => cc.WaveLength, new PgmPortSfpStatus( PortIndex, 60, typeof( int ) ) );
                SetCfgRW( () => cc.Serial, new PgmPortSfpStatus( PortIndex, 68, typeof( string ) ) );
                SetCfgRW( () => cc.DateCode, new PgmPortSfpStatus( PortIndex, 84, typeof( string ) ) );
                SetCfgRW( () => cc.DiagMonMode, new PgmPortSfpStatus( PortIndex, 92, typeof( int ) ) );
                SetCfgRW( () => cc.EnhancedOpt, new PgmPortSfpStatus( PortIndex, 93, typeof( int ) ) );
                SetCfgRW( () => cc.State, new PgmPortSfpStatus( PortIndex, 10, typeof( PortSfpState ) ) );
                SetCfgRW( () => cc.DMIStatus, new PgmPortSfpStatus( PortIndex, 220, typeof( PortSfpDMIStatus ) ) );
                SetCfgRW( () => cc.DMITemperature, new PgmPortSfpStatus( PortIndex, 221, typeof( decimal ) ) );
                SetCfgRW( () => cc.DMIVoltage, new PgmPortSfpStatus( PortIndex, 222, typeof( decimal ) ) );
                SetCfgRW( () => cc.DMITxBiasCurrent, new PgmPortSfpStatus( PortIndex, 223, typeof( decimal ) ) );
                SetCfgRW( () => cc.DMITxPower, new PgmPortSfpStatus( PortIndex, 224, typeof( decimal ) ) );
                SetCfgRW( () => cc.DMITxPower_dB, new PgmPortSfpStatus( PortIndex, 225, typeof( decimal ) ) );
                SetCfgRW( () => cc.DMIRxPower, new PgmPortSfpStatus( PortIndex, 226, typeof( decimal ) ) );
                SetCfgRW( () => cc.DMIRxPower_dB, new PgmPortSfpStatus( PortIndex, 227, typeof( decimal ) ) );

                return;
            }
            // Everything else, including the ATU, VLAN and rate configs, goes to v068's handling.
            base.SetConfigRW(c);
        }
    }
}
