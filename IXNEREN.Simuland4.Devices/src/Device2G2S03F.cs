/*
 * Defines a five-port device with three PoE copper ports, two SFP ports and two buses, built by
 * taking the parent's config set and swapping in its own creators. InitConfig runs base.InitConfig
 * first, then removes whole config families and re-adds version-specific creators for buses,
 * Ethernet, IGMP, MIOS, RSTP and, from Version 73, the IP config. AddExtension adds Syslog and the
 * camera tables. NewPortCfgCreator, PortNames and PortRemap all use the same index order, 0–2 for
 * P1–P3 and 3–4 for G1–G2, and Version decides which creator generation each step uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    internal class Device2G2S03F : Device2G230E, IBusList
    {
        public Device2G2S03F() {}


        public Device2G2S03F( int v )
            : base( v ) {}


        public Device2G2S03F( int v, string con )
            : base( v, con ) {}


        public Device2G2S03F( int v, Connection con )
            : base( v, con ) {}



        /// <summary>
        /// Order matters here. The parent's configs must exist before they can be removed, the bus
        /// list is built only after both bus creators are added, and the RSTP port list only after
        /// AddRstpPorts.
        /// </summary>
        protected override void InitConfig()
        {
            base.InitConfig();

            //BUSs
            Configs.RemoveAll( x => x is BusBaseConfig );
            // One bus creator per bus; the loop count of 2 equals TotalBuses.
            for ( int i = 0; i < 2; i++ ) {
                if ( Version >= 69 ) {
                    CfgCreatorBusSwitchFV69SNMP creator = new CfgCreatorBusSwitchFV69SNMP( i );
                    AddFromCreator( creator );
                }
                else if ( Version >= 64 ) {
                    CfgCreatorBusSwitchFV64SNMP creator = new CfgCreatorBusSwitchFV64SNMP( i );
                    AddFromCreator( creator );
                }
                else {
                    CfgCreatorBusSwitchEV50SNMP creator = new CfgCreatorBusSwitchEV50SNMP( i );
                    AddFromCreator( creator );
                }
            }
            // Wraps the current Configs. The Buses property returns null until InitConfig reaches
            // this line.
            _buses = new BusList( Configs );

            //ETHERNET
            Configs.RemoveAll( x => x is EthernetBaseConfig );
            // Adds two Ethernet bus creators, one per bus, followed by a single Ethernet I/O
            // creator. The 54 threshold applies to both.
            for ( int i = 0; i < 2; i++ ) {
                if ( Version >= 54 ) {
                    CfgCreatorEthernetSwitchBusV54SNMP creator = new CfgCreatorEthernetSwitchBusV54SNMP( i );
                    AddFromCreator( creator );
                }
                else {
                    CfgCreatorEthernetSwitchBusV25SNMP creator = new CfgCreatorEthernetSwitchBusV25SNMP( i );
                    AddFromCreator( creator );
                }
            }

            if ( Version >= 54 ) {
                CfgCreatorEthernetSwitchIoV54SNMP creator2 = new CfgCreatorEthernetSwitchIoV54SNMP();
                AddFromCreator( creator2 );
            }
            else {
                CfgCreatorEthernetSwitchIoV41 creator2 = new CfgCreatorEthernetSwitchIoV41();
                AddFromCreator( creator2 );
            }

            // Below Version 50 no IGMP creator is added here.
            if ( Version >= 57 ) {
                CfgCreatorIgmpV57 creator3 = new CfgCreatorIgmpV57();
                AddFromCreator( creator3 );
            }
            else if ( Version >= 50 ) {
                CfgCreatorIgmp creator3 = new CfgCreatorIgmp();
                AddFromCreator( creator3 );
            }

            //MIOS
            if ( Configs.OfType<MiosGeneralBaseConfig>().Count() > 0 ) {
                Configs.Remove( Configs.OfType<MiosGeneralBaseConfig>().SingleOrDefault() );
                CfgCreatorMiosV50 creator = new CfgCreatorMiosV50( true, false,
                                                                   Configs.OfType<SyslogBaseConfig>().Count() > 0 );
                AddFromCreator( creator );
            }

            //RSTP
            if ( Version >= 54 ) {
                // Below Version 54 neither the topology mode nor the RSTP ports are added, and
                // _rstpPorts is not assigned here.
                CfgCreatorTopologyMode creator = new CfgCreatorTopologyMode( true );
                AddFromCreator( creator );
                AddRstpPorts();
                _rstpPorts = new TopologyRstpPortListConfig( Configs );
            }

            //IP Ixneren
            if (Version >= 73)
            {
                // Remove is given null when no IpIxnerenConfig exists. SingleOrDefault throws if
                // more than one exists.
                Configs.Remove( Configs.OfType<IpIxnerenConfig>()
                                       .SingleOrDefault() );
                // Adds a fresh config from the V1 creator in place of the one just removed.
                CfgCreatorIpIxnerenV1 creator = new CfgCreatorIpIxnerenV1();
                AddFromCreator( creator );
            }
        }


        protected override int TotalOutputsDev
        {
            get { return 1; }
        }

        public override int TotalPorts
        {
            get { return 5; }
        }

        public override int TotalPoEPorts
        {
            get { return 3; }
        }

        public override int TotalBuses
        {
            get { return 2; }
        }

        protected override bool HasExtendedRAM
        {
            get { return true; }
        }

        protected override bool UseUNI
        {
            get { return Version >= 73; }
        }



        /// <summary>
        /// Indexes 0–2 are the PoE copper ports and 3–4 the SFP ports; any other index returns
        /// null. Example: Version 70 at index 3 fails 73 and 71, passes 64, and gets the SFP v064
        /// creator.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator( int idx )
        {
            CfgCreatorPort cfg = null;

            switch ( idx ) {
            case 0 :
            case 1 :
            case 2 :
                if ( Version >= 73 ) {
                    cfg = new CfgCreatorPort100TxPoe6165v064_UNI( idx, PortRemap, true );
                }
                else if ( Version >= 64 ) {
                    cfg = new CfgCreatorPort100TxPoe6165v064( idx, PortRemap, true );
                }
                else if ( Version >= 57 ) {
                    cfg = new CfgCreatorPort100TxPoe6097v057( idx, PortRemap, true );
                }
                else if ( Version >= 50 ) {
                    // From Version 57 the creators take a third argument of true, while the v050
                    // and v020 creators take none.
                    cfg = new CfgCreatorPort100TxPoe6097v050( idx, PortRemap );
                }
                else {
                    cfg = new CfgCreatorPort100TxPoe6097v020( idx, PortRemap );
                }
                break;

            case 3 :
            case 4 :
                if ( Version >= 73 ) {
                    cfg = new CfgCreatorPortSFP6165v071_UNI( idx, PortRemap );
                }
                else if ( Version >= 71 ) {
                    cfg = new CfgCreatorPortSFP6165v071( idx, PortRemap );
                }
                else if ( Version >= 64 ) {
                    cfg = new CfgCreatorPortSFP6165v064( idx, PortRemap );
                }
                else if ( Version >= 57 ) {
                    cfg = new CfgCreatorPortSFP6165v057( idx, PortRemap );
                }
                else if ( Version >= 55 ) {
                    cfg = new CfgCreatorPortSFP6165v055( idx, PortRemap );
                }
                else if ( Version >= 50 ) {
                    cfg = new CfgCreatorPortSFP6165v050( idx, PortRemap );
                }
                else {
                    cfg = new CfgCreatorPort1000X6165( idx, PortRemap );
                }
                break;
            }
            return cfg;
        }



        protected override string[] PortNames
        {
            get { return new[] { "P1", "P2", "P3", "G1", "G2" }; }
        }

        /// <summary>
        /// Returns a new array on each read. Without UNI, port index i maps to i + 1; for example,
        /// G1 at index 3 maps to 4.
        /// </summary>
        protected override int[] PortRemap
        {
            get {
                if ( UseUNI ) {
                    return PortRemapUni;
                }

                return new[] { 1, 2, 3, 4, 5 };
            }
        }

        public override Share.IxnerenRing[] PortsForRing
        {
            // Only the two SFP ports, named as in PortNames, are passed to PopulateRings.
            get { return PopulateRings( new[] { "G1", "G2" } ); }
        }

        protected override bool HasDot1x
        {
            get { return Version >= 62; }
        }
        protected override int TotalVlan
        {
            get {
                // From Version 72 the VLAN count is fixed at 32; earlier versions keep the
                // parent's count.
                if ( Version >= 72 ) {
                    return 32;
                }

                return base.TotalVlan;
            }
        }

        /// <summary>
        /// Syslog is added for every version, but the camera tables are rebuilt only from Version
        /// 55.
        /// </summary>
        protected override void AddExtension()
        {
            base.AddExtension();

            //Syslog
            CfgCreatorSyslogV01 creator = new CfgCreatorSyslogV01();
            AddFromCreator( creator );

            if ( Version >= 55 ) {
                Configs.RemoveAll( x => x is CameraTableBaseConfig );
                // Labels are 1-based while indexes are 0-based, so i = 0 gives "Camera 1". The 16
                // text entries and 8 command entries are fixed counts, unlike CamCount.
                for ( int i = 0; i < CamCount; i++ ) {
                    CfgCreatorCamV2SNMP camCreator = new CfgCreatorCamV2SNMP( i, string.Format( "Camera {0}", i + 1 ) );
                    AddFromCreator( camCreator );
                }
                for ( int i = 0; i < 16; i++ ) {
                    CfgCreatorCamTextSNMP textCreator = new CfgCreatorCamTextSNMP( i, string.Format( "Text {0}", i + 1 ) );
                    AddFromCreator( textCreator );
                }
                for ( int i = 0; i < 8; i++ ) {
                    CfgCreatorCamUrlModeSNMP textCreator = new CfgCreatorCamUrlModeSNMP( i, string.Format( "Command {0}", i + 1 ) );
                    AddFromCreator( textCreator );
                }

            }
        }



        private BusList _buses;

        /// <summary>
        /// Read-only view of _buses, which is replaced each time InitConfig runs.
        /// </summary>
        public BusList Buses
        {
            get { return _buses; }
        }

    }
}
