/*
 * Rebinds the link-status fields of PortStatus100Tx to SNMP port-control programmers indexed by
 * port and a field number. Every other config type still goes through v024's register bindings or
 * further up the chain.
 */
using IXNEREN.Share;
using System;

namespace IXNEREN.Simuland4.Devices
{
    internal class CfgCreatorPort100TxPoePlus6097v050 : CfgCreatorPort100TxPoePlus6097v024
    {
        public CfgCreatorPort100TxPoePlus6097v050 (int idx, int[] remap) : base(idx, remap) { }

        protected override void SetConfigRW (BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortStatus100Tx)))
            {
                PortStatus100Tx cc = (PortStatus100Tx)c;
                cc.SetReadCache(false);

                SetCfgRW(() => cc.Link, new PgmPortControlSNMP(PortIndex, 12));
                SetCfgRW(() => cc.AnDone, new PgmPortControlSNMP(PortIndex, 14));
                SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(PortIndex, 13));
                // Speed is the only field here that also passes a value type, PortSpeed100Tx, to
                // its programmer.
                SetCfgRW(() => cc.Speed, new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed100Tx)));
                return;
            }
            base.SetConfigRW(c);
        }
    }
}
