/*
 * Turns the five-port device into a variant with no PoE, buses, inputs or outputs. After the
 * parent's InitConfig it strips bus, bus-trap, Ethernet and MIOS configs and adds back only an
 * Ethernet I/O creator. Its copper ports use non-PoE creators, while the SFP ports keep the
 * parent's selection.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    internal class Device2G2S03FC : Device2G2S03F
    {
        public Device2G2S03FC() {}


        public Device2G2S03FC( int v )
            : base( v ) {}


        public Device2G2S03FC( int v, string con )
            : base( v, con ) {}


        public Device2G2S03FC( int v, Connection con )
            : base( v, con ) {}



        protected override void InitConfig()
        {
            // Must run first, because the removals below target configs the parent chain has just
            // added.
            base.InitConfig();

            //BUSs
            Configs.RemoveAll( x => x is BusBaseConfig );

            //CC344x
            Configs.RemoveAll( x => x is BusTrapTableConfig );

            //ETHERNET
            Configs.RemoveAll( x => x is EthernetBaseConfig );

            //MIOS
            Configs.RemoveAll( x => x is MiosBaseConfig );
            Configs.RemoveAll( x => x is MiosDevicesBaseConfig );
            Configs.RemoveAll( x => x is MiosTableBaseConfig );

            //ETHERNET I/O
            if ( Version >= 55 ) {
                CfgCreatorEthernetSwitchIoV54SNMP creator = new CfgCreatorEthernetSwitchIoV54SNMP();
                AddFromCreator( creator );
            }
            else {
                CfgCreatorEthernetSwitchIoV41 creator = new CfgCreatorEthernetSwitchIoV41();
                AddFromCreator( creator );
            }
        }

        protected override int TotalOutputsDev
        {
            get { return 0; }
        }

        protected override int TotalInputsDev
        {
            get { return 0; }
        }

        public override int TotalPoEPorts
        {
            get { return 0; }
        }
        public override int TotalBuses
        {
            get { return 0; }
        }


        /// <summary>
        /// TotalPorts is still inherited as 5, so indexes 0–4 are used and any other index returns
        /// null. The copper ports follow the same version bands as the parent's PoE creators, but
        /// without PoE.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator( int idx )
        {
            CfgCreatorPort cfg = null;

            switch ( idx ) {
            case 0 :
            case 1 :
            case 2 :
                if ( Version >= 73 ) {
                    cfg = new CfgCreatorPort100Tx6165v064_UNI( idx, PortRemap );
                }
                else if ( Version >= 64 ) {
                    cfg = new CfgCreatorPort100Tx6165v064( idx, PortRemap );
                }
                else if ( Version >= 57 ) {
                    cfg = new CfgCreatorPort100Tx6097v057( idx, PortRemap );
                }
                else if ( Version >= 50 ) {
                    cfg = new CfgCreatorPort100Tx6097v050( idx, PortRemap );
                }
                else {
                    cfg = new CfgCreatorPort100Tx6097( idx, PortRemap );
                }
                break;

            case 3 :
            case 4 :
                // Indexes 3 and 4 use the parent's SFP bands unchanged.
                cfg = base.NewPortCfgCreator( idx );
                break;
            }

            return cfg;
        }
    }
}
