/*
 * Keeps the parent's control bindings but rebinds the four PortStatus1000T properties to
 * PgmPortControlSNMP sources keyed by the port index instead of PHY register sources. This branch
 * runs first, so the parent's status branch is never reached for that type.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort1000T6097v050 : CfgCreatorPort1000T6097
    {
        public CfgCreatorPort1000T6097v050(int idx, int[] remap)
            : base(idx, remap)
        { }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortStatus1000T)))
            {
                var cc = (PortStatus1000T)c;
                cc.SetReadCache(false);
                SetCfgRW(() => cc.Link, new PgmPortControlSNMP(PortIndex, 12));
                SetCfgRW(() => cc.AnDone, new PgmPortControlSNMP(PortIndex, 14));
                SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(PortIndex, 13));
                SetCfgRW(() => cc.Speed, new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed1000T)));
            }
            else
                base.SetConfigRW(c);
        }
    }
}
