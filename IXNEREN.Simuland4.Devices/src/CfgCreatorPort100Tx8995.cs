/*
 * 100Tx port on an 8995-family creator. Status and control configs are bound to PHY registers of
 * the port found through the remap offset. Each PgmRegPhy takes the offset, a register number and
 * a bit. Speed, and forced speed, use dedicated accessor types instead of a single bit. Any other
 * config type goes to the base.
 */
using System;
using IXNEREN.Share;
using Serilog;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort100Tx8995 : CfgCreatorPort8995
    {
        public CfgCreatorPort100Tx8995(int idx, int[] remap) : base(idx, remap) { }

        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus100Tx();
        }

        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl100TxConfig();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortStatus100Tx)))
            {
                PortStatus100Tx cc = ((PortStatus100Tx)c);
                // Applied with false before any status field is bound.
                cc.SetReadCache(false);
                // GetPortOffset is evaluated again for every field, so a PortIndex outside the
                // remap throws on the first binding.
                SetCfgRW(() => cc.Link, new PgmRegPhy(GetPortOffset(PortIndex), 1, 2));
                SetCfgRW(() => cc.AnDone, new PgmRegPhy(GetPortOffset(PortIndex), 1, 5));
                SetCfgRW(() => cc.Mdi, new PgmRegPhy(GetPortOffset(PortIndex), 17, 6));
                // Speed uses its own accessor class rather than a register/bit pair.
                SetCfgRW(() => cc.Speed, new PgmRegPhyStatus100TxSpeed(GetPortOffset(PortIndex)));
            }
            else if (c.GetType().Equals(typeof(PortControl100TxConfig)))
            {
                PortControl100TxConfig cc = ((PortControl100TxConfig)c);
                SetCfgRW(() => cc.AutoMdi, new PgmRegPhy(GetPortOffset(PortIndex), 16, 5));
                SetCfgRW(() => cc.ForcedMdi, new PgmRegPhy(GetPortOffset(PortIndex), 16, 4));
                SetCfgRW(() => cc.AutoNeg, new PgmRegPhy(GetPortOffset(PortIndex), 0, 12));
                // Forced speed also uses a dedicated accessor; the other control fields are single
                // bits in registers 16, 0 and 4.
                SetCfgRW(() => cc.ForcedSpeed, new PgmRegPhyControl100TxSpeed(GetPortOffset(PortIndex)));
                SetCfgRW(() => cc.Advertise100Fdx, new PgmRegPhy(GetPortOffset(PortIndex), 4, 8));
                SetCfgRW(() => cc.Advertise100Hdx, new PgmRegPhy(GetPortOffset(PortIndex), 4, 7));
                SetCfgRW(() => cc.Advertise10Fdx, new PgmRegPhy(GetPortOffset(PortIndex), 4, 6));
                SetCfgRW(() => cc.Advertise10Hdx, new PgmRegPhy(GetPortOffset(PortIndex), 4, 5));
            }
            else base.SetConfigRW(c);
        }
    }
}
