using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Cfg creator for device port 100Tx Gaius v065
    /// </summary>
    public class CfgCreatorPort100Tx2X124v065 : CfgCreatorPort100Tx2X124
    {
        /// <summary>
        /// Adds nothing; it is the base that v067 derives from.
        /// </summary>
        public CfgCreatorPort100Tx2X124v065(int idx, int[] remap, bool hasPoE) : base(idx, remap, hasPoE)
        {

        }
    }
}
