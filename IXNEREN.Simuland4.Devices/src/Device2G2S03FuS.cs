/*
 * Adds per-port PoE limits to the three-copper-port PlusPlus variant. The device is handed to each
 * copper port creator as its IPoePowerPerPortConfig, with HiPoE_PlusPlus creators replacing the
 * PoEM ones, while the SFP ports go through the parent chain.
 */
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    internal class Device2G2S03FuS : Device2G2S03FPlus, IPoePowerPerPortConfig
    {
        public Device2G2S03FuS() {}


        public Device2G2S03FuS( int v )
            : base( v ) {}


        public Device2G2S03FuS( int v, string con )
            : base( v, con ) {}


        public Device2G2S03FuS( int v, Connection con )
            : base( v, con ) {}



        public virtual int MinPoePowerOnPort
        {
            get { return 0; }
        }
        /// <summary>
        /// Limits are 0 and 30 per port and 90 per chip. They are virtual so the 2uS subclass can
        /// raise them.
        /// </summary>
        public virtual int MaxPoePowerOnPort
        {
            get { return 30; }
        }

        public virtual int TotalPoePowerOnChip
        {
            get { return 90; }
        }

        protected override int[] UsemiChipIndexPerPort
        {
            // A new three-zero array, one entry per copper port.
            get { return new int[3]; }
        }



        protected override CfgCreatorPort NewPortCfgCreator( int idx )
        {
            CfgCreatorPort cfg = null;

            switch ( idx ) {
            case 0 :
            case 1 :
            case 2 :
                if ( Version >= 73 ) {
                    cfg = new CfgCreatorPort100TxPoeuS6165V073( idx, PortRemap, PortPoeMType.HiPoE_PlusPlus );
                }
                else {
                    cfg = new CfgCreatorPort100TxPoeuS6165V064( idx, PortRemap, PortPoeMType.HiPoE_PlusPlus );
                }
                ( (CfgCreatorPort100TxPoeuS6165V064) cfg ).PortPoePowerLimits = this;
                break;

            case 3 :
            case 4 :
                cfg = base.NewPortCfgCreator( idx );
                break;
            }

            return cfg;
        }

        protected override TemperatureSensors AvailableTemperatureSensors
        {
            // Unlike the two-copper-port variant, this sensor set does not depend on Version.
            get { return TemperatureSensors.PCB | TemperatureSensors.PoE_Chip_1; }
        }
    }
}
