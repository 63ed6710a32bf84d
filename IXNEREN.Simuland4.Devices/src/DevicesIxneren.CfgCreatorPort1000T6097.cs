/*
 * Picks the config and status objects a port gets and binds each of their properties to a value
 * source. The New* factories choose the types. SetConfigRW then dispatches on the exact runtime
 * type of each object it is handed: the status and control objects made here are bound to sources
 * built from GetPortOffset(PortIndex) plus two numbers, and any other object goes to
 * CfgCreatorPort6097. No branch here matches the rate objects from NewRateIn and NewRateOut, so
 * the base binds them.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort1000T6097 : CfgCreatorPort6097
    {
        public CfgCreatorPort1000T6097(int idx, int[] remap)
            : base(idx, remap)
        { }

        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus1000T();
        }
        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl1000TConfig();
        }
        protected override PortRateInBaseConfig NewRateIn()
        {
            return new PortRateIn6097Config();
        }
        protected override PortRateOutBaseConfig NewRateOut()
        {
            return new PortRateOut6097Config();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            // This is exact type equality, not an "is" test, so an object whose class derives from
            // PortStatus1000T fails here and falls to the base call.
            if (c.GetType().Equals(typeof(PortStatus1000T)))
            {
                var cc = (PortStatus1000T)c;
                // SetReadCache(false) is called only for the status object; the control branch
                // below makes no such call.
                cc.SetReadCache(false);
                SetCfgRW(() => cc.Link, new PgmRegPhy(GetPortOffset(PortIndex), 1, 2));
                SetCfgRW(() => cc.AnDone, new PgmRegPhy(GetPortOffset(PortIndex), 1, 5));
                SetCfgRW(() => cc.Mdi, new PgmRegPhy(GetPortOffset(PortIndex), 17, 6));
                SetCfgRW(() => cc.Speed, new PgmRegPhyStatus1000TSpeed(GetPortOffset(PortIndex))); 
            } else if (c.GetType().Equals(typeof(PortControl1000TConfig)))
            {
                var cc = (PortControl1000TConfig)c;
                SetCfgRW(() => cc.AutoMdi, new PgmRegPhy(GetPortOffset(PortIndex), 16, 6));
                SetCfgRW(() => cc.ForcedMdi, new PgmRegPhy(GetPortOffset(PortIndex), 16, 5));
                SetCfgRW(() => cc.AutoNeg, new PgmRegPhy(GetPortOffset(PortIndex), 0, 12));
                SetCfgRW(() => cc.PowerDown, new PgmRegPhy(GetPortOffset(PortIndex), 0, 11));
                SetCfgRW(() => cc.ForcedSpeed, new PgmRegPhyControl1000TSpeed(GetPortOffset(PortIndex)));
                SetCfgRW(() => cc.Advertise1000Fdx, new PgmRegPhy(GetPortOffset(PortIndex), 9, 9));
                SetCfgRW(() => cc.Advertise1000Hdx, new PgmRegPhy(GetPortOffset(PortIndex), 9, 8));
                SetCfgRW(() => cc.Advertise100Fdx, new PgmRegPhy(GetPortOffset(PortIndex), 4, 8));
                SetCfgRW(() => cc.Advertise100Hdx, new PgmRegPhy(GetPortOffset(PortIndex), 4, 7));
                SetCfgRW(() => cc.Advertise10Fdx, new PgmRegPhy(GetPortOffset(PortIndex), 4, 6));
                SetCfgRW(() => cc.Advertise10Hdx, new PgmRegPhy(GetPortOffset(PortIndex), 4, 5));
            } else
                base.SetConfigRW(c);
        }
    }
}
