/*
 * Variant of Device2G2C08FPlus with no PoE: ports 0 to 7 are SFP ports, and ports 8 and 9 keep the
 * base's combo creators. After the base InitConfig it swaps the single ring config and status for
 * five ring entries. The ring list for IRingList is built from Configs on first access.
 */
using System;
using System.Linq;
using DeviceGenerator;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Device3Gamma 2G2C08F
    /// </summary>
    public class Device2G2C8S00F : Device2G2C08FPlus, IRingList
    {
        #region Constructor

        public Device2G2C8S00F() : base() { }
        public Device2G2C8S00F(int v) : base(v) { }
        public Device2G2C8S00F(int v, string con) : base(v, con) { }
        public Device2G2C8S00F(int v, Connection con) : base(v, con) { }

        #endregion
        public override int TotalPorts { get { return 10; } }

        public override int TotalPoEPorts { get { return 0; } }

        public override int TotalBuses { get { return 2; } }

        protected override int TotalTampers{get{return 0;}}

        /// <summary>
        /// The SFP creator steps up at versions 64, 71 and 73, the last being the UNI variant, and
        /// below 64 the plain SFP v057 creator is used. Indices beyond 9 return null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort result = null;
            switch (idx)
            {
                case 0:  //SFP
                case 1:  //SFP
                case 2:  //SFP
                case 3:  //SFP
                case 4:  //SFP
                case 5:  //SFP
                case 6:  //SFP
                case 7:  //SFP
                    if (Version >= 73)
                        result = new CfgCreatorPortSFP100Fx6097v071_UNI(idx, PortRemap);
                    else if( Version >= 71)
                        result = new CfgCreatorPortSFP100Fx6097v071(idx, PortRemap);
                    else if( Version >= 64)
                        result = new CfgCreatorPortSFP100Fx6097v064(idx, PortRemap);
                    else
                        result = new CfgCreatorPortSFP6097v057(idx, PortRemap);
                    break;
                case 8:  //Combo
                case 9:  //Combo
                    return base.NewPortCfgCreator(idx);
                default:
                    break;
            }
            return result;
        }

        protected override string[] PortNames { get { return new string[] { "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "G1", "G2" }; } }

        /// <summary>
        /// Same layout as the base: outside UNI mode, G1 and G2 swap onto switch ports 9 and 8.
        /// </summary>
        protected override int[] PortRemap { get { if (UseUNI) return PortRemapUni; return new int[] { 0,1,2,3,4,5,6,7,9,8}; } }

        protected override int CpuPortIdx { get { return 10; } }


        protected override void InitConfig()
        {
            // Single throws unless the base left exactly one ring config and one ring status. Both
            // are replaced by five ring entries with status, for every firmware version.
            base.InitConfig();
            Configs.Remove(Configs.Single(c => c is RingBaseConfig));
            Configs.Remove(Configs.Single(c => c is RingBaseStatus));

            for (int i = 0; i < 5; i++)
            {
                CfgCreatorRing10V54 cfg = new CfgCreatorRing10V54(i, withStatus: true);
                AddFromCreator(cfg);
            }
        }

        #region IRingList
        RingList _rings = null;
        /// <summary>
        /// Created from Configs on the first read, and the same instance is returned on every later
        /// read.
        /// </summary>
        RingList IRingList.Rings
        {
            get
            {
                if(_rings == null)
                    _rings = new RingList(Configs);
                return _rings; 
            }
        }
        #endregion
    }
}
