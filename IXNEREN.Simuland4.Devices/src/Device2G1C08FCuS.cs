/*
 * Adds per-port PoE power limits and PoE chip temperature sensors to its parent device. Ports 0 to
 * 7 get versioned PoE creators of type HiPoE_PlusPlus. Each is handed this object through
 * PortPoePowerLimits, which exposes the per-port and per-chip limits below. Port 8 is left to the
 * parent.
 */
using IXNEREN.Share;
using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Converter GRS-E1017 8UTP-PoE +/- & SFP Ethernet Gigabit converter
    /// </summary>
    /// <remarks>
    /// GRS-E1017 8UTP-PoE +/- & SFP Ethernet Gigabit converter
    /// </remarks>
    public class Device2G1C08FCuS : Device2G1C08FCPlus, IPoePowerPerPortConfig
    {
        #region Construction
        public Device2G1C08FCuS() : base() { } //Call parent default constructor
        public Device2G1C08FCuS(int v) : base(v) { }
        public Device2G1C08FCuS(int v, string con) : base(v, con) { }
        public Device2G1C08FCuS(int v, Connection con) : base(v, con) { }
        #endregion

        #region Properties by Version Type
        #region POE Consumption
        public int MinPoePowerOnPort { get { return 0; } }
        /// <summary>
        /// Per-port PoE range of 0 to 95, with 170 available per chip.
        /// </summary>
        public int MaxPoePowerOnPort { get { return 95; } }

        public int TotalPoePowerOnChip { get { return 170; } }

        protected override int[] UsemiChipIndexPerPort
        {
            // Chip index for each PoE port: ports 0 to 3 (P1 to P4) are on chip 1, and ports 4 to
            // 7 (P5 to P8) are on chip 0.
            get { return new int[] { 1, 1, 1, 1, 0, 0, 0, 0 }; }
        }
        #endregion
        #endregion

        #region Add/Remove/CreateCfgObj and ActionConfig
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort ccreator = null;
            if ((idx >= 0) && (idx <= 7))
            {
                // Picks the V073 creator for 73 and up, V064 for 64 to 72, otherwise the plain
                // 6097 creator; all use HiPoE_PlusPlus.
                if (Version >= 73)
                {
                    ccreator = new CfgCreatorPort100TxPoeuS6097V073(idx, PortRemap, PortPoeMType.HiPoE_PlusPlus);
                }
                else if (Version >= 64)
                {
                    ccreator = new CfgCreatorPort100TxPoeuS6097V064(idx, PortRemap, PortPoeMType.HiPoE_PlusPlus);
                }
                else
                {
                    ccreator = new CfgCreatorPort100TxPoeuS6097(idx, PortRemap, PortPoeMType.HiPoE_PlusPlus);
                }                
                (ccreator as CfgCreatorPort100TxPoeuS6097).PortPoePowerLimits = this;
            }
            else if (idx == 8)
            {                
                ccreator = base.NewPortCfgCreator(idx);
            }
            return ccreator;
        }
        #endregion

        #region ActionBase
        protected override TemperatureSensors AvailableTemperatureSensors
        {
            get
            {
                // Flags combined with bitwise OR: the PCB sensor and both PoE chip sensors.
                return TemperatureSensors.PCB
                    | TemperatureSensors.PoE_Chip_1
                    | TemperatureSensors.PoE_Chip_2;
            }
        }
        #endregion
    }
}
