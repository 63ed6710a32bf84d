/*
 * Swaps the control object for PortControl1000TConfigV2 and binds it entirely through
 * PgmPortControlSNMP sources keyed by the port index. These replace the PHY-register control
 * bindings of CfgCreatorPort1000T6097. Status and statistics bindings still come from v054.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort1000T6097v055 : CfgCreatorPort1000T6097v054
    {
        public CfgCreatorPort1000T6097v055(int idx, int[] remap)
            : base(idx, remap)
        { }

        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl1000TConfigV2();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // The type match is exact, so the parent's PortControl1000TConfig branch never sees
            // the V2 object, even if V2 derives from it.
            if (c.GetType().Equals(typeof(PortControl1000TConfigV2)))
            {
                var cc = (PortControl1000TConfigV2)c;
                SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(PortIndex, 11));
                SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(PortIndex, 2));
                SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(PortIndex, 9));
                // ForcedSpeed uses index 10 with PortSpeed1000T, the same index and type that v050
                // binds to the status Speed.
                SetCfgRW(() => cc.ForcedSpeed, new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed1000T)));
                SetCfgRW(() => cc.Advertise1000Fdx, new PgmPortControlSNMP(PortIndex, 3));
                SetCfgRW(() => cc.Advertise1000Hdx, new PgmPortControlSNMP(PortIndex, 4));
                SetCfgRW(() => cc.Advertise100Fdx, new PgmPortControlSNMP(PortIndex, 5));
                SetCfgRW(() => cc.Advertise100Hdx, new PgmPortControlSNMP(PortIndex, 6));
                SetCfgRW(() => cc.Advertise10Fdx, new PgmPortControlSNMP(PortIndex, 7));
                SetCfgRW(() => cc.Advertise10Hdx, new PgmPortControlSNMP(PortIndex, 8));
            }
            else
                base.SetConfigRW(c);
        }
    }
}
