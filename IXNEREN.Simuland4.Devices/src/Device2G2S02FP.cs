/*
 * Models a two-copper, two-SFP device variant that differs from its parent only in how each port's
 * config creator is chosen. Ports 0 and 1 get PoEM_Plus creators picked by firmware Version, and
 * ports 2 and 3 get either an SFP creator or the parent's choice.
 */
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    internal class Device2G2S02FP : Device2G2S02F
    {
        public Device2G2S02FP() {}


        public Device2G2S02FP(int v)
            : base(v) {}


        public Device2G2S02FP(int v, string con)
            : base(v, con) {}


        public Device2G2S02FP(int v, Connection con)
            : base(v, con) {}



        /// <summary>
        /// Returns null for any index outside 0–3, because the switch has no default. Example:
        /// Version 60 at index 1 fails the 73 and 64 tests, passes 57, and yields the 6097 V057
        /// creator.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator( int idx )
        {
            CfgCreatorPort cfg = null;

            switch ( idx ) {
            case 0 :
            case 1 :
                if ( Version >= 73 ) {
                    cfg = new CfgCreatorPort100TxPoeM6165V064_UNI( idx, PortRemap, PortPoeMType.PoEM_Plus );
                }
                else if ( Version >= 64 ) {
                    cfg = new CfgCreatorPort100TxPoeM6165V064( idx, PortRemap, PortPoeMType.PoEM_Plus );
                }
                else if ( Version >= 57 ) {
                    cfg = new CfgCreatorPort100TxPoeM6097V057( idx, PortRemap, PortPoeMType.PoEM_Plus );
                }
                else {
                    cfg = new CfgCreatorPort100TxPoeM6097v055( idx, PortRemap, PortPoeMType.PoEM_Plus );
                }
                break;

            case 2 :
            case 3 :
                if ( Version >= 57 ) {
                    cfg = base.NewPortCfgCreator( idx );
                }
                else {
                    cfg = new CfgCreatorPortSFP6165v055( idx, PortRemap );
                }
                break;
            }

            return cfg;
        }

    }
}
