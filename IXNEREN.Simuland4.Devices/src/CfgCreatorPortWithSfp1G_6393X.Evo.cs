/*
 * Derives 1G SFP port builders from the 10G v068 builder, changing only which rate-in and rate-out
 * config types are created. Those 1G types are bound to the same PgmRateUni ingress and egress
 * accessors keyed by PgmPortIndex. The 1G v071 class repeats the 10G v071 SFP status and
 * diagnostic bindings because it inherits from the 1G v068 class, so it gets nothing from the 10G
 * v071 one. All other config types fall through to CfgCreatorPortSFP10G6393v068.
 */
namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// XMS
    /// </summary>
    public class CfgCreatorPortSFP1G6393v068 : CfgCreatorPortSFP10G6393v068
    {

        public CfgCreatorPortSFP1G6393v068( int idx, int[] remap )
            : base( idx, remap )
        { }

        /// <summary>
        /// The 1G rate types need their own branches below, because an exact-type check written for
        /// a different class would not match them.
        /// </summary>
        protected override PortRateInBaseConfig NewRateIn()
        {
            return new PortRateIn6393X1GConfig();
        }

        protected override PortRateOutBaseConfig NewRateOut()
        {
            return new PortRateOut6393X1GConfigV01();
        }

        protected override void SetConfigRW( BaseConfig c )
        {
            if ( c.GetType().Equals( typeof( PortRateIn6393X1GConfig ) ) )
            {
                var cc = ( PortRateIn6393X1GConfig )c;
                // As in the 10G v067 builder, RateLimit gets 0 and Limit gets 1.
                SetCfgRW( () => cc.RateLimit, new PgmRateUniIngress( PgmPortIndex, 0 ) );
                SetCfgRW( () => cc.Limit, new PgmRateUniIngress( PgmPortIndex, 1 ) );

                return;
            }

            if ( c.GetType().Equals( typeof( PortRateOut6393X1GConfigV01 ) ) )
            {
                var cc = ( PortRateOut6393X1GConfigV01 )c;
                // Egress mirrors ingress, with the same PgmPortIndex and the same 0 and 1 split
                // between RateLimit and Limit.
                SetCfgRW( () => cc.RateLimit, new PgmRateUniEgress( PgmPortIndex, 0 ) );
                SetCfgRW( () => cc.Limit, new PgmRateUniEgress( PgmPortIndex, 1 ) );

                return;
            }

            base.SetConfigRW( c );
        }
    }


    /// <summary>
    /// diag SFP
    /// </summary>
    public class CfgCreatorPortSFP1G6393v071 : CfgCreatorPortSFP1G6393v068
    {



        public CfgCreatorPortSFP1G6393v071( int idx, int[] remap )
            : base(idx, remap)
        {}


        /// <summary>
        /// This is the same factory as in the 10G v071 class, so SetConfigRW must bind
        /// PortSfpStatusV071 here as well.
        /// </summary>
        protected override PortSfpBaseStatus NewSfpStatus()
        {
            return new PortSfpStatusV071();
        }

        protected override PortDiagnosticBaseConfig NewDiagnosticConfig()
        {
            return new PortSfpDiagnosticConfig();
        }


        protected override void SetConfigRW( BaseConfig c )
        {
            if ( c.GetType().Equals( typeof( PortSfpDiagnosticConfig ) ) )
            {
                var cc = ( PortSfpDiagnosticConfig )c;
                // Uses the same OID string and PortIndex as the 10G v071 diagnostic binding.
                SetCfgRW( () => cc.DiagnosticMgmtInterfaceEnabled, new PgmSnmpBool( ".1.3.6.1.4.1.38616.1.1.50.2.1.201", PortIndex ) );
                return;
            }
            else if ( c.GetType().Equals( typeof( PortSfpStatusV071 ) ) )
            {

                // Identical to the 10G v071 list of 20 bindings. Keep the two in step when one
                // changes, since neither class calls the other.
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

            // Rate types are handled by the 1G v068 parent, and ATU and VLAN further up the chain.
            base.SetConfigRW( c );
        }
    }
}
