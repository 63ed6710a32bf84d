/*
 * Moves the port's statistics, link control and PoE-plus control onto SNMP-backed programmers, and
 * creates a V2 control object and a 6097 SNMP stats object for them. SetConfigRW checks the
 * PortPoePlus2384V24Config type before it falls through to the base. So the register-31 mapping in
 * v024 never runs for this class, and these SNMP bindings take its place. Types not matched here
 * still go to v050 and the classes above it.
 */
using System;
using IXNEREN.Devices.Devices;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    internal class CfgCreatorPort100TxPoePlus6097v057 : CfgCreatorPort100TxPoePlus6097v050
    {
        public CfgCreatorPort100TxPoePlus6097v057 (int idx, int[] remap) : base(idx, remap) { }

        protected override PortControlBaseConfig NewControl () { return new PortControl100TxConfigV2(); }
        protected override PortStatsBaseStatus NewStats () { return new PortStats6097StatusSNMP(); }

        protected override void SetConfigRW (BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortStats6097StatusSNMP)))
            {
                PortStats6097StatusSNMP cc = (PortStats6097StatusSNMP)c;
                cc.SetReadCache(false);

                // The second argument picks the counter for each field: 2 and 4 for totals, then 6
                // to 11 for the in/out broadcast, multicast and unicast pairs.
                SetCfgRW(() => cc.TotalIn, new PgmPortStatsSNMP(PortIndex,  2));
                SetCfgRW(() => cc.TotalOut, new PgmPortStatsSNMP(PortIndex, 4));
                SetCfgRW(() => cc.BroadcastIn, new PgmPortStatsSNMP(PortIndex, 6));
                SetCfgRW(() => cc.BroadcastOut, new PgmPortStatsSNMP(PortIndex, 7));
                SetCfgRW(() => cc.MulticastIn, new PgmPortStatsSNMP(PortIndex, 8));
                SetCfgRW(() => cc.MulticastOut, new PgmPortStatsSNMP(PortIndex, 9));
                SetCfgRW(() => cc.UnicastIn, new PgmPortStatsSNMP(PortIndex, 10));
                SetCfgRW(() => cc.UnicastOut, new PgmPortStatsSNMP(PortIndex, 11));
                return;
            }

            // Unlike the stats and PoE branches, this branch binds its fields without calling
            // SetReadCache(false) first.
            if (c.GetType().Equals(typeof(PortControl100TxConfigV2)))
            {
                PortControl100TxConfigV2 cc = (PortControl100TxConfigV2)c;
                SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(PortIndex, 11));
                SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(PortIndex, 2));
                SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(PortIndex, 9));
                // ForcedSpeed passes PortSpeed100Tx as its value type, like the Speed status field
                // in v050.
                SetCfgRW(() => cc.ForcedSpeed, new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed100Tx)));
                SetCfgRW(() => cc.Advertise100Fdx, new PgmPortControlSNMP(PortIndex, 5));
                SetCfgRW(() => cc.Advertise100Hdx, new PgmPortControlSNMP(PortIndex, 6));
                SetCfgRW(() => cc.Advertise10Fdx, new PgmPortControlSNMP(PortIndex, 7));
                SetCfgRW(() => cc.Advertise10Hdx, new PgmPortControlSNMP(PortIndex, 8));
                return;
            }

            if (c.GetType().Equals(typeof(PortPoePlus2384V24Config)))
            {
                PortPoePlus2384V24Config cc = (PortPoePlus2384V24Config)c;
                cc.SetReadCache(false);

                SetCfgRW(() => cc.IgnoreDiscovery, new PgmPortPoeSNMP(PortIndex, 3));
                SetCfgRW(() => cc.Enabled, new PgmPortPoeSNMP(PortIndex, 2));
                SetCfgRW(() => cc.EnabledPoePlus, new PgmPortPoeSNMP(PortIndex, 8));
                // Restart uses its own programmer type, which takes only the port index.
                SetCfgRW(() => cc.DoRestart, new PgmPortPoeMRestart(PortIndex));
                return;
            }

            base.SetConfigRW(c);
        }
    }
}
