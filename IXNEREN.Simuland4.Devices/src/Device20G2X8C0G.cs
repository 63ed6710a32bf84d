/*
 * Replaces the copper creators of Device20G2X80G with combo creators on the eight G ports. The two
 * SFP ports keep the parent's v068 creator, and nothing depends on Version.
 */
using IXNEREN.Share;
using System.Diagnostics.CodeAnalysis;

namespace IXNEREN.Simuland4.Devices
{
    class Device20G2X8C0G : Device20G2X80G
    {
        public Device20G2X8C0G() : base() { }
        public Device20G2X8C0G(int v) : base(v) { }
        public Device20G2X8C0G(int v, string con) : base(v, con) { }
        public Device20G2X8C0G(int v, Connection con) : base(v, con) { }

        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {

            CfgCreatorPort cr = null;

            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                    cr = new CfgCreatorPortCombo6393v07(idx, PortRemap);
                    break;
                case 8:
                case 9:
                    // Delegates, so X1 and X2 get the parent's v068 SFP creator.
                    cr = base.NewPortCfgCreator(idx);
                    break;
                default:
                    break;
            }
            return cr;
        }
    }
}
