/*
 * Variant of Device2G2C08FPlus that changes only port 0, giving it a high-power PoE-M creator from
 * firmware version 60. Every other port and every other setting comes from the base.
 */
using System;
using DeviceGenerator;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Device3Gamma 2G2C08F
    /// </summary>
    public class Device2G2C08FHP : Device2G2C08FPlus
    {
        #region Constructor

        public Device2G2C08FHP() : base() { }
        public Device2G2C08FHP(int v) : base(v) { }
        public Device2G2C08FHP(int v, string con) : base(v, con) { }
        public Device2G2C08FHP(int v, Connection con) : base(v, con) { }

        #endregion

        /// <summary>
        /// Port 0 uses the V057 creator at versions 60 to 63, V064 at 64 to 72 and V073 from 73.
        /// Below 60 it falls back to the base creator, as ports 1 to 9 always do, so only index 0
        /// ever differs. Indices outside 0 to 9 return null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort result = null;
            switch (idx)
            {
                case 0:  //PoE-M
                    if (Version >= 73)
                        result = new CfgCreatorPort100TxPoeM6097V073(idx, PortRemap, PortPoeMType.PoEM_High);
                    else if (Version >= 64)
                        result = new CfgCreatorPort100TxPoeM6097V064(idx, PortRemap, PortPoeMType.PoEM_High);
                    else if (Version >= 60)
                        result = new CfgCreatorPort100TxPoeM6097V057(idx, PortRemap, PortPoeMType.PoEM_High);
                    else
                        return base.NewPortCfgCreator(idx);
                    break;
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    return base.NewPortCfgCreator(idx);
                default:
                    break;
            }
            return result;
        }
    }
}
