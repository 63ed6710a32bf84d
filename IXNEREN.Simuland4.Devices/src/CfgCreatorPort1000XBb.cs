/*
 * Variant of the 1000T Bb port whose status is PortStatus1000XBb, with only Link bound, at status
 * number 1. NewControl always returns null, whatever the version. ATU, VLAN and rate configs and
 * their bindings come from the parent.
 */
using System;
using IXNEREN.Share;
using Serilog;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort1000XBb : CfgCreatorPort1000TBb
    {
        public CfgCreatorPort1000XBb(int s, int idx) : base(s, idx) { }
        public CfgCreatorPort1000XBb(int s, int idx, string[] pnames, int[] spc, int version) : base(s, idx, pnames, spc, version) { }
        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus1000XBb();
        }

        /// <summary>
        /// Returns null even at Version 29 and above, so these ports never get the parent's control
        /// config.
        /// </summary>
        protected override PortControlBaseConfig NewControl()
        {
            return null;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortStatus1000XBb)))
            {
                PortStatus1000XBb cc = ((PortStatus1000XBb)c);
                SetCfgRW(() => cc.Link, new PgmPortStatusBb(Slot, Port, 1));
            }
            else base.SetConfigRW(c);
        }
    }
}
