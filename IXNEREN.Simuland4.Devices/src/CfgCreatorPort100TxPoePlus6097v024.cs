/*
 * Gives one port of a device variant a PoE-plus control and a different PoE status type, and binds
 * each control field to a PgmRegSwitch on register 31. The second argument is the port index plus
 * a fixed offset per field. Port 2, for example, gets 2 for DoRestart, 18 for Enabled, 34 for
 * IgnoreDiscovery and 50 for EnabledPoePlus.
 */
using IXNEREN.Share;
using System;

namespace IXNEREN.Simuland4.Devices
{
    internal class CfgCreatorPort100TxPoePlus6097v024 : CfgCreatorPort100TxPoe6097
    {
        public CfgCreatorPort100TxPoePlus6097v024 (int idx, int[] remap) : base (idx, remap) { }

        protected override PortPoeBaseStatus NewPoeStatus () { return new PortPoe2384Status(); }
        protected override PortPoeBaseConfig NewPoeControl () { return new PortPoePlus2384V24Config(); }

        protected override void SetConfigRW (BaseConfig c)
        {
            // The match is on the exact runtime type, so a subclass of PortPoePlus2384V24Config
            // skips this branch and goes to the base class.
            if (c.GetType().Equals(typeof(PortPoePlus2384V24Config)))
            {
                PortPoePlus2384V24Config cc = (PortPoePlus2384V24Config)c;
                cc.SetReadCache(false);

                SetCfgRW(() => cc.IgnoreDiscovery, new PgmRegSwitch(31, 32 + PortIndex));
                SetCfgRW(() => cc.Enabled, new PgmRegSwitch(31, 16 + PortIndex));
                SetCfgRW(() => cc.EnabledPoePlus, new PgmRegSwitch(31, 48 + PortIndex));
                SetCfgRW(() => cc.DoRestart, new PgmRegSwitch(31, 0 + PortIndex));
                // Returning here keeps the base class from binding the same fields a second time.
                return;
            }
            base.SetConfigRW(c);
        }
    }
}
