
/*
 * Builds and binds the same config types as CfgCreatorPort1000T6393, because its SetConfigRW
 * override only forwards to the base.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort1000T6393v063 : CfgCreatorPort1000T6393
    {
        public CfgCreatorPort1000T6393v063(int idx, int[] remap):
            base(idx, remap)
        {
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            base.SetConfigRW(c);
        }
    }
}
