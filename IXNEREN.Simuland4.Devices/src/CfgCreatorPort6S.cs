/*
 * Builds the per-port configuration and status objects for one slot and port, and binds their
 * properties. The New* overrides pick which concrete object type is created. SetConfigRW binds
 * each property of a created object to a Pgm* accessor built from the slot, the port and a fixed
 * number. CfgCreatorPort6S only stores the slot, port, version and VLAN arrays that the subclasses
 * read. CfgCreatorPort6SSfp chooses and binds the types for an SFP port, and
 * CfgCreatorPort6SSfpV042 adds an SFP module status object while deferring everything else to
 * CfgCreatorPort6SSfp.
 */
using System;
using IXNEREN.Simuland4;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Holds the position and VLAN data shared by the 6S port creators; it overrides no creation or
    /// binding step itself.
    /// </summary>
    public class CfgCreatorPort6S : CfgCreatorPort
    {
        /// <summary>
        /// Every SetConfigRW in the subclasses reads Slot and Port, either passing them straight to
        /// a Pgm* accessor or mapping them to a module index first.
        /// </summary>
        protected Int32 Slot;
        protected Int32 Port;
        /// <summary>
        /// Version is 24 from the two-argument constructor, otherwise the value passed in.
        /// </summary>
        protected Int32 Version;

        /// <summary>
        /// PortNames and PortCount stay null with the two-argument constructor; they are handed
        /// unchanged to each PgmPortVlan6S built for a VLAN Membership binding.
        /// </summary>
        protected string[] PortNames;
        protected Int32[] PortCount;

        /// <summary>
        /// The base receives one combined index s * 16 + idx, so slot 2 port 3 gives 35. Distinct
        /// positions give distinct indexes only while idx stays below 16.
        /// </summary>
        public CfgCreatorPort6S(Int32 s, Int32 idx) : base(s * 16 + idx, null)
        {
            Slot = s;
            Port = idx;
            Version = 24;
        }

        /// <summary>
        /// Chains to the two-argument constructor first, so the base index is computed the same
        /// way, then replaces the default Version and stores the VLAN arrays.
        /// </summary>
        public CfgCreatorPort6S(Int32 s, Int32 idx, string[] pnames, Int32[] spc, Int32 version) : this(s, idx)
        {
            Slot = s;
            Port = idx;
            Version = version;

            PortNames = pnames;
            PortCount = spc;
        }
    }

    public class CfgCreatorPort6SSfp : CfgCreatorPort6S
    {
        public CfgCreatorPort6SSfp(Int32 s, Int32 idx) : base(s, idx)
        {
        }

        public CfgCreatorPort6SSfp(Int32 s, Int32 idx, string[] pnames, Int32[] spc, Int32 version) : base(s, idx, pnames, spc, version)
        {

        }

        protected override PortBaseStatus NewStatus()
        {
            return new PortStatusSfp6S();
        }

        protected override PortControlBaseConfig NewControl()
        {
            return new PortControlSfpConfig();
        }

        /// <summary>
        /// EnabledInitialPriority picks the VLAN type, and only PortVlan6097V02Config gets the
        /// extra InitialPriority binding in SetConfigRW, so this choice decides whether that field
        /// is wired at all.
        /// </summary>
        protected override PortVlanBaseConfig NewVlan()
        {
            if (EnabledInitialPriority) {
                return new PortVlan6097V02Config();
            } else {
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
        /// Each branch matches the exact runtime type with GetType().Equals, so a subclass of one
        /// of these types is not caught here and goes to the inherited SetConfigRW. Status and
        /// statistics objects are addressed by a module index; control, ATU, VLAN and rate objects
        /// are addressed by Slot and Port.
        /// </summary>
        protected override void SetConfigRW(BaseConfig c)
        {
            // The module index is 20 for slot 3 port 0 and 21 for slot 3 port 1. It is 0 for every
            // other position, including other ports of slot 3.
            Int32 mod_idx = 0;
            //SFP1000T0-001-V021에서만 CF0/CF1포트 idx 변경
            if (Slot == 3)
            {
                switch (Port)
                {
                    case 0: mod_idx = 20; break;
                    case 1: mod_idx = 21; break;
                    default: break;
                }
            }

            if (c.GetType().Equals(typeof(PortControlSfpConfig)))
            {
                PortControlSfpConfig pc = (PortControlSfpConfig)c;
                SetCfgRW(() => pc.SfpCompatibility, new PgmPort6S(Slot, Port, 12));
            }
            else if (c.GetType().Equals(typeof(PortStatusSfp6S)))
            {
                PortStatusSfp6S pc = (PortStatusSfp6S)c;

                // SetReadCache(false) is called before the fields are bound; the statistics branch
                // does the same.
                pc.SetReadCache(false);
                SetCfgRW(() => pc.Link,     new PgmPortStatus26S(mod_idx, 49));
                SetCfgRW(() => pc.SfpModule, new PgmPortStatus26S(mod_idx, 53));
            }
            else if (c.GetType().Equals(typeof(PortStats6097Status)))
            {
                PortStats6097Status pc = (PortStats6097Status)c;

                pc.SetReadCache(false);
                // The eight counters use the consecutive numbers 65 to 72 with the module index.
                SetCfgRW(() => pc.TotalIn,       new PgmPortStats6S(mod_idx, 65));
                SetCfgRW(() => pc.TotalOut,      new PgmPortStats6S(mod_idx, 66));
                SetCfgRW(() => pc.BroadcastIn,   new PgmPortStats6S(mod_idx, 67));
                SetCfgRW(() => pc.BroadcastOut,  new PgmPortStats6S(mod_idx, 68));
                SetCfgRW(() => pc.MulticastIn,   new PgmPortStats6S(mod_idx, 69));
                SetCfgRW(() => pc.MulticastOut,  new PgmPortStats6S(mod_idx, 70));
                SetCfgRW(() => pc.UnicastIn,     new PgmPortStats6S(mod_idx, 71));
                SetCfgRW(() => pc.UnicastOut,    new PgmPortStats6S(mod_idx, 72));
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

                // Both VLAN branches bind the same numbers 33 to 38 and the same Membership
                // accessor, so a change to one should be made to both.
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

                // Rate-in binds Limit and RateLimit at 0 and 1; rate-out binds only Limit, at 1 of
                // its own accessor.
                SetCfgRW(() => pc.Limit,     new PgmRateIn6S(Slot, Port, 0));
                SetCfgRW(() => pc.RateLimit, new PgmRateIn6S(Slot, Port, 1));
            }
            else if (c.GetType().Equals(typeof(PortRateOut6097Config)))
            {
                PortRateOut6097Config pc = (PortRateOut6097Config)c;

                SetCfgRW(() => pc.Limit, new PgmRateOut6S(Slot, Port, 1));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }

    public class CfgCreatorPort6SSfpV042 : CfgCreatorPort6SSfp
    {
        public CfgCreatorPort6SSfpV042(Int32 s, Int32 idx) : base(s, idx)
        {
        }

        public CfgCreatorPort6SSfpV042(Int32 s, Int32 idx, string[] pnames, Int32[] spc, Int32 version) : base(s, idx, pnames, spc, version)
        {

        }

        protected override PortSfpBaseStatus NewSfpStatus()
        {
            return new PortSfpStatus();
        }

        /// <summary>
        /// Recomputes the same module index as CfgCreatorPort6SSfp.SetConfigRW, because that local
        /// is not shared; the two mappings must change together.
        /// </summary>
        protected override void SetConfigRW(BaseConfig c)
        {
            Int32 mod_idx = 0;
            //SFP1000T0-001-V021에서만 CF0/CF1포트 idx 변경
            if (Slot == 3)
            {
                switch (Port)
                {
                    case 0: mod_idx = 20; break;
                    case 1: mod_idx = 21; break;
                    default: break;
                }
            }

            if (c.GetType().Equals(typeof(PortSfpStatus)))
            {
                PortSfpStatus pc = (PortSfpStatus)c;
                // Baudrate and BaudrateExt read the same number 12 and differ only in the type
                // passed to PgmPortSfpStatus.
                SetCfgRW(() => pc.Baudrate, new PgmPortSfpStatus(mod_idx, 12, typeof(PortSfpBaudrate)));
                SetCfgRW(() => pc.BaudrateExt, new PgmPortSfpStatus(mod_idx, 12, typeof(PortSfpBaudrateExt)));
                // Each field gets a starting number and a value type, String or Int32, and the
                // numbers rise from 20 to 93 in field order.
                SetCfgRW(() => pc.VendorName, new PgmPortSfpStatus(mod_idx, 20, typeof(String)));
                SetCfgRW(() => pc.VendorOUI, new PgmPortSfpStatus(mod_idx, 37, typeof(Int32)));
                SetCfgRW(() => pc.ProductName, new PgmPortSfpStatus(mod_idx, 40, typeof(String)));
                SetCfgRW(() => pc.Revision, new PgmPortSfpStatus(mod_idx, 56, typeof(String)));
                SetCfgRW(() => pc.WaveLength, new PgmPortSfpStatus(mod_idx, 60, typeof(Int32)));
                SetCfgRW(() => pc.Serial, new PgmPortSfpStatus(mod_idx, 68, typeof(String)));
                SetCfgRW(() => pc.DateCode, new PgmPortSfpStatus(mod_idx, 84, typeof(String)));
                SetCfgRW(() => pc.DiagMonMode, new PgmPortSfpStatus(mod_idx, 92, typeof(Int32)));
                SetCfgRW(() => pc.EnhancedOpt, new PgmPortSfpStatus(mod_idx, 93, typeof(Int32)));
            }
            else
            {
                // All other types, including the link status, statistics and VLAN objects, go to
                // CfgCreatorPort6SSfp.SetConfigRW.
                base.SetConfigRW(c);
            }
        }
    }
}
