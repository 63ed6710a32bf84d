/*
 * Adds an SFP control config, PortControlSfpConfigV2, on top of the V045 port. SfpCompatibility is
 * bound through a PgmPort6S slot/port accessor, and SfpModuleTXEnable through an SNMP SFP config
 * entry. Stats and all other types come from the parents.
 */
using System;
using IXNEREN.Share;
using Serilog;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort6SSfpV050 : CfgCreatorPort6SSfpV045
    {
        public CfgCreatorPort6SSfpV050(int s, int idx) : base(s, idx) { }

        public CfgCreatorPort6SSfpV050(int s, int idx, string[] pnames, int[] spc, int version) : base(s, idx, pnames, spc, version) { }

        protected override PortControlBaseConfig NewControl()
        {
            return new PortControlSfpConfigV2();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortControlSfpConfigV2)))
            {
                PortControlSfpConfigV2 cc = ((PortControlSfpConfigV2)c);
                SetCfgRW(() => cc.SfpCompatibility, new PgmPort6S(Slot, Port, 12));
                // The SNMP index is 20 plus the port number, for example Port 1 gives 21, and the
                // second argument is 200. Slot does not take part in this index.
                SetCfgRW(() => cc.SfpModuleTXEnable, new PgmPortSfpConfigSNMP(20 + Port, 200));
            }
            else base.SetConfigRW(c);
        }
    }
}
