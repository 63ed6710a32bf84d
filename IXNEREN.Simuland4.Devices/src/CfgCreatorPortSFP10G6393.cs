/*
 * Builds the per-port configuration objects for a 10G SFP port and binds each of their properties
 * to an accessor object. The New* overrides choose which concrete status, control and rate classes
 * the port gets. SetConfigRW takes one such object, picks a branch by its exact runtime type, and
 * registers one accessor per property through SetCfgRW. Any type that no branch matches goes on to
 * the parent's SetConfigRW. Subclasses can therefore put their own branches ahead of these or
 * replace the factories.
 */
namespace IXNEREN.Simuland4.Devices
{
    ///<summary>
    ///10GbCopper/10G:Fiber
    ///</summary>
    public abstract class CfgCreatorPortSFP10G6393 : CfgCreatorPort6393
    {

        /// <summary>
        /// Both arguments are passed to the parent constructor unchanged, and this class keeps no
        /// state of its own.
        /// </summary>
        public CfgCreatorPortSFP10G6393( int idx, int[] remap )
            : base( idx, remap )
        {}
        
        protected override PortSfpBaseStatus NewSfpStatus()
        {
            return new PortSfpStatus();
        }
 
        
        protected override PortBaseStatus NewStatus() {
            return new PortStatusSfp();
        }

        protected override PortControlBaseConfig NewControl()
        {
            return new PortControlSfp10G6393Config();
        }

        protected override PortRateInBaseConfig NewRateIn()
        {
            return new PortRateIn6393X10GConfig();
        }

        protected override PortRateOutBaseConfig NewRateOut()
        {
            return new PortRateOut6393X10GConfig();
        }


        /// <summary>
        /// Each check compares exact types with Equals, so an instance of a subclass of, for
        /// example, PortSfpStatus skips that branch and falls through. A subclass factory that
        /// returns a derived config type must therefore bind that type in its own override. Every
        /// branch returns, so the parent only sees types that were left unmatched here.
        /// </summary>
        protected override void SetConfigRW( BaseConfig c )
        {
            if ( c.GetType().Equals( typeof( PortControlSfp10G6393Config ) ) )
            {

                var cc = ( PortControlSfp10G6393Config )c;
                SetCfgRW( () => cc.PowerDown, new PgmPortControlSNMP( PortIndex, 2 ) );
                SetCfgRW( () => cc.AutoNeg, new PgmPortControlSNMP( PortIndex, 9 ) );
                SetCfgRW( () => cc.Jumbo, new PgmPortControlSNMP( PortIndex, 41 ) );

                return;
            }

            if ( c.GetType().Equals( typeof( PortSfpStatus ) ) )
            {

                var cc = ( PortSfpStatus )c;
                // Baudrate and BaudrateExt share the number 12 and differ only in the type
                // argument their accessor is built with.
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

                return;
            }

            if ( c.GetType().Equals( typeof( PortStatusSfp ) ) )
            {
                var cc = ( PortStatusSfp )c;
                SetCfgRW( () => cc.Link, new PgmPortControlSNMP( PortIndex, 12 ) );
                SetCfgRW( () => cc.Speed, new PgmPortControlSNMP( PortIndex, 10, typeof( PortSpeed1000T ) ) );

                return;
            }

            if (
             c.GetType().Equals( typeof( PortRateIn6393X10GConfig ) ) )
            {
                var cc = ( PortRateIn6393X10GConfig )c;
                SetCfgRW( () => cc.Limit, new PgmRateIn6393X( PortIndex, 0 ) );
                SetCfgRW( () => cc.RateLimit, new PgmRateIn6393X( PortIndex, 1 ) );

                return;
            }

            if ( c.GetType().Equals( typeof( PortRateOut6393X10GConfig ) ) )
            {
                var cc = ( PortRateOut6393X10GConfig )c;
                // Unlike every other binding in this method, the rate-out accessor receives
                // GetPortOffset(PortIndex) rather than PortIndex itself.
                SetCfgRW( () => cc.Limit, new PgmRateOut6393X( GetPortOffset( PortIndex ), 1 ) );

                return;
            }

            // Reached only when none of the five exact-type checks above matched.
            base.SetConfigRW( c );
        }

    }
}
