/*
 * Extends the M-series V064 creator with rate limiting, VLAN, address-table and mirror config
 * objects and a PortPoeMStatusV073 status. The new port settings bind through PgmRateUniIngress,
 * PgmRateUniEgress, PgmPortVlanUni and PgmRegUniSwitchPort using PgmPortIndex. The PoE status
 * keeps using PortIndex with PgmPortPoeM, and any type not matched falls through to the V064
 * creator.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	internal class CfgCreatorPort100TxPoeM6097V073 : CfgCreatorPort100TxPoeM6097V064
	{
		public CfgCreatorPort100TxPoeM6097V073(int idx, int[] remap, PortPoeMType poeType = PortPoeMType.PoEM_PlusPlus)
			: base(idx, remap, poeType)
		{
		}

		protected override PortRateInBaseConfig NewRateIn()
		{
			return new PortRateIn6097100TxConfig();
		}

		protected override PortRateOutBaseConfig NewRateOut()
		{
			return new PortRateOut6097100TxConfigV01();
		}

		protected override PortVlanBaseConfig NewVlan()
		{
			return new PortVlan6097V03Config();
		}

		protected override PortAtuBaseConfig NewAtu()
		{
			return new PortAtu6097ConfigV065();
		}

		protected override PortMirrorBaseConfig NewMirror()
		{
			// When EnabledMirror is false, callers of NewMirror get null instead of a mirror
			// config object.
			return this.EnabledMirror ? new PortMirrorV01Config() : null;
		}

		protected override PortPoeBaseStatus NewPoeStatus()
		{
			return new PortPoeMStatusV073();
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(PortRateIn6097100TxConfig)))
			{
				var cc = (PortRateIn6097100TxConfig)c;
				// Index 0 binds RateLimit and index 1 binds Limit, in both the ingress and egress
				// programmers.
				SetCfgRW(() => cc.RateLimit, new PgmRateUniIngress(PgmPortIndex, 0));
				SetCfgRW(() => cc.Limit, new PgmRateUniIngress(PgmPortIndex, 1));
			}
			else if (c.GetType().Equals(typeof(PortRateOut6097100TxConfigV01)))
			{
				var cc = (PortRateOut6097100TxConfigV01)c;
				SetCfgRW(() => cc.RateLimit, new PgmRateUniEgress(PgmPortIndex, 0));
				SetCfgRW(() => cc.Limit, new PgmRateUniEgress(PgmPortIndex, 1));
			}
			else if (c.GetType().Equals(typeof(PortVlan6097V03Config)))
			{
				var cc = (PortVlan6097V03Config)c;
				// Membership is the only binding that takes the port count as well as the port
				// index.
				SetCfgRW(() => cc.Membership, new PgmPortVlanUni(PgmPortIndex, PgmPortCount));
				// Priority, ForceVid and DefaultVid share 7 as the second argument. Mode and the
				// two discard flags share 8, as do MapUsingDa and the mirror sources below, so
				// renumbering one of them means checking the others with the same value.
				SetCfgRW(() => cc.Priority, new PgmRegUniSwitchPort(PgmPortIndex, 7, 15, 13));
				// InitialPriority and Mode pass a converter object as the last argument, as does
				// EgressMode below; the other bindings here do not.
				SetCfgRW(() => cc.InitialPriority, new PgmRegUniSwitchPort(PgmPortIndex, 4, 6, 4, new PgmRegUniConverter_PortInitialPriority()));
				SetCfgRW(() => cc.ForceVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 12));
				SetCfgRW(() => cc.DefaultVid, new PgmRegUniSwitchPort(PgmPortIndex, 7, 11, 0));
				SetCfgRW(() => cc.Mode, new PgmRegUniSwitchPort(PgmPortIndex, 8, 11, 10, new PgmRegUniConverter_PortVlan6097Mode()));
				SetCfgRW(() => cc.DiscardTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 9));
				SetCfgRW(() => cc.DiscardUnTag, new PgmRegUniSwitchPort(PgmPortIndex, 8, 8));
			}
			else if (c.GetType().Equals(typeof(PortAtu6097ConfigV065)))
			{
				var cc = (PortAtu6097ConfigV065)c;
				SetCfgRW(() => cc.LearnDisable, new PgmRegUniSwitchPort(PgmPortIndex, 6, 11));
				SetCfgRW(() => cc.MapUsingDa, new PgmRegUniSwitchPort(PgmPortIndex, 8, 7));
				SetCfgRW(() => cc.EgressMode, new PgmRegUniSwitchPort(PgmPortIndex, 4, 3, 2, new PgmRegUniConverter_PortAtu6097EgressMode()));
			}
			else if (c.GetType().Equals(typeof(PortMirrorV01Config)))
			{
				var cc = (PortMirrorV01Config)c;
				SetCfgRW(() => cc.IngressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 4));
				SetCfgRW(() => cc.EgressSrc, new PgmRegUniSwitchPort(PgmPortIndex, 8, 5));
			}
			else if (c.GetType().Equals(typeof(PortPoeMStatusV073)))
			{
				var cc = (PortPoeMStatusV073)c;
				// Uses the same PgmPortPoeM indices as the v054 PortPoeMStatus binding, plus
				// ForceDisable at index 20.
				cc.SetReadCache(false);
				SetCfgRW(() => cc.Status, new PgmPortPoeM(PortIndex, 4));
				SetCfgRW(() => cc.ForceDisable, new PgmPortPoeM(PortIndex, 20));
				SetCfgRW(() => cc.Temperature, new PgmPortPoeM(PortIndex, 5));
				SetCfgRW(() => cc.Voltage, new PgmPortPoeM(PortIndex, 6));
				SetCfgRW(() => cc.Current, new PgmPortPoeM(PortIndex, 104));
				SetCfgRW(() => cc.Power, new PgmPortPoeM(PortIndex, 105));
				SetCfgRW(() => cc.DetectResistance, new PgmPortPoeM(PortIndex, 100));
				SetCfgRW(() => cc.ClassCurrent, new PgmPortPoeM(PortIndex, 102));
				SetCfgRW(() => cc.MarkCurrent, new PgmPortPoeM(PortIndex, 103));
			}
			else base.SetConfigRW(c);
		}
	}
}
