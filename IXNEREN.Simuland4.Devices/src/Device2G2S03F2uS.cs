/*
 * Narrows its parent to a newer hardware generation in which every port uses 6393 creators and UNI
 * port remapping is always on regardless of Version. PoE limits rise to 95 per port and 150 per
 * chip, and a chip temperature sensor is added. The minimum limit of 0 is inherited.
 */
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    internal class Device2G2S03F2uS : Device2G2S03F1uS
    {
        public Device2G2S03F2uS() {}


        public Device2G2S03F2uS( int v )
            : base( v ) {}


        public Device2G2S03F2uS( int v, string con )
            : base( v, con ) {}


        public Device2G2S03F2uS( int v, Connection con )
            : base( v, con ) {}



        /// <summary>
        /// Never calls the parent, so the parent's version bands do not apply. The copper ports get
        /// one creator for every Version and share this device's limits through PortPoePowerLimits.
        /// Indexes beyond 4 return null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator( int idx )
        {
            CfgCreatorPort cfg = null;

            switch ( idx ) {
            case 0 :
            case 1 :
            case 2 :
                cfg = new CfgCreatorPort100TxPoeuS6393( idx, PortRemap, PortPoeMType.HiPoE_PlusPlus );
                ( (CfgCreatorPort100TxPoeuS6393) cfg ).PortPoePowerLimits = this;
                break;

            case 3 :
            case 4 :
                if ( Version >= 71 ) {
                    cfg = new CfgCreatorPortSFP1G6393v071( idx, PortRemap );
                }
                else {
                    cfg = new CfgCreatorPortSFP1G6393v068( idx, PortRemap );
                }
                break;
            }

            return cfg;
        }



        protected override int[] PortRemap
        {
            get { return PortRemapUni; }
        }

        protected override bool UseUNI
        {
            get { return true; }
        }
        public override int MaxPoePowerOnPort
        {
            get { return 95; }
        }

        public override  int TotalPoePowerOnChip
        {
            get { return 150; }
        }

        protected override int[] UsemiChipIndexPerPort
        {
            // Three zeros, one per copper port.
            get { return new int[3]; }
        }

        protected override TemperatureSensors AvailableTemperatureSensors
        {
            get { return TemperatureSensors.PCB | TemperatureSensors.Chip | TemperatureSensors.PoE_Chip_1; }
        }
    }
}
