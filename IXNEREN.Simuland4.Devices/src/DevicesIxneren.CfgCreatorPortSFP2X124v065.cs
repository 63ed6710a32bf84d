/*
 * A concrete creator over the abstract CfgCreatorPortSFP2X124 that adds nothing and passes idx and
 * remap straight on.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPortSFP2X124v065 : CfgCreatorPortSFP2X124
    {
        public CfgCreatorPortSFP2X124v065(int idx, int[] remap) : base(idx, remap) { }
    }
}
