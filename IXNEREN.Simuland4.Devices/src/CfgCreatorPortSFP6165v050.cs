/*
 * Adds nothing to CfgCreatorPort1000X6165v050; the constructor passes idx and remap straight
 * through to it.
 */
namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// CfgCreatorPortSFP6165v050
    /// </summary>
    ///
    /// <remarks>2023/07/14 </remarks>
    public class CfgCreatorPortSFP6165v050 : CfgCreatorPort1000X6165v050
    {
        public CfgCreatorPortSFP6165v050(int idx, int[] remap) : base(idx, remap) { }
    }
}
