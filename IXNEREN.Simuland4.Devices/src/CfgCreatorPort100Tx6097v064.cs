/*
 * Extends the SNMP-based 100TX creator by replacing the port status with PortStatus100TxV064 and
 * binding that status here. Every other object type goes to the v057 parent's SetConfigRW.
 */
using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort100Tx6097v064 : CfgCreatorPort100Tx6097v057
    {
        public CfgCreatorPort100Tx6097v064(int idx, int[] remap) : base(idx, remap)
        {
        }

        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus100TxV064();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            {
                Type t = c.GetType();
                // Without this branch, the object would reach the v057 parent, whose exact-type
                // checks do not include PortStatus100TxV064. MdiMdiX and Speed carry result types,
                // and Speed uses index 15 instead of the parent's 10.
                if (t.Equals(typeof(PortStatus100TxV064)))
                {
                    PortStatus100TxV064 cc = (PortStatus100TxV064)c;

                    cc.SetReadCache(false);
                    SetCfgRW(() => cc.Link, new PgmPortControlSNMP(PortIndex, 12));
                    SetCfgRW(() => cc.AnDone, new PgmPortControlSNMP(PortIndex, 14));
                    SetCfgRW(() => cc.MdiMdiX, new PgmPortControlSNMP(PortIndex, 13, typeof(PortMDIStatus)));
                    SetCfgRW(() => cc.Speed, new PgmPortControlSNMP(PortIndex, 15, typeof(PortSpeedStatus)));
                }
                else
                {
                    base.SetConfigRW(c);
                }
            }
        }
    }
}
