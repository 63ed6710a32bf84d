/*
 * Swaps the five-port device's copper port creators for PoEM_PlusPlus ones and, below Version 55,
 * uses 1000X creators on the SFP ports. Other behaviour is inherited.
 */
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    internal class Device2G2S03FPlus : Device2G2S03F
    {
        public Device2G2S03FPlus() {}


        public Device2G2S03FPlus( int v )
            : base( v ) {}


        public Device2G2S03FPlus( int v, string con )
            : base( v, con ) {}


        public Device2G2S03FPlus( int v, Connection con )
            : base( v, con ) {}



        protected override CfgCreatorPort NewPortCfgCreator( int idx )
        {
            CfgCreatorPort cfg = null;

            switch ( idx ) {
            case 0 :
            case 1 :
            case 2 :
                // There is no UNI branch here. From Version 73 the V064 creator is still used,
                // even though the inherited UseUNI is true and PortRemap then returns
                // PortRemapUni.
                if ( Version >= 64 ) {
                    cfg = new CfgCreatorPort100TxPoeM6165V064( idx, PortRemap, PortPoeMType.PoEM_PlusPlus );
                }
                else if ( Version >= 57 ) {
                    cfg = new CfgCreatorPort100TxPoeM6097V057( idx, PortRemap, PortPoeMType.PoEM_PlusPlus );
                }
                else if ( Version >= 55 ) {
                    cfg = new CfgCreatorPort100TxPoeM6097v055( idx, PortRemap, PortPoeMType.PoEM_PlusPlus );
                }
                else {
                    // Below Version 55 the plain PoE creator is used, with no PoE type argument.
                    cfg = new CfgCreatorPort100TxPoe6097v020( idx, PortRemap );
                }
                break;

            case 3 :
            case 4 :
                // Ports 3 and 4 follow the same rule as the P variant.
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
