/*
 * Port creator for a 100Tx port with PoE. Its New* overrides choose the control, PoE, status,
 * VLAN, ATU, rate and statistics types, and SetConfigRW binds each created object's properties to
 * Pgm* accessors. Two indexes are derived from Slot and Port before dispatch: one for PoE objects
 * and one for port status and statistics. Control, ATU, VLAN and rate objects use Slot and Port
 * directly. Types not matched here go to the inherited SetConfigRW.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort6S100TxPoe : CfgCreatorPort6S
    {
        public CfgCreatorPort6S100TxPoe(Int32 s, Int32 idx) : base(s, idx)
        {
        }

        public CfgCreatorPort6S100TxPoe(Int32 s, Int32 idx, string[] pnames, Int32[] spc, Int32 version) : base(s, idx, pnames, spc, version)
        {

        }

        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl100TxConfig();
        }
        protected override PortPoeBaseConfig NewPoeControl()
        {
            return new PortPoe2384V20Config();
        }
        protected override PortPoeBaseStatus NewPoeStatus()
        {
            return new PortPoe2384Status();
        }

        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus100Tx6S();
        }

        /// <summary>
        /// EnabledInitialPriority decides the VLAN type, and with it whether SetConfigRW binds
        /// InitialPriority at 39.
        /// </summary>
        protected override PortVlanBaseConfig NewVlan()
        {
            if (EnabledInitialPriority)
            {
                return new PortVlan6097V02Config();
            }
            else
            {
                return new PortVlanBbV25Config();
            }
        }

        protected override PortAtuBaseConfig NewAtu()
        {
            return new PortAtuBbConfig();
        }

        protected override PortRateInBaseConfig NewRateIn()
        {
            return new PortRateIn6097Config();
        }

        protected override PortRateOutBaseConfig NewRateOut()
        {
            return new PortRateOut6097Config();
        }

        protected override PortStatsBaseStatus NewStats()
        {
            return new PortStats6097Status();
        }

        /// <summary>
        /// Dispatch is by exact runtime type, so a derived config type falls through to the
        /// inherited SetConfigRW.
        /// </summary>
        protected override void SetConfigRW(BaseConfig c)
        {
            // PoE index: slot 0 uses Port, slot 1 uses 8 + Port, and any other slot uses 0. For
            // example, slot 1 port 2 gives 10.
            Int32 mod_idx = 0;

            switch (Slot)
            {
                case 0: mod_idx = Port; break;
                case 1: mod_idx = 8 + Port; break;
                default: break;
            }

            // The status and statistics index adds 10 instead of 8 for slot 1, so slot 1 port 2
            // gives 12 here but 10 for PoE. Slots other than 0 and 1 give 0.
            Int32 idx = 0;

            switch (Slot)
            {
                case 0: idx = Port; break;
                case 1: idx = 10 + Port; break;
                default: break;
            }

            if (c.GetType().Equals(typeof(PortControl100TxConfig)))
            {
                PortControl100TxConfig pc = (PortControl100TxConfig)c;
                // Control numbers are not contiguous: ForcedSpeed is 13, while the four advertise
                // flags are 8 to 11.
                SetCfgRW(() => pc.AutoMdi, new PgmPort6S(Slot, Port, 1));
                SetCfgRW(() => pc.ForcedMdi, new PgmPort6S(Slot, Port, 2));
                SetCfgRW(() => pc.AutoNeg, new PgmPort6S(Slot, Port, 3));
                SetCfgRW(() => pc.PowerDown, new PgmPort6S(Slot, Port, 4));
                SetCfgRW(() => pc.ForcedSpeed, new PgmPort6S(Slot, Port, 13));
                SetCfgRW(() => pc.Advertise100Fdx, new PgmPort6S(Slot, Port, 8));
                SetCfgRW(() => pc.Advertise100Hdx, new PgmPort6S(Slot, Port, 9));
                SetCfgRW(() => pc.Advertise10Fdx, new PgmPort6S(Slot, Port, 10));
                SetCfgRW(() => pc.Advertise10Hdx, new PgmPort6S(Slot, Port, 11));
            }
            else if (c.GetType().Equals(typeof(PortPoe2384Status)))
            {
                PortPoe2384Status pc = (PortPoe2384Status)c;

                // Read caching is turned off for PoE status, PoE control, port status and
                // statistics before their fields are bound.
                pc.SetReadCache(false);

                // PoE status fields read numbers 0, 4, 5 and 6 at the PoE index.
                SetCfgRW(() => pc.Active, new PgmPoeStatus16(mod_idx, 0));
                SetCfgRW(() => pc.Voltage, new PgmPoeStatus16(mod_idx, 4));
                SetCfgRW(() => pc.Current, new PgmPoeStatus16(mod_idx, 5));
                SetCfgRW(() => pc.Temperature, new PgmPoeStatus16(mod_idx, 6));
            }
            else if (c.GetType().Equals(typeof(PortPoe2384V20Config)))
            {
                PortPoe2384V20Config pc = (PortPoe2384V20Config)c;
                pc.SetReadCache(false);
                // Each PoE flag sits in block 31 at the PoE index offset by 32, 16 or 0. For slot
                // 1 port 2 (index 10) these are 42, 26 and 10. The three ranges stay apart only
                // while the PoE index is below 16.
                SetCfgRW(() => pc.IgnoreDiscovery, new PgmRegSwitch16(31, mod_idx + 32, 0));
                SetCfgRW(() => pc.Enabled, new PgmRegSwitch16(31, mod_idx + 16, 0));
                SetCfgRW(() => pc.DoRestart, new PgmRegSwitch16(31, mod_idx + 0, 0));
            }
            else if (c.GetType().Equals(typeof(PortStatus100Tx6S)))
            {
                PortStatus100Tx6S pc = (PortStatus100Tx6S)c;

                pc.SetReadCache(false);

                // Port status uses the status index, not the PoE index.
                SetCfgRW(() => pc.Link,   new PgmPortStatus26S(idx, 49));
                SetCfgRW(() => pc.AnDone, new PgmPortStatus26S(idx, 51));
                SetCfgRW(() => pc.Mdi,    new PgmPortStatus26S(idx, 50));
                SetCfgRW(() => pc.Speed,  new PgmPortStatus26S(idx, 308));
            }
            else if (c.GetType().Equals(typeof(PortStats6097Status)))
            {
                PortStats6097Status pc = (PortStats6097Status)c;

                pc.SetReadCache(false);
                // Counters 65 to 72 match the numbering in CfgCreatorPort6SSfp, but here they are
                // addressed by the status index.
                SetCfgRW(() => pc.TotalIn,       new PgmPortStats6S(idx, 65));
                SetCfgRW(() => pc.TotalOut,      new PgmPortStats6S(idx, 66));
                SetCfgRW(() => pc.BroadcastIn,   new PgmPortStats6S(idx, 67));
                SetCfgRW(() => pc.BroadcastOut,  new PgmPortStats6S(idx, 68));
                SetCfgRW(() => pc.MulticastIn,   new PgmPortStats6S(idx, 69));
                SetCfgRW(() => pc.MulticastOut,  new PgmPortStats6S(idx, 70));
                SetCfgRW(() => pc.UnicastIn,     new PgmPortStats6S(idx, 71));
                SetCfgRW(() => pc.UnicastOut,    new PgmPortStats6S(idx, 72));
            }
            else if (c.GetType().Equals(typeof(PortAtuBbConfig)))
            {
                PortAtuBbConfig pc = (PortAtuBbConfig)c;

                SetCfgRW(() => pc.EgressMode,  new PgmPort6S(Slot, Port, 17));
                SetCfgRW(() => pc.LearnDisable, new PgmPort6S(Slot, Port, 18));
                SetCfgRW(() => pc.MapUsingDa, new PgmPort6S(Slot, Port, 19));
            }
            else if (c.GetType().Equals(typeof(PortVlanBbV25Config)))
            {
                PortVlanBbV25Config pc = (PortVlanBbV25Config)c;

                // Both VLAN branches share numbers 33 to 38 and the Membership accessor built from
                // PortNames and PortCount. Those arrays are null if the two-argument constructor
                // was used.
                SetCfgRW(() => pc.Priority, new PgmPort6S(Slot, Port, 33));
                SetCfgRW(() => pc.ForceVid, new PgmPort6S(Slot, Port, 34));
                SetCfgRW(() => pc.DefaultVid, new PgmPort6S(Slot, Port, 35));
                SetCfgRW(() => pc.Mode, new PgmPort6S(Slot, Port, 36));
                SetCfgRW(() => pc.DiscardTag, new PgmPort6S(Slot, Port, 37));
                SetCfgRW(() => pc.DiscardUnTag, new PgmPort6S(Slot, Port, 38));
                SetCfgRW(() => pc.Membership, new PgmPortVlan6S(Slot, Port, PortNames, PortCount));
            }
            else if (c.GetType().Equals(typeof(PortVlan6097V02Config)))
            {
                PortVlan6097V02Config pc = (PortVlan6097V02Config)c;

                SetCfgRW(() => pc.Priority, new PgmPort6S(Slot, Port, 33));
                SetCfgRW(() => pc.ForceVid, new PgmPort6S(Slot, Port, 34));
                SetCfgRW(() => pc.DefaultVid, new PgmPort6S(Slot, Port, 35));
                SetCfgRW(() => pc.Mode, new PgmPort6S(Slot, Port, 36));
                SetCfgRW(() => pc.DiscardTag, new PgmPort6S(Slot, Port, 37));
                SetCfgRW(() => pc.DiscardUnTag, new PgmPort6S(Slot, Port, 38));
                SetCfgRW(() => pc.Membership, new PgmPortVlan6S(Slot, Port, PortNames, PortCount));
                SetCfgRW(() => pc.InitialPriority, new PgmPort6S(Slot, Port, 39));
            }
            else if (c.GetType().Equals(typeof(PortRateIn6097Config)))
            {
                PortRateIn6097Config pc = (PortRateIn6097Config)c;

                // Rate-in binds Limit and RateLimit at 0 and 1; rate-out binds only Limit at 1.
                SetCfgRW(() => pc.Limit, new PgmRateIn6S(Slot, Port, 0));
                SetCfgRW(() => pc.RateLimit, new PgmRateIn6S(Slot, Port, 1));
            }
            else if (c.GetType().Equals(typeof(PortRateOut6097Config)))
            {
                PortRateOut6097Config pc = (PortRateOut6097Config)c;

                SetCfgRW(() => pc.Limit, new PgmRateOut6S(Slot, Port, 1));
            }
            else
            {
                // Any other type, such as an object from a New* factory not overridden here, is
                // handled by the inherited SetConfigRW.
                base.SetConfigRW(c);
            }
        }
    }
}
