/*
 * Creates and binds PoE status and control objects for a 6097 port using the 2384 PoE classes.
 * Status readings come from PgmPoeStatus selectors 0 to 2. The active flag and the three control
 * switches are addressed on 31, with an index derived from PortIndex.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    internal class CfgCreatorPortPoe6097v020 : CfgCreatorPort
    {
        // Constructor
        public CfgCreatorPortPoe6097v020(int idx, int[] remap) : base(idx, remap) { }

        // Delegated Method
        protected override PortPoeBaseStatus NewPoeStatus() { return new PortPoe2384Status(); }
        protected override PortPoeBaseConfig NewPoeControl() { return new PortPoe2384V20Config(); }

        // Delegating Read/Write Methods
        protected override void SetConfigRW(BaseConfig c)
        {
            // poe status (2384 Status : 6097 version)
            if( c.GetType().Equals( typeof( PortPoe2384Status ) ) )
            {
                PortPoe2384Status cc = (PortPoe2384Status)c;
                // Read caching is turned off on both the status and the control object before any
                // field is bound.
                cc.SetReadCache( false );

                SetCfgRW(() => cc.Active,           new PgmRegSwitch(31, PortIndex, 0));

                SetCfgRW(() => cc.Voltage,          new PgmPoeStatus(PortIndex, 0));
                SetCfgRW(() => cc.Current,          new PgmPoeStatus(PortIndex, 1));
                SetCfgRW(() => cc.Temperature,      new PgmPoeStatus(PortIndex, 2));

                return;
            }

            // poe control (2384 Config : 6097 version)
            if( c.GetType().Equals( typeof( PortPoe2384V20Config ) ) )
            {
                PortPoe2384V20Config cc = (PortPoe2384V20Config)c;
                cc.SetReadCache( false );

                // The control indices are offset by port: for PortIndex 2 they are 34, 18 and 2.
                // DoRestart uses the same arguments (31, PortIndex, 0) as the Active status
                // binding.
                SetCfgRW( () => cc.IgnoreDiscovery  , new PgmRegSwitch( 31 , 32 + PortIndex , 0 ) );
                SetCfgRW( () => cc.Enabled          , new PgmRegSwitch( 31 , 16 + PortIndex , 0 ) );
                SetCfgRW( () => cc.DoRestart        , new PgmRegSwitch( 31 , PortIndex      , 0 ) );
                return;
            }

            // bypass
            base.SetConfigRW(c);
        }
    }
}
