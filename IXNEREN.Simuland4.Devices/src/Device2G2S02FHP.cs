/*
 * Variant of Device2G2S02FPlus that changes only port 0, giving it a high-power PoE-M creator from
 * firmware version 60. Ports 1 to 3 and all other settings come from the base.
 */
using System;
using DeviceGenerator;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Device3Gamma 2G2S02F
    /// </summary>
    internal class Device2G2S02FHP : Device2G2S02FPlus
    {
        #region Constructor

        public Device2G2S02FHP() : base() { }
        public Device2G2S02FHP(int v) : base(v) { }
        public Device2G2S02FHP(int v, string con) : base(v, con) { }
        public Device2G2S02FHP(int v, Connection con) : base(v, con) { }

        #endregion
        /// <summary>
        /// For port 0, versions 60 to 63 use the 6097 V057 creator, 64 to 72 the 6165 V064 creator
        /// and 73 up its UNI variant. Below 60 the base creator is returned. Indices 4 and up
        /// return null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort result = null;
            switch (idx)
            {
                case 0:  //PoE-M
                    if (Version >= 73)
                        result = new CfgCreatorPort100TxPoeM6165V064_UNI(idx, PortRemap, PortPoeMType.PoEM_High);
                    else if (Version >= 64)
                        result = new CfgCreatorPort100TxPoeM6165V064(idx, PortRemap, PortPoeMType.PoEM_High);
                    else if (Version >= 60)
                        result = new CfgCreatorPort100TxPoeM6097V057(idx, PortRemap, PortPoeMType.PoEM_High);
                    else
                        return base.NewPortCfgCreator(idx);
                    break;
                case 1:  //PoE-M
                case 2:  //SFP
                case 3:  //SFP
                    return base.NewPortCfgCreator(idx);
                default:
                    break;
            }
            return result;
        }
    }
}
