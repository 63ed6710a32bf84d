/*
 * Uses the same port-creator selection as its sibling variant, but passes the PoEM_PlusPlus power
 * type and adds a lowest band. Below Version 54 the copper ports use a plain PoE creator and the
 * SFP ports use a 1000X creator.
 */
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    internal class Device2G2S02FPlus : Device2G2S02F
    {
        public Device2G2S02FPlus() {}


        public Device2G2S02FPlus(int v)
            : base(v) {}


        public Device2G2S02FPlus(int v, string con)
            : base(v, con) {}


        public Device2G2S02FPlus(int v, Connection con)
            : base(v, con) {}



        /// <summary>
        /// Indexes outside 0–3 fall through the switch and return null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator( int idx )
        {
            CfgCreatorPort cfg = null;

            switch ( idx ) {
            case 0 :
            case 1 :
                if ( Version >= 73 ) {
                    cfg = new CfgCreatorPort100TxPoeM6165V064_UNI( idx, PortRemap, PortPoeMType.PoEM_PlusPlus );
                }
                else if ( Version >= 64 ) {
                    cfg = new CfgCreatorPort100TxPoeM6165V064( idx, PortRemap, PortPoeMType.PoEM_PlusPlus );
                }
                else if ( Version >= 57 ) {
                    cfg = new CfgCreatorPort100TxPoeM6097V057( idx, PortRemap, PortPoeMType.PoEM_PlusPlus );
                }
                else if ( Version >= 54 ) {
                    cfg = new CfgCreatorPort100TxPoeM6097v055( idx, PortRemap, PortPoeMType.PoEM_PlusPlus );
                }
                else {
                    // This creator takes no PoE type, so PoEM_PlusPlus is not passed for Version
                    // 53 and below.
                    cfg = new CfgCreatorPort100TxPoe6097v020( idx, PortRemap );
                }
                break;

            case 2 :
            case 3 :
                // Ports 2 and 3 have three bands: Version 55 and up defers to the parent, exactly
                // 54 gets the v055 SFP creator, and anything lower gets 1000X.
                if ( Version >= 55 ) {
                    cfg = base.NewPortCfgCreator( idx );
                }
                else if ( Version >= 54 ) {
                    cfg = new CfgCreatorPortSFP6165v055( idx, PortRemap );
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
