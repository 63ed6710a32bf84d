/*
 * Creates the status, control and rate configuration objects for a copper 100TX port. It binds the
 * status and control properties to PHY register accessors addressed through
 * GetPortOffset(PortIndex). The factory overrides decide which classes exist. SetConfigRW matches
 * each object by exact type and passes rate configs and every other type to CfgCreatorPort6097.
 */
using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    // HW_01137_02_V1_x_100EPP_7S10500
    // GPON port에 대응. VID 학습 기능 및 mirror 기능이 없음
    // MT E 모델버전 2~0

    public class CfgCreatorPort100Tx6097 : CfgCreatorPort6097
    {
        public CfgCreatorPort100Tx6097(int idx, int[] remap) : base(idx, remap)
        {
        }

        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus100Tx();
        }

        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl100TxConfig();
        }

        /// <summary>
        /// The rate-in and rate-out classes created here have no branch in this SetConfigRW, so
        /// their bindings come from base.SetConfigRW.
        /// </summary>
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
            {
                Type t = c.GetType();
                if (t.Equals(typeof(PortStatus100Tx)))
                {
                    PortStatus100Tx cc = (PortStatus100Tx)c;

                    // Only the status object gets SetReadCache(false). Speed uses a dedicated
                    // PgmRegPhyStatus100TxSpeed accessor, while Link, AnDone and Mdi use the
                    // general PgmRegPhy with explicit numbers.
                    cc.SetReadCache(false);
                    SetCfgRW(() => cc.Link, new PgmRegPhy(GetPortOffset(PortIndex), 1, 2));
                    SetCfgRW(() => cc.AnDone, new PgmRegPhy(GetPortOffset(PortIndex), 1, 5));
                    SetCfgRW(() => cc.Mdi, new PgmRegPhy(GetPortOffset(PortIndex), 17, 6));
                    SetCfgRW(() => cc.Speed, new PgmRegPhyStatus100TxSpeed(GetPortOffset(PortIndex)));
                }
                else if (t.Equals(typeof(PortControl100TxConfig)))
                {
                    PortControl100TxConfig cc = (PortControl100TxConfig)c;

                    SetCfgRW(() => cc.AutoMdi, new PgmRegPhy(GetPortOffset(PortIndex), 16, 5));
                    SetCfgRW(() => cc.ForcedMdi, new PgmRegPhy(GetPortOffset(PortIndex), 16, 4));

                    // Every control binding uses the same GetPortOffset(PortIndex) address. The
                    // four Advertise flags share second argument 4 and differ only in the last
                    // argument, which runs from 8 down to 5.
                    SetCfgRW(() => cc.PowerDown, new PgmRegPhy(GetPortOffset(PortIndex), 0, 11));
                    SetCfgRW(() => cc.AutoNeg, new PgmRegPhy(GetPortOffset(PortIndex), 0, 12));
                    SetCfgRW(() => cc.ForcedSpeed, new PgmRegPhyControl100TxSpeed(GetPortOffset(PortIndex)));
                    SetCfgRW(() => cc.Advertise100Fdx, new PgmRegPhy(GetPortOffset(PortIndex), 4, 8));
                    SetCfgRW(() => cc.Advertise100Hdx, new PgmRegPhy(GetPortOffset(PortIndex), 4, 7));
                    SetCfgRW(() => cc.Advertise10Fdx, new PgmRegPhy(GetPortOffset(PortIndex), 4, 6));
                    SetCfgRW(() => cc.Advertise10Hdx, new PgmRegPhy(GetPortOffset(PortIndex), 4, 5));
                }
                else
                {
                    base.SetConfigRW(c);
                }
            }
        }
    }
}
