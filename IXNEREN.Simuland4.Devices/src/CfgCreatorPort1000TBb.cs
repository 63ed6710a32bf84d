/*
 * Port configuration for a Bb slot/port device, with firmware-version gating. The constructors
 * derive a flat port index and the port's display name from slot and port. The factory overrides
 * pick status, ATU, control, VLAN and rate-limit config types according to Version. SetConfigRW
 * binds each known config type's fields, matched by exact runtime type, to Bb register accessors
 * addressed by slot, port and a per-field number, and hands unknown types to the base.
 */
using System;
using IXNEREN.Share;
using Serilog;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort1000TBb : CfgCreatorPort
    {
        protected int Slot;
        protected int Port;
        protected int Version;
        /// <summary>
        /// Declared in this class, so within it and its subclasses this name refers to this field
        /// rather than the base property.
        /// </summary>
        protected string[] PortNames;
        protected int[] PortCount;

        /// <summary>
        /// The flat base index assumes eight ports per slot, for example slot 2 port 3 gives 19.
        /// The remap is null, and Version defaults to 24.
        /// </summary>
        public CfgCreatorPort1000TBb(int s, int idx) : base(s * 8 + idx, null) { Slot = s; Port = idx; Version = 24; }
        /// <summary>
        /// Chains to the short constructor first, then overwrites Version with the given value.
        /// </summary>
        public CfgCreatorPort1000TBb(int s, int idx, string[] pnames, int[] spc, int version) : this(s, idx)
        {
            Slot = s;
            Port = idx;
            Version = version;
            PortNames = pnames;
            PortCount = spc;
            int ib = 0;
            // Sums the port counts of the preceding slots. Example: spc {4,8}, s 1, idx 2 gives ib
            // 4 and name pnames[6]. spc must have at least s entries, and pnames must reach
            // ib+idx, or this throws.
            for (int i = 0; i < s; i++) ib += this.PortCount[i];
            PortName = PortNames[ib + idx];
            PortNames = PortNames;
        }

        protected override PortBaseStatus NewStatus()
        {
            return new PortStatus1000TBb();
        }

        protected override PortAtuBaseConfig NewAtu()
        {
            return new PortAtuBbConfig();
        }

        /// <summary>
        /// Below version 29 no control config is produced, so GetConfigs drops it.
        /// </summary>
        protected override PortControlBaseConfig NewControl()
        {
            if (Version >= 29) return new PortControl1000TBbConfig();
            return null;
        }

        /// <summary>
        /// Version 25 and later add the membership-capable VLAN type; older versions get the basic
        /// one.
        /// </summary>
        protected override PortVlanBaseConfig NewVlan()
        {
            if (Version >= 25) return new PortVlanBbV25Config();
            return new PortVlanBbConfig();
        }

        /// <summary>
        /// With HasRateLimit true but Version below 30, these return null and no rate configs
        /// appear.
        /// </summary>
        protected override PortRateInBaseConfig NewRateIn()
        {
            if (Version >= 30) return new PortRateIn6097Config(); // V01.30 a vyssi
            return null;
        }

        protected override PortRateOutBaseConfig NewRateOut()
        {
            if (Version >= 30) return new PortRateOut6097Config(); // V01.30 a vyssi
            return null;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Exact type equality is used, so a subclass of a listed type is not matched here and
            // falls through to base.SetConfigRW.
            if (c.GetType().Equals(typeof(PortStatus1000TBb)))
            {
                PortStatus1000TBb cc = ((PortStatus1000TBb)c);
                SetCfgRW(() => cc.Link, new PgmPortStatusBb(Slot, Port, 1));
                SetCfgRW(() => cc.AnDone, new PgmPortStatusBb(Slot, Port, 2));
                SetCfgRW(() => cc.Mdi, new PgmPortStatusBb(Slot, Port, 3));
                SetCfgRW(() => cc.Speed, new PgmPortStatusBb(Slot, Port, 4));
            }
            else if (c.GetType().Equals(typeof(PortControl1000TBbConfig)))
            {
                PortControl1000TBbConfig cc = ((PortControl1000TBbConfig)c);
                SetCfgRW(() => cc.AutoMdi, new PgmPortBb(Slot, Port, 1));
                SetCfgRW(() => cc.ForcedMdi, new PgmPortBb(Slot, Port, 2));
                SetCfgRW(() => cc.AutoNeg, new PgmPortBb(Slot, Port, 3));
                SetCfgRW(() => cc.PowerDown, new PgmPortBb(Slot, Port, 4));
                SetCfgRW(() => cc.ForcedSpeed, new PgmPortBb(Slot, Port, 5));
                SetCfgRW(() => cc.Advertise1000Fdx, new PgmPortBb(Slot, Port, 6));
                SetCfgRW(() => cc.Advertise1000Hdx, new PgmPortBb(Slot, Port, 7));
                SetCfgRW(() => cc.Advertise100Fdx, new PgmPortBb(Slot, Port, 8));
                SetCfgRW(() => cc.Advertise100Hdx, new PgmPortBb(Slot, Port, 9));
                SetCfgRW(() => cc.Advertise10Fdx, new PgmPortBb(Slot, Port, 10));
                SetCfgRW(() => cc.Advertise10Hdx, new PgmPortBb(Slot, Port, 11));
            }
            else if (c.GetType().Equals(typeof(PortAtuBbConfig)))
            {
                PortAtuBbConfig cc = ((PortAtuBbConfig)c);
                SetCfgRW(() => cc.EgressMode, new PgmPortBb(Slot, Port, 17));
                SetCfgRW(() => cc.LearnDisable, new PgmPortBb(Slot, Port, 18));
                SetCfgRW(() => cc.MapUsingDa, new PgmPortBb(Slot, Port, 19));
            }
            else if (c.GetType().Equals(typeof(PortVlanBbConfig)))
            {
                PortVlanBbConfig cc = ((PortVlanBbConfig)c);
                SetCfgRW(() => cc.Priority, new PgmPortBb(Slot, Port, 33));
                SetCfgRW(() => cc.ForceVid, new PgmPortBb(Slot, Port, 34));
                SetCfgRW(() => cc.DefaultVid, new PgmPortBb(Slot, Port, 35));
                SetCfgRW(() => cc.Mode, new PgmPortBb(Slot, Port, 36));
                SetCfgRW(() => cc.DiscardTag, new PgmPortBb(Slot, Port, 37));
                SetCfgRW(() => cc.DiscardUnTag, new PgmPortBb(Slot, Port, 38));
            }
            else if (c.GetType().Equals(typeof(PortVlanBbV25Config)))
            {
                // Same field numbers 33–38 as the basic VLAN branch, plus Membership, which also
                // receives the port names and per-slot counts.
                PortVlanBbV25Config cc = ((PortVlanBbV25Config)c);
                SetCfgRW(() => cc.Priority, new PgmPortBb(Slot, Port, 33));
                SetCfgRW(() => cc.ForceVid, new PgmPortBb(Slot, Port, 34));
                SetCfgRW(() => cc.DefaultVid, new PgmPortBb(Slot, Port, 35));
                SetCfgRW(() => cc.Mode, new PgmPortBb(Slot, Port, 36));
                SetCfgRW(() => cc.DiscardTag, new PgmPortBb(Slot, Port, 37));
                SetCfgRW(() => cc.DiscardUnTag, new PgmPortBb(Slot, Port, 38));
                SetCfgRW(() => cc.Membership, new PgmPortVlanBb(Slot, Port, PortNames, PortCount));
            }
            else if (c.GetType().Equals(typeof(PortRateIn6097Config))) // V01.30 a vyssi
            {
                PortRateIn6097Config cc = ((PortRateIn6097Config)c);
                SetCfgRW(() => cc.Limit, new PgmRateInBb(Slot, Port, 0));
                SetCfgRW(() => cc.RateLimit, new PgmRateInBb(Slot, Port, 1));
            }
            else if (c.GetType().Equals(typeof(PortRateOut6097Config))) // V01.30 a vyssi
            {
                PortRateOut6097Config cc = ((PortRateOut6097Config)c);
                // Rate-out binds only Limit, at number 1.
                SetCfgRW(() => cc.Limit, new PgmRateOutBb(Slot, Port, 1));
            }
            else base.SetConfigRW(c);
        }
    }
}
