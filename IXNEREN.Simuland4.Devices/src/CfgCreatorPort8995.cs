/*
 * Supplies the address-table, VLAN and statistics configs for this port type and binds each of
 * their fields to a register translator. SetConfigRW picks a branch by exact runtime type, so each
 * branch only matches the type its own factory returns, and any other config goes to the base
 * class. Every binding computes its address from GetPortOffset(PortIndex), so the remap table must
 * be non-null and hold an entry for this port, or the binding throws.
 */
using System;
using IXNEREN.Share;
using Serilog;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Base for 8995 ports. It maps address learning, VLAN and statistics onto switch registers at
    /// 0x10 + GetPortOffset.
    /// </summary>
    public class CfgCreatorPort8995 : CfgCreatorPort
    {
        /// <summary>
        /// idx and remap are passed on unchanged. The remap table cannot be null here, because
        /// every mapping below indexes it.
        /// </summary>
        public CfgCreatorPort8995(int idx, int[] remap) : base(idx, remap) { }

        protected override PortAtuBaseConfig NewAtu()
        {
            return new PortAtu6097Config();
        }

        protected override PortVlanBaseConfig NewVlan()
        {
            return new PortVlan6097Config();
        }

        protected override PortStatsBaseStatus NewStats()
        {
            return new PortStats6097Status();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortAtu6097Config)))
            {
                PortAtu6097Config cc = ((PortAtu6097Config)c);
                // The association and membership masks take PortRemap so that they can turn
                // destination ports into register bits 0 to 10.
                SetCfgRW(() => cc.PortAssociation, new PgmRegSwitchBools(PortRemap, 0x10 + GetPortOffset(PortIndex), 11, 11, 0));
                // LearnDisable is bit 11 of register 6 at the port's address. For example, offset
                // 3 gives address 0x13.
                SetCfgRW(() => cc.LearnDisable, new PgmRegSwitch(0x10 + GetPortOffset(PortIndex), 6, 11));
                SetCfgRW(() => cc.MapUsingDa, new PgmRegSwitch(0x10 + GetPortOffset(PortIndex), 8, 7));
                // The egress mode translator gets the bare offset, not 0x10 plus the offset, so it
                // works out its own address.
                SetCfgRW(() => cc.EgressMode, new PgmRegSwitchAtu6097Mode(GetPortOffset(PortIndex)));
            }
            else if (c.GetType().Equals(typeof(PortVlan6097Config)))
            {
                PortVlan6097Config cc = ((PortVlan6097Config)c);
                SetCfgRW(() => cc.Membership, new PgmRegSwitchBools(PortRemap, 0x10 + GetPortOffset(PortIndex), 6, 11, 0));
                // Register 7 is split into fields: priority in bits 15 to 13, force in bit 12, and
                // the default VID in bits 11 to 0.
                SetCfgRW(() => cc.Priority, new PgmRegSwitch(0x10 + GetPortOffset(PortIndex), 7, 15, 13));
                SetCfgRW(() => cc.ForceVid, new PgmRegSwitch(0x10 + GetPortOffset(PortIndex), 7, 12));
                SetCfgRW(() => cc.DefaultVid, new PgmRegSwitch(0x10 + GetPortOffset(PortIndex), 7, 11, 0));
                // Like EgressMode, the VLAN mode translator takes the bare offset rather than the
                // switch address.
                SetCfgRW(() => cc.Mode, new PgmRegSwitchVlan6097Mode(GetPortOffset(PortIndex)));
                // DiscardTag (bit 9) and DiscardUnTag (bit 8) sit in register 8 next to MapUsingDa
                // at bit 7. Changing one bit position can overlap another field.
                SetCfgRW(() => cc.DiscardTag, new PgmRegSwitch(0x10 + GetPortOffset(PortIndex), 8, 9));
                SetCfgRW(() => cc.DiscardUnTag, new PgmRegSwitch(0x10 + GetPortOffset(PortIndex), 8, 8));
            }
            else if (c.GetType().Equals(typeof(PortStats6097Status)))
            {
                PortStats6097Status cc = ((PortStats6097Status)c);
                // Only TotalIn passes the SNAP_SELECTED_PORT_REGS flag, ORed into the port offset.
                // The other counters pass the plain offset.
                SetCfgRW(() => cc.TotalIn, new PgmPortStats(GetPortOffset(PortIndex) | (int)C6097PortStatsSnapFlags.SNAP_SELECTED_PORT_REGS, (int)C6097PortStatsOctetsReg.REG_INLO));
                // The statistics translators take the bare port offset, not 0x10 plus the offset,
                // and pick the counter by register enum.
                SetCfgRW(() => cc.TotalOut, new PgmPortStats(GetPortOffset(PortIndex), (int)C6097PortStatsOctetsReg.REG_OUTLO));
                SetCfgRW(() => cc.UnicastIn, new PgmPortStats(GetPortOffset(PortIndex), (int)C6097PortStatsCounterReg.REG_INUNICAST));
                SetCfgRW(() => cc.UnicastOut, new PgmPortStats(GetPortOffset(PortIndex), (int)C6097PortStatsCounterReg.REG_OUTUNICAST));
                SetCfgRW(() => cc.BroadcastIn, new PgmPortStats(GetPortOffset(PortIndex), (int)C6097PortStatsCounterReg.REG_INBROADCAST));
                SetCfgRW(() => cc.BroadcastOut, new PgmPortStats(GetPortOffset(PortIndex), (int)C6097PortStatsCounterReg.REG_OUTBROADCAST));
                SetCfgRW(() => cc.MulticastIn, new PgmPortStats(GetPortOffset(PortIndex), (int)C6097PortStatsCounterReg.REG_INMULTICAST));
                SetCfgRW(() => cc.MulticastOut, new PgmPortStats(GetPortOffset(PortIndex), (int)C6097PortStatsCounterReg.REG_OUTMULTICAST));
            }
            else base.SetConfigRW(c);
        }
    }
}
