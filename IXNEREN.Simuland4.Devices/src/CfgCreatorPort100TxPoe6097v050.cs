/*
 * Adds bindings for a PoE-capable 100TX port on top of CfgCreatorPort100TxPoe6097v020. Port status
 * is read through SNMP port-control indexes keyed by PortIndex. The PortPoe2384V20Config
 * properties are bound to SNMP PoE accessors for the same port. Every other type goes to the
 * parent's SetConfigRW.
 */
using IXNEREN.Devices.Devices;
using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    // HW_01457_01_FS105PS30W // MT E model revision 2~0
    // 100TX Fiber
    // - MT E model revision 2~0와 마찬가지로 IEEE PHY의 100BT 레지스터를 사용하지 않음
    // - PoE 기능 추가됨
    class CfgCreatorPort100TxPoe6097v050 : CfgCreatorPort100TxPoe6097v020
    {
        public CfgCreatorPort100TxPoe6097v050(int idx, int[] remap) : base(idx, remap)
        {
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            {
                Type t = c.GetType();
                if (t.Equals(typeof(PortStatus100Tx)))
                {
                    PortStatus100Tx cc = (PortStatus100Tx)c;

                    cc.SetReadCache(false);
                    SetCfgRW(() => cc.Link, new PgmPortControlSNMP(PortIndex, 12));
                    SetCfgRW(() => cc.AnDone, new PgmPortControlSNMP(PortIndex, 14));
                    SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(PortIndex, 13));
                    SetCfgRW(() => cc.Speed, new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed100Tx)));
                }
                else if (t.Equals(typeof(PortPoe2384V20Config)))
                {
                    PortPoe2384V20Config cc = (PortPoe2384V20Config)c;

                    // This PoE config also gets SetReadCache(false) before binding. DoRestart has
                    // its own PgmPortPoeMRestart accessor that takes only the port index, while
                    // IgnoreDiscovery and Enabled use indexes 3 and 2 of PgmPortPoeSNMP.
                    cc.SetReadCache(false);
                    SetCfgRW(() => cc.IgnoreDiscovery, new PgmPortPoeSNMP(PortIndex, 3));
                    SetCfgRW(() => cc.Enabled, new PgmPortPoeSNMP(PortIndex, 2));
                    SetCfgRW(() => cc.DoRestart, new PgmPortPoeMRestart(PortIndex));
                }
                else
                {
                    base.SetConfigRW(c);
                }
            }
        }
    }
}
