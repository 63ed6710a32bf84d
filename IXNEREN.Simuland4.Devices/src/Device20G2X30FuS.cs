/*
 * Models a five-port device: three copper PoE ports (G1–G3) followed by two 10G SFP ports (X1,
 * X2). PoE ports take their limits from this device: at most 95 per port, 150 in total, all on
 * chip 0. Only the SFP creator depends on Version.
 */
using IXNEREN.Share;
using System.Diagnostics.CodeAnalysis;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// v070 / v071
    /// 3x  poe 95W
    /// 2x  10GSfP
    /// TOTAL <= 150W
    /// </summary>
    class Device20G2X30FuS : Device20G2X03FuS
    {
        public Device20G2X30FuS() : base() { }
        public Device20G2X30FuS(int v) : base(v) { }
        public Device20G2X30FuS(int v, string con) : base(v, con) { }
        public Device20G2X30FuS(int v, Connection con) : base(v, con) { }

        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort cr = null;
            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                    cr = new CfgCreatorPort1000TPoeuS6393V070(idx, PortRemap, true, true, PortPoeMType.HiPoE_PlusPlus);
                    (cr as CfgCreatorPort1000TPoeuS6393V070).PortPoePowerLimits = this;
                    break;
                case 3:
                case 4:
                    // Version 71 and above use the v071 SFP creator; earlier versions use v068.
                    if (Version >= 71)
                        cr = new CfgCreatorPortSFP10G6393v071(idx, PortRemap);
                    else
                        cr = new CfgCreatorPortSFP10G6393v068(idx, PortRemap);
                    break;

            }

            return cr;
        }

        protected override string[] PortNames => new string[] { "G1", "G2", "G3", "X1", "X2" };
        /// <summary>
        /// The total is lower than the per-port sum. Three ports at 95 would draw 285, above the
        /// 150 total.
        /// </summary>
        public override int MaxPoePowerOnPort => 95;
        public override int TotalPoePowerOnChip => 150;
        /// <summary>
        /// All zeros, so G1–G3 share chip 0.
        /// </summary>
        protected override int[] UsemiChipIndexPerPort => new int[3];
    }
}
