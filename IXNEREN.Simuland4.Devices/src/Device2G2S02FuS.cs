/*
 * Extends the PlusPlus variant with per-port PoE power limits and acts as the
 * IPoePowerPerPortConfig for its copper port creators. Those creators are replaced with
 * HiPoE_PlusPlus uS creators, while the SFP ports keep the parent's selection. From Version 73 it
 * also reports a PoE chip temperature sensor.
 */
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    internal class Device2G2S02FuS : Device2G2S02FPlus, IPoePowerPerPortConfig
    {
        public Device2G2S02FuS() {}


        public Device2G2S02FuS(int v)
            : base(v) {}


        public Device2G2S02FuS(int v, string con)
            : base(v, con) {}


        public Device2G2S02FuS(int v, Connection con)
            : base(v, con) {}



        /// <summary>
        /// Declared virtual, not override, so subclasses can change the limits. The values 0, 95
        /// and 120 reach each copper port creator because the device assigns itself to
        /// PortPoePowerLimits.
        /// </summary>
        public virtual int MinPoePowerOnPort
        {
            get { return 0; }
        }
        public virtual int MaxPoePowerOnPort
        {
            get { return 95; }
        }

        public virtual int TotalPoePowerOnChip
        {
            get { return 120; }
        }

        protected override int[] UsemiChipIndexPerPort
        {
            // A fresh two-element array of zeros, one entry per copper port, so both ports map to
            // index 0.
            get { return new int[2]; }
        }



        protected override CfgCreatorPort NewPortCfgCreator( int idx )
        {
            CfgCreatorPort cfg = null;

            switch ( idx ) {
            case 0 :
            case 1 :
                if ( Version >= 73 ) {
                    cfg = new CfgCreatorPort100TxPoeuS6165V073( idx, PortRemap, PortPoeMType.HiPoE_PlusPlus );
                }
                else {
                    cfg = new CfgCreatorPort100TxPoeuS6165V064( idx, PortRemap, PortPoeMType.HiPoE_PlusPlus );
                }
                ( (CfgCreatorPort100TxPoeuS6165V064) cfg ).PortPoePowerLimits = this;
                break;

            case 2 :
            case 3 :
                cfg = base.NewPortCfgCreator( idx );
                break;
            }

            return cfg;
        }

        protected override TemperatureSensors AvailableTemperatureSensors
        {
            get {
                return Version >= 73
                    ? TemperatureSensors.PCB | TemperatureSensors.PoE_Chip_1
                    : TemperatureSensors.PCB;
            }
        }
    }
}
