/*
 * Swaps the three copper ports of the five-port device for PoEM_Plus creators chosen by Version.
 * Below Version 55 it also replaces the SFP creators with 1000X ones; everything else is
 * inherited.
 */
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    internal class Device2G2S03FP : Device2G2S03F, IBusList
    {
        public Device2G2S03FP() {}


        public Device2G2S03FP( int v )
            : base( v ) {}


        public Device2G2S03FP( int v, string con )
            : base( v, con ) {}


        public Device2G2S03FP( int v, Connection con )
            : base( v, con ) {}



        /// <summary>
        /// Any index outside 0–4 leaves cfg null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator( int idx )
        {
            CfgCreatorPort cfg = null;

            switch ( idx ) {
            case 0 :
            case 1 :
            case 2 :
                if ( Version >= 73 ) {
                    cfg = new CfgCreatorPort100TxPoeM6165V064_UNI( idx, PortRemap, PortPoeMType.PoEM_Plus );
                }
                else if ( Version >= 64 ) {
                    cfg = new CfgCreatorPort100TxPoeM6165V064( idx, PortRemap, PortPoeMType.PoEM_Plus );
                }
                else if ( Version >= 57 ) {
                    cfg = new CfgCreatorPort100TxPoeM6097V057( idx, PortRemap, PortPoeMType.PoEM_Plus );
                }
                else if ( Version >= 55 ) {
                    cfg = new CfgCreatorPort100TxPoeM6097v055( idx, PortRemap, PortPoeMType.PoEM_Plus );
                }
                else {
                    // The lowest band's creator takes no PoE type argument.
                    cfg = new CfgCreatorPort100TxPoeM6097v054( idx, PortRemap );
                }
                break;

            case 3 :
            case 4 :
                // The parent is consulted only from Version 55, so Versions 50 to 54 get 1000X
                // here instead of the parent's SFP v050 creator. For example, Version 52 at index
                // 3 yields 1000X.
                if ( Version >= 55 ) {
                    cfg = base.NewPortCfgCreator( idx );
                }
                else {
                    cfg = new CfgCreatorPort1000X6165( idx, PortRemap );
                }
                break;
            }

            return cfg;
        }
    }
}
