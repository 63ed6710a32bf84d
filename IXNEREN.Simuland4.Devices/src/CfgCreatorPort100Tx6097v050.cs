namespace IXNEREN.Simuland4.Devices
{
    // HW_01137_02_V1_x_100EPP_7S10500
    // 100TX Fiber 모델 겸용 (EPU Mode). MT F require 모델버전 2~0

    public class CfgCreatorPort100Tx6097v050 : CfgCreatorPort100Tx6097
    {
        public CfgCreatorPort100Tx6097v050(int idx, int[] remap) : base(idx, remap)
        {
        }

        /// <summary>
        /// This override adds nothing; it exists only so the v050 type can be chosen separately
        /// while keeping the parent mapping.
        /// </summary>
        protected override void SetConfigRW(BaseConfig c)
        {
            base.SetConfigRW(c);
        }
    }
}
