/*
 * Variant of Device2G2C08FPlus whose eight PoE ports use PoE-uS creators of class HiPoE_PlusPlus.
 * It implements IPoePowerPerPortConfig itself: each port may draw 0 to 95, the chip total is 170,
 * and the ports are split over two PoE chips. Each PoE port creator gets this device as its power
 * limit source, while the combo ports come from the base.
 */
using System;
using DeviceGenerator;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Device3Gamma 2G2C08F
    /// </summary>
    public class Device2G2C08FuS : Device2G2C08FPlus, IPoePowerPerPortConfig
    {
        #region Constructor

        public Device2G2C08FuS() : base() { }
        public Device2G2C08FuS(int v) : base(v) { }
        public Device2G2C08FuS(int v, string con) : base(v, con) { }
        public Device2G2C08FuS(int v, Connection con) : base(v, con) { }

        #endregion
        public int MinPoePowerOnPort => 0;
        public int MaxPoePowerOnPort => 95;
        public int TotalPoePowerOnChip => 170;
        /// <summary>
        /// Ports 0 to 3 belong to chip 1 and ports 4 to 7 to chip 0.
        /// </summary>
        protected override int[] UsemiChipIndexPerPort => new int[] { 1, 1, 1, 1, 0, 0, 0, 0 };

        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort result = null;
            switch (idx)
            {
                case 0:  //PoE-M
                case 1:  //PoE-M
                case 2:  //PoE-M
                case 3:  //PoE-M
                case 4:  //PoE-M
                case 5:  //PoE-M
                case 6:  //PoE-M
                case 7:  //PoE-M
                    // The cast after this branch requires the V073 and V064 creators to be
                    // CfgCreatorPort100TxPoeuS6097 types too, otherwise it throws
                    // InvalidCastException. It gives every PoE port this device as its power
                    // limits.
                    if (Version >= 73)
                        result = new CfgCreatorPort100TxPoeuS6097V073(idx, PortRemap, PortPoeMType.HiPoE_PlusPlus);
                    else if (Version >= 64)
                        result = new CfgCreatorPort100TxPoeuS6097V064(idx, PortRemap, PortPoeMType.HiPoE_PlusPlus);
                    else
                        result = new CfgCreatorPort100TxPoeuS6097(idx, PortRemap, PortPoeMType.HiPoE_PlusPlus);
                    ((CfgCreatorPort100TxPoeuS6097)result).PortPoePowerLimits = this;
                    break;
                case 8:  //Combo
                case 9:  //Combo
                    return base.NewPortCfgCreator(idx);  
                default:
                    break;
            }
            return result;
        }

        protected override TemperatureSensors AvailableTemperatureSensors
        {
            get
            {
                // Reports the PCB sensor and one sensor per PoE chip.
                return TemperatureSensors.PCB | TemperatureSensors.PoE_Chip_1 | TemperatureSensors.PoE_Chip_2;
            }
        }
    }
}
