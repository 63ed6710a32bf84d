/*
 * Builds and wires the per-port configuration and status objects for a 6097 general port. The New*
 * factory overrides decide which object types exist for the port, and several return null when a
 * feature flag is off. SetConfigRW then binds each property of a given object to a register or
 * management accessor through SetCfgRW. Matching in SetConfigRW is on the exact runtime type, so
 * each variant a factory can return needs its own branch. Any type not listed here is passed to
 * the base class.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort6097 : CfgCreatorPort
    {
        // Constructor (for 6097 2.x general port)
        public CfgCreatorPort6097( int idx , int[] remap ) : base( idx , remap ) { }

        // Delegated Methods
        protected override PortAtuBaseConfig    NewAtu()     { return new PortAtu6097Config(); }
        /// <summary>
        /// EnabledInitialPriority chooses between two VLAN config classes. Each class has its own
        /// branch in SetConfigRW, and only the V02 branch binds InitialPriority.
        /// </summary>
        protected override PortVlanBaseConfig   NewVlan()    { return EnabledInitialPriority ? (PortVlanBaseConfig)new PortVlan6097V02Config() : new PortVlan6097Config(); }
        protected override PortStatsBaseStatus  NewStats()   { return new PortStats6097Status(); }
        /// <summary>
        /// With EnabledMirror off, this factory creates no mirror object, so the mirror branch
        /// below has nothing from it to bind.
        /// </summary>
        protected override PortMirrorBaseConfig NewMirror()  { return EnabledMirror ? (PortMirrorBaseConfig)new PortMirrorV01Config() : null; }

        // Delegated Methods (OAM includes)
        protected override PortOamEfmBaseConfig NewOamEfm()  { return EnabledOamEfm ? (PortOamEfmBaseConfig)new PortOamEfmV01Config() : null; }
        /// <summary>
        /// The OAM EFM config and status share the EnabledOamEfm flag, so both are created or
        /// neither is.
        /// </summary>
        protected override PortOamEfmBaseStatus NewOamEfmStatus() { return EnabledOamEfm ? (PortOamEfmBaseStatus)new PortOamEfmStatus() : null; }

        // Delegating Read/Write Methods
        protected override void SetConfigRW( BaseConfig c )
        {
            // atu : 6097
            if (c.GetType().Equals(typeof(PortAtu6097Config)))
            {
                // Each branch casts, binds every property, then returns so the base class does not
                // bind the same object a second time. c must be non-null, because c.GetType() is
                // evaluated first. The ATU, VLAN and mirror branches share the address 16 plus
                // GetPortOffset(PortIndex); for an offset of 3 it comes to 19.
                PortAtu6097Config cc = (PortAtu6097Config)c;
                // The bool-list switches also receive PortRemap, unlike the single PgmRegSwitch
                // fields, so the remap array is applied to their values.
                SetCfgRW( () => cc.PortAssociation  , new PgmRegSwitchBools( PortRemap , ( 16 ) + GetPortOffset( PortIndex ) , 11 , 11 , 0 ) );

                // learning disabled
                SetCfgRW( () => cc.LearnDisable    , new PgmRegSwitch( ( 16 ) + GetPortOffset( PortIndex ) , 6 , 11 ) );

                // use DA of incoming frame for lookup (when enabled, use DA of incoming frame instead of SA for lookup and learning)
                SetCfgRW( () => cc.MapUsingDa      , new PgmRegSwitch( ( 16 ) + GetPortOffset( PortIndex ) , 8 , 7 ) );
                // Egress mode uses a dedicated switch class that takes only the port offset,
                // without the 16 added.
                SetCfgRW( () => cc.EgressMode      , new PgmRegSwitchAtu6097Mode( GetPortOffset( PortIndex ) ) );

                return;
            }

            // vlan : 6097
            if( c.GetType().Equals( typeof( PortVlan6097Config ) ) )
            {
                // This is an exact type match. A PortVlan6097V02Config object does not enter here
                // even if it derives from this class; it is handled by the next branch.
                PortVlan6097Config cc = (PortVlan6097Config)c;
                SetCfgRW( () => cc.Membership   , new PgmRegSwitchBools( PortRemap , ( 16 ) + GetPortOffset( PortIndex ) , 6 , 11 , 0 ) );
                SetCfgRW( () => cc.Priority     , new PgmRegSwitch(      ( 16 ) + GetPortOffset( PortIndex ) , 7 , 15 , 13 ) );
                SetCfgRW( () => cc.ForceVid     , new PgmRegSwitch(      ( 16 ) + GetPortOffset( PortIndex ) , 7 , 12 ) );
                SetCfgRW( () => cc.DefaultVid   , new PgmRegSwitch(      ( 16 ) + GetPortOffset( PortIndex ) , 7 , 11 , 0 ) );
                SetCfgRW( () => cc.Mode         , new PgmRegSwitchVlan6097Mode( GetPortOffset( PortIndex ) ) );
                SetCfgRW( () => cc.DiscardTag   , new PgmRegSwitch(  ( 16 ) + GetPortOffset( PortIndex ) , 8 , 9 ) );
                SetCfgRW( () => cc.DiscardUnTag , new PgmRegSwitch(  ( 16 ) + GetPortOffset( PortIndex ) , 8 , 8 ) );

                return;
            }

            // vlan : 6097 (v02 Config)
            if (c.GetType().Equals(typeof(PortVlan6097V02Config)))
            {
                // This branch has the same bindings as the PortVlan6097Config branch plus
                // InitialPriority, so a change to a shared field must be made in both branches.
                PortVlan6097V02Config cc = (PortVlan6097V02Config)c;
                SetCfgRW(() => cc.Membership, new PgmRegSwitchBools(PortRemap, (16) + GetPortOffset(PortIndex), 6, 11, 0));
                SetCfgRW(() => cc.Priority, new PgmRegSwitch((16) + GetPortOffset(PortIndex), 7, 15, 13));
                SetCfgRW(() => cc.ForceVid, new PgmRegSwitch((16) + GetPortOffset(PortIndex), 7, 12));
                SetCfgRW(() => cc.DefaultVid, new PgmRegSwitch((16) + GetPortOffset(PortIndex), 7, 11, 0));
                SetCfgRW(() => cc.Mode, new PgmRegSwitchVlan6097Mode(GetPortOffset(PortIndex)));
                SetCfgRW(() => cc.DiscardTag, new PgmRegSwitch((16) + GetPortOffset(PortIndex), 8, 9));
                SetCfgRW(() => cc.DiscardUnTag, new PgmRegSwitch((16) + GetPortOffset(PortIndex), 8, 8));
                // Like the mode switch, this accessor takes the bare port offset rather than 16
                // plus the offset.
                SetCfgRW(() => cc.InitialPriority, new PgmRegSwitchInitialPriority(GetPortOffset(PortIndex)));

                return;
            }

            // stats : 6097
            if( c.GetType().Equals( typeof( PortStats6097Status ) ) )
            {
                // The second PgmPortStats argument selects the counter. Only TotalIn ORs 128 into
                // the port offset, so an offset of 3 becomes 131 for TotalIn while the other
                // counters use 3.
                PortStats6097Status cc = (PortStats6097Status)c;
                SetCfgRW( () => cc.TotalIn      , new PgmPortStats( ( GetPortOffset( PortIndex ) | 128 ) , 0 ) );
                SetCfgRW( () => cc.TotalOut     , new PgmPortStats( ( GetPortOffset( PortIndex ) ) , 14 ) );
                SetCfgRW( () => cc.UnicastIn    , new PgmPortStats( ( GetPortOffset( PortIndex ) ) , 4 ) );
                SetCfgRW( () => cc.UnicastOut   , new PgmPortStats( ( GetPortOffset( PortIndex ) ) , 16 ) );
                SetCfgRW( () => cc.BroadcastIn  , new PgmPortStats( ( GetPortOffset( PortIndex ) ) , 6 ) );
                SetCfgRW( () => cc.BroadcastOut , new PgmPortStats( ( GetPortOffset( PortIndex ) ) , 19 ) );
                SetCfgRW( () => cc.MulticastIn  , new PgmPortStats( ( GetPortOffset( PortIndex ) ) , 7 ) );
                SetCfgRW( () => cc.MulticastOut , new PgmPortStats( ( GetPortOffset( PortIndex ) ) , 18 ) );
                return;
            }

            // mirror : 6097
            if( c.GetType().Equals( typeof( PortMirrorV01Config ) ) )
            {
                PortMirrorV01Config cc = (PortMirrorV01Config)c;
                SetCfgRW( () => cc.IngressSrc   , new PgmRegSwitch( ( 16 ) + GetPortOffset( PortIndex ) , 8 , 4 ) );
                SetCfgRW( () => cc.EgressSrc    , new PgmRegSwitch( ( 16 ) + GetPortOffset( PortIndex ) , 8 , 5 ) );
                return;
            }

            // oam efm (v01 Config)
            if( c.GetType().Equals( typeof( PortOamEfmV01Config ) ) )
            {
                // OAM EFM accessors are addressed by PortIndex itself, not by GetPortOffset, for
                // both the config and the status object.
                PortOamEfmV01Config cc = (PortOamEfmV01Config)c;
                SetCfgRW( () => cc.Enabled      , new PgmPortOamEfm( PortIndex , 2 ) );
                SetCfgRW( () => cc.ActiveMode   , new PgmPortOamEfm( PortIndex , 4 ) );
                return;
            }

            // oam efm
            if( c.GetType().Equals( typeof( PortOamEfmStatus ) ) )
            {
                PortOamEfmStatus cc = (PortOamEfmStatus)c;
                SetCfgRW( () => cc.LinkState            , new PgmPortOamEfm( PortIndex , 10 ) );
                SetCfgRW( () => cc.PeerMacAddress       , new PgmPortOamEfm( PortIndex , 102 ) );
                SetCfgRW( () => cc.PeerActiveMode       , new PgmPortOamEfm( PortIndex , 105 ) );
                SetCfgRW( () => cc.PeerLinkFault        , new PgmPortOamEfm( PortIndex , 110 ) );
                SetCfgRW( () => cc.PeerDyingGasp        , new PgmPortOamEfm( PortIndex , 111 ) );
                SetCfgRW( () => cc.PeerCriticalEvent    , new PgmPortOamEfm( PortIndex , 112 ) );
                return;
            }

            // rate in : 6097
            if (c.GetType().Equals(typeof(PortRateIn6097Config)))
            {
                // No factory in this class creates the rate types. These branches bind such
                // objects when they are passed in, again using the bare port offset.
                PortRateIn6097Config cc = (PortRateIn6097Config)c;
                SetCfgRW(() => cc.Limit, new PgmRateIn6097(GetPortOffset(PortIndex), 0));
                SetCfgRW(() => cc.RateLimit, new PgmRateIn6097(GetPortOffset(PortIndex), 1));
                return;
            }

            // rate out : 6097
            if (c.GetType().Equals(typeof(PortRateOut6097Config)))
            {
                PortRateOut6097Config cc = (PortRateOut6097Config)c;
                // Only Limit is bound for egress, using selector 1.
                SetCfgRW(() => cc.Limit, new PgmRateOut6097(GetPortOffset(PortIndex), 1));
                return;
            }

            // bypass
            base.SetConfigRW(c);
        }
    }
}
