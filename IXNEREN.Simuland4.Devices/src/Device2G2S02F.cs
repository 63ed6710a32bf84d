/*
 * Models a four-port device on Device2G2S03F with two PoE ports (P1, P2) and two SFP ports (G1,
 * G2). NewPortCfgCreator picks a creator for each index by firmware version, and later thresholds
 * take precedence. PortRemap places the ports on switch ports 1, 2, 4 and 5 unless UseUNI selects
 * the base's UNI map. OAM EFM is always off, and InitConfig adds nothing to the base step.
 */
using System;
using DeviceGenerator;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Device3Gamma 2G2S02F
    /// </summary>
    internal class Device2G2S02F : Device2G2S03F
    {
        #region Constructor

        public Device2G2S02F() : base() { }
        public Device2G2S02F(int v) : base(v) { }
        public Device2G2S02F(int v, string con) : base(v, con) { }
        public Device2G2S02F(int v, Connection con) : base(v, con) { }

        #endregion
        protected override void InitConfig()
        {
            base.InitConfig();
        }

        public override int TotalPorts{ get { return 4; } }

        public override int TotalPoEPorts { get { return 2; } }

        /// <summary>
        /// Always false, regardless of version.
        /// </summary>
        protected override bool EnabledOamEfm
        {
            get
            {
                int v = Version;
                return false;
            }
        }

        /// <summary>
        /// PoE ports move through v020, v050 (from 50), 6097v057 (from 57), 6165v064 (from 64) and
        /// the UNI variant (from 73). SFP ports use a 1000X creator below 50 and step up at 50, 55,
        /// 57, 64, 71 and 73. Version 60, for example, gives 6097v057 for P1 and SFP 6165v057 for
        /// G1. Indices 4 and up return null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort result = null;
            switch (idx)
            {
                case 0:  //PoE
                case 1:  //PoE
                    if (Version >= 73)
                        result = new CfgCreatorPort100TxPoe6165v064_UNI(idx, PortRemap, true);
                    else if (Version >= 64)
                        result = new CfgCreatorPort100TxPoe6165v064(idx, PortRemap, true);
                    else if (Version >= 57)
                        result = new CfgCreatorPort100TxPoe6097v057(idx, PortRemap, true);
                    else if (Version >= 50)
                        result = new CfgCreatorPort100TxPoe6097v050(idx, PortRemap);
                    else
                        result = new CfgCreatorPort100TxPoe6097v020(idx, PortRemap);
                    break;
                case 2:  //SFP
                case 3:  //SFP
                    if (Version >= 73)
                        result = new CfgCreatorPortSFP6165v071_UNI(idx, PortRemap);
                    else if (Version >= 71)
                        result = new CfgCreatorPortSFP6165v071(idx, PortRemap);
                    else if(Version >= 64)
                        result = new CfgCreatorPortSFP6165v064(idx, PortRemap);
                    else if( Version >= 57)
                        result = new CfgCreatorPortSFP6165v057(idx, PortRemap);
                    else if (Version >= 55)
                        result = new CfgCreatorPortSFP6165v055(idx, PortRemap);
                    else if (Version >= 50)
                        result = new CfgCreatorPortSFP6165v050(idx, PortRemap);
                    else
                        result = new CfgCreatorPort1000X6165(idx, PortRemap);
                    break;
                default:
                    break;
            }
            return result;
        }

        protected override string[] PortNames { get { return new string[] { "P1", "P2", "G1", "G2" }; } }

        /// <summary>
        /// Outside UNI mode, index 0 goes to switch port 1, index 1 to 2, and G1 and G2 to 4 and 5,
        /// so switch ports 0 and 3 carry no front port.
        /// </summary>
        protected override int[] PortRemap { get { if (UseUNI) return PortRemapUni; return new int[] { 1,2,4,5}; } }
    }
}
