/*
 * Builds the per-port configuration and status objects for a 1000T port and ties each of their
 * properties to a Pgm accessor. The New* overrides choose the concrete type for each area:
 * control, status, VLAN, ATU, rate in, rate out and stats. SetConfigRW then recognises an object
 * by its exact runtime type and registers one SetCfgRW pairing per property. Control, ATU, VLAN
 * and rate settings are addressed by Slot and Port, while status and counters are addressed by a
 * single derived number s. An object that matches none of the branches goes to
 * CfgCreatorPort6S.SetConfigRW.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorPort6S1000T : CfgCreatorPort6S
	{
		public CfgCreatorPort6S1000T(int s, int idx) : base(s, idx)
		{ }
		public CfgCreatorPort6S1000T(int s, int idx, string[] pnames, int[] spc, int version)
		: base(s, idx, pnames, spc, version)
		{ }

		protected override PortBaseStatus NewStatus()
		{ return new PortStatus1000T6S(); }
		protected override PortControlBaseConfig NewControl()
		{ return new PortControl1000TConfig(); }
		protected override PortVlanBaseConfig NewVlan()
		{
			// The VLAN type depends on EnabledInitialPriority, and each type has its own branch in
			// SetConfigRW. Only PortVlan6097V02Config gets the extra InitialPriority binding, so
			// flipping the flag changes which fields are bound.
			if (EnabledInitialPriority)
			{ return new PortVlan6097V02Config(); }
			return new PortVlanBbV25Config();
		}
		protected override PortAtuBaseConfig NewAtu()
		{ return new PortAtuBbConfig(); }
		protected override PortRateInBaseConfig NewRateIn()
		{ return new PortRateIn6097Config(); }
		protected override PortRateOutBaseConfig NewRateOut()
		{ return new PortRateOut6097Config(); }
		protected override PortStatsBaseStatus NewStats()
		{ return new PortStats6097Status(); }

		protected override void SetConfigRW(BaseConfig c)
		{
			// s stays 0 except for Slot 3, Port 2, where it becomes 22. Only the status and stats
			// branches use s, so every other slot and port combination reads status and counters
			// through number 0.
			int s = 0;
			if (this.Slot == 0x03 && this.Port == 0x02) s = 22;
			// Matching uses exact type equality rather than is/as. A subclass of one of these
			// types therefore skips its branch and falls through to the base call at the end.
			if (c.GetType().Equals(typeof(PortControl1000TConfig)))
			{
				var cc = (PortControl1000TConfig)c;
				SetCfgRW(() => cc.AutoMdi, new PgmPort6S(Slot, Port, 1));
				SetCfgRW(() => cc.ForcedMdi, new PgmPort6S(Slot, Port, 2));
				SetCfgRW(() => cc.AutoNeg, new PgmPort6S(Slot, Port, 3));
				SetCfgRW(() => cc.PowerDown, new PgmPort6S(Slot, Port, 4));
				SetCfgRW(() => cc.ForcedSpeed, new PgmPort6S(Slot, Port, 5));
				SetCfgRW(() => cc.Advertise1000Fdx, new PgmPort6S(Slot, Port, 6));
				SetCfgRW(() => cc.Advertise1000Hdx, new PgmPort6S(Slot, Port, 7));
				SetCfgRW(() => cc.Advertise100Fdx, new PgmPort6S(Slot, Port, 8));
				SetCfgRW(() => cc.Advertise100Hdx, new PgmPort6S(Slot, Port, 9));
				SetCfgRW(() => cc.Advertise10Fdx, new PgmPort6S(Slot, Port, 10));
				SetCfgRW(() => cc.Advertise10Hdx, new PgmPort6S(Slot, Port, 11));

				return;
			}
			else if (c.GetType().Equals(typeof(PortStatus1000T6S)))
			{
				var cc = (PortStatus1000T6S)c;
				// In both the status branch and the stats branch, SetReadCache(false) is applied
				// to the object before its properties are bound; the config branches make no such
				// call.
				cc.SetReadCache(false);
				SetCfgRW(() => cc.Link, new PgmPortStatus26S(s, 49));
				SetCfgRW(() => cc.AnDone, new PgmPortStatus26S(s, 51));
				SetCfgRW(() => cc.Mdi, new PgmPortStatus26S(s, 50));
				// Speed is read with number 1076, whereas the SFP creator uses 564. The link,
				// auto-negotiation and MDI numbers are the same in both creators.
				SetCfgRW(() => cc.Speed, new PgmPortStatus26S(s, 1076));

				return;
			}
			else if (c.GetType().Equals(typeof(PortStats6097Status)))
			{
				var cc = (PortStats6097Status)c;
				cc.SetReadCache(false);
				SetCfgRW(() => cc.TotalIn, new PgmPortStats6S(s, 65));
				SetCfgRW(() => cc.TotalOut, new PgmPortStats6S(s, 66));
				SetCfgRW(() => cc.BroadcastIn, new PgmPortStats6S(s, 67));
				SetCfgRW(() => cc.BroadcastOut, new PgmPortStats6S(s, 68));
				SetCfgRW(() => cc.MulticastIn, new PgmPortStats6S(s, 69));
				SetCfgRW(() => cc.MulticastOut, new PgmPortStats6S(s, 70));
				SetCfgRW(() => cc.UnicastIn, new PgmPortStats6S(s, 71));
				SetCfgRW(() => cc.UnicastOut, new PgmPortStats6S(s, 72));

				return;
			}

			else if (c.GetType().Equals(typeof(PortAtuBbConfig)))
			{
				var cc = (PortAtuBbConfig)c;
				SetCfgRW(() => cc.EgressMode, new PgmPort6S(Slot, Port, 17));
				SetCfgRW(() => cc.LearnDisable, new PgmPort6S(Slot, Port, 18));
				SetCfgRW(() => cc.MapUsingDa, new PgmPort6S(Slot, Port, 19));

				return;
			}
			else if (c.GetType().Equals(typeof(PortVlanBbV25Config)))
			{
				var cc = (PortVlanBbV25Config)c;
				SetCfgRW(() => cc.Priority   , new PgmPort6S(Slot, Port, 33));
				SetCfgRW(() => cc.ForceVid   , new PgmPort6S(Slot, Port, 34));
				SetCfgRW(() => cc.DefaultVid , new PgmPort6S(Slot, Port, 35));
				SetCfgRW(() => cc.Mode       , new PgmPort6S(Slot, Port, 36));
				SetCfgRW(() => cc.DiscardTag , new PgmPort6S(Slot, Port, 37));
				SetCfgRW(() => cc.DiscardUnTag, new PgmPort6S(Slot, Port, 38));
				// Unlike the other VLAN fields, Membership is bound through PgmPortVlan6S, which
				// receives PortNames and PortCount in place of a field number.
				SetCfgRW(() => cc.Membership , new PgmPortVlan6S(Slot, Port, PortNames, PortCount));

				return;
			}
			else if (c.GetType().Equals(typeof(PortVlan6097V02Config)))
			{
				var cc = (PortVlan6097V02Config)c;
				SetCfgRW(() => cc.Priority    , new PgmPort6S(Slot, Port, 33));
				SetCfgRW(() => cc.ForceVid    , new PgmPort6S(Slot, Port, 34));
				SetCfgRW(() => cc.DefaultVid  , new PgmPort6S(Slot, Port, 35));
				SetCfgRW(() => cc.Mode        , new PgmPort6S(Slot, Port, 36));
				SetCfgRW(() => cc.DiscardTag  , new PgmPort6S(Slot, Port, 37));
				SetCfgRW(() => cc.DiscardUnTag, new PgmPort6S(Slot, Port, 38));
				SetCfgRW(() => cc.Membership  , new PgmPortVlan6S(Slot, Port, PortNames, PortCount));
				// InitialPriority takes number 39, directly after the six shared VLAN fields at 33
				// to 38.
				SetCfgRW(() => cc.InitialPriority , new PgmPort6S(Slot, Port, 39));

				return;
			}
			else if (c.GetType().Equals(typeof(PortRateIn6097Config)))
			{
				var cc = (PortRateIn6097Config)c;
				SetCfgRW(() => cc.Limit    , new PgmRateIn6S(Slot, Port, 0));
				// Rate-in binds Limit and RateLimit as fields 0 and 1 of PgmRateIn6S; rate-out
				// below binds only Limit, at 1.
				SetCfgRW(() => cc.RateLimit, new PgmRateIn6S(Slot, Port, 1));

				return;
			}
			else if (c.GetType().Equals(typeof(PortRateOut6097Config)))
			{
				var cc = (PortRateOut6097Config)c;
				SetCfgRW(() => cc.Limit, new PgmRateOut6S(Slot, Port, 1));

				return;
			}
			// This call is reached only when none of the exact type checks above matched.
			base.SetConfigRW(c);
		}
	}
}
