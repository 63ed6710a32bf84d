/*
 * Variant of Device2G2S02F1uS with two PoE-uS ports and two SFP ports that always runs in UNI mode
 * and uses 6393 creators for every port. It sets its own PoE power limits of 95 per port and 150
 * for the chip.
 */
using System;
using DeviceGenerator;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Device3Gamma 2G2S02F
    /// </summary>
    internal class Device2G2S02F2uS : Device2G2S02F1uS
    {
        #region Constructor

        public Device2G2S02F2uS() : base() { }
        public Device2G2S02F2uS(int v) : base(v) { }
        public Device2G2S02F2uS(int v, string con) : base(v, con) { }
        public Device2G2S02F2uS(int v, Connection con) : base(v, con) { }
        #endregion
        /// <summary>
        /// PoE ports 0 and 1 get the same creator at every version, and each is given this device
        /// as its power limit source. SFP ports use v068 below 71 and v071 from 71. Other indices
        /// return null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort result = null;
            switch (idx)
            {
                case 0:  //PoE-uS
                case 1:  //PoE-uS
                    result = new CfgCreatorPort100TxPoeuS6393(idx, PortRemap, PortPoeMType.HiPoE_PlusPlus);
                    ((CfgCreatorPort100TxPoeuS6393)result).PortPoePowerLimits = this;
                    break;
                case 2:  //SFP
                case 3:  //SFP
                    if (Version >= 71)
                        result = new CfgCreatorPortSFP1G6393v071(idx, PortRemap);
                    else
                        result = new CfgCreatorPortSFP1G6393v068(idx, PortRemap);
                    break;
                default:
                    break;
            }
            return result;
        }

        protected override int[] PortRemap { get { return PortRemapUni; } }
        protected override bool UseUNI { get { return true; } }
        public override int MaxPoePowerOnPort => 95;
        public override int TotalPoePowerOnChip => 150;
        /// <summary>
        /// A two-element array of zeros, so both PoE ports map to chip 0.
        /// </summary>
        protected override int[] UsemiChipIndexPerPort => new int[2];
        protected override TemperatureSensors AvailableTemperatureSensors
        {
            get
            {
                // From version 73 the chip and PoE chip sensors are reported alongside the PCB
                // sensor.
                if (Version >= 73)
                    return TemperatureSensors.PCB | TemperatureSensors.Chip | TemperatureSensors.PoE_Chip_1;
                return TemperatureSensors.PCB;
            }
        }
    }
}
