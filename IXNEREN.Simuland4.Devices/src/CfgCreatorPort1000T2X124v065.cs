using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Cfg creator for device port 1000Tx Gaius v065
    /// </summary>
    public class CfgCreatorPort1000T2X124v065 : CfgCreatorPort1000T2X124
    {

        /// <summary>
        /// Adds nothing; it exists so v067 can derive from a distinct v065 type.
        /// </summary>
        public CfgCreatorPort1000T2X124v065(int idx, int[] remap) : base(idx, remap)
        {

        }
    }
}
