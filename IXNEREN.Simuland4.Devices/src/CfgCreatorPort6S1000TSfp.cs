/*
 * Does the same job as the 1000T creator for a port with an SFP. The New* overrides choose
 * SFP-capable control and status types, and SetConfigRW binds each property of a recognised object
 * to a Pgm accessor, handing anything else to CfgCreatorPort6S. Control fields sit at numbers 49
 * to 59 instead of 1 to 11, with SfpCompatibility at 12, and status gains SfpModule. Status and
 * counters use a number s, which is derived from Slot and Port by a fixed table. The V042, V045
 * and V050 subclasses repeat that table and extend this method.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorPort6S1000TSfp : CfgCreatorPort6S
	{
		public CfgCreatorPort6S1000TSfp(int s, int idx) : base(s, idx)
		{ }
		public CfgCreatorPort6S1000TSfp(int s, int idx, string[] pnames, int[] spc, int version)
		: base(s, idx, pnames, spc, version)
		{ }

		protected override PortBaseStatus NewStatus()
		{ return new PortStatus1000TSfp6S(); }
		protected override PortControlBaseConfig NewControl()
		{ return new PortControl1000TSfpConfig(); }
		protected override PortVlanBaseConfig NewVlan()
		{
			// As in the 1000T creator, the VLAN choice follows EnabledInitialPriority. Each of the
			// two types has its own branch below, and the V02 branch adds InitialPriority at 39.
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
			// Slot 0 with ports 8 and 9 maps to 8 and 9, and slot 1 with ports 8 and 9 maps to 18
			// and 19. For example, Slot 1, Port 9 yields 19. Any other combination, such as slot 0
			// port 7 or any port in slot 2, leaves s at 0, so those ports all use status number 0.
			int s = 0;

			switch (this.Slot)
			{
				case (0):
					switch (this.Port)
					{
						case (8):
							s = 8;
							break;
						case (9):
							s = 9;
							break;
					}
					break;

				case (1):
					switch (this.Port)
					{
						case (8):
							s = 18;
							break;
						case (9):
							s = 19;
							break;
					}
					break;
			}

			// This is an exact type match. A different control type, such as the one
			// CfgCreatorPort6S1000TSfpV050 creates, does not enter this branch and needs its own
			// branch.
			if (c.GetType().Equals(typeof(PortControl1000TSfpConfig)))
			{
				var cc = (PortControl1000TSfpConfig)c;
				SetCfgRW(() => cc.AutoMdi, new PgmPort6S(Slot, Port, 49));
				SetCfgRW(() => cc.ForcedMdi, new PgmPort6S(Slot, Port, 50));
				SetCfgRW(() => cc.AutoNeg, new PgmPort6S(Slot, Port, 51));
				SetCfgRW(() => cc.PowerDown, new PgmPort6S(Slot, Port, 52));
				SetCfgRW(() => cc.ForcedSpeed, new PgmPort6S(Slot, Port, 53));
				SetCfgRW(() => cc.Advertise1000Fdx, new PgmPort6S(Slot, Port, 54));
				SetCfgRW(() => cc.Advertise1000Hdx, new PgmPort6S(Slot, Port, 55));
				SetCfgRW(() => cc.Advertise100Fdx, new PgmPort6S(Slot, Port, 56));
				SetCfgRW(() => cc.Advertise100Hdx, new PgmPort6S(Slot, Port, 57));
				SetCfgRW(() => cc.Advertise10Fdx, new PgmPort6S(Slot, Port, 58));
				SetCfgRW(() => cc.Advertise10Hdx, new PgmPort6S(Slot, Port, 59));
				// SfpCompatibility uses number 12, which lies outside the 49 to 59 block used by
				// the other control fields.
				SetCfgRW(() => cc.SfpCompatibility, new PgmPort6S(Slot, Port, 12));

				return;
			}
			else if (c.GetType().Equals(typeof(PortStatus1000TSfp6S)))
			{
				var cc = (PortStatus1000TSfp6S)c;
				cc.SetReadCache(false);
				SetCfgRW(() => cc.Link, new PgmPortStatus26S(s, 49));
				SetCfgRW(() => cc.AnDone, new PgmPortStatus26S(s, 51));
				SetCfgRW(() => cc.Mdi, new PgmPortStatus26S(s, 50));
				// SfpModule (53) is the one status field that the 1000T creator does not bind, and
				// Speed here uses 564 in place of 1076.
				SetCfgRW(() => cc.SfpModule, new PgmPortStatus26S(s, 53));
				SetCfgRW(() => cc.Speed, new PgmPortStatus26S(s, 564));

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
				// From here on, the ATU, VLAN and rate bindings use the same numbers as
				// CfgCreatorPort6S1000T, so changing a number here may need the same change there.
				SetCfgRW(() => cc.EgressMode, new PgmPort6S(Slot, Port, 17));
				SetCfgRW(() => cc.LearnDisable, new PgmPort6S(Slot, Port, 18));
				SetCfgRW(() => cc.MapUsingDa, new PgmPort6S(Slot, Port, 19));

				return;
			}
			else if (c.GetType().Equals(typeof(PortVlanBbV25Config)))
			{
				var cc = (PortVlanBbV25Config)c;
				SetCfgRW(() => cc.Priority, new PgmPort6S(Slot, Port, 33));
				SetCfgRW(() => cc.ForceVid, new PgmPort6S(Slot, Port, 34));
				SetCfgRW(() => cc.DefaultVid, new PgmPort6S(Slot, Port, 35));
				SetCfgRW(() => cc.Mode, new PgmPort6S(Slot, Port, 36));
				SetCfgRW(() => cc.DiscardTag, new PgmPort6S(Slot, Port, 37));
				SetCfgRW(() => cc.DiscardUnTag, new PgmPort6S(Slot, Port, 38));
				// Membership receives PortNames and PortCount in place of a field number.
				SetCfgRW(() => cc.Membership, new PgmPortVlan6S(Slot, Port, PortNames, PortCount));

				return;
			}
			else if (c.GetType().Equals(typeof(PortVlan6097V02Config)))
			{
				var cc = (PortVlan6097V02Config)c;
				SetCfgRW(() => cc.Priority, new PgmPort6S(Slot, Port, 33));
				SetCfgRW(() => cc.ForceVid, new PgmPort6S(Slot, Port, 34));
				SetCfgRW(() => cc.DefaultVid, new PgmPort6S(Slot, Port, 35));
				SetCfgRW(() => cc.Mode, new PgmPort6S(Slot, Port, 36));
				SetCfgRW(() => cc.DiscardTag, new PgmPort6S(Slot, Port, 37));
				SetCfgRW(() => cc.DiscardUnTag, new PgmPort6S(Slot, Port, 38));
				SetCfgRW(() => cc.Membership, new PgmPortVlan6S(Slot, Port, PortNames, PortCount));
				SetCfgRW(() => cc.InitialPriority, new PgmPort6S(Slot, Port, 39));

				return;
			}
			else if (c.GetType().Equals(typeof(PortRateIn6097Config)))
			{
				var cc = (PortRateIn6097Config)c;
				SetCfgRW(() => cc.Limit, new PgmRateIn6S(Slot, Port, 0));
				SetCfgRW(() => cc.RateLimit, new PgmRateIn6S(Slot, Port, 1));

				return;
			}
			else if (c.GetType().Equals(typeof(PortRateOut6097Config)))
			{
				var cc = (PortRateOut6097Config)c;
				SetCfgRW(() => cc.Limit, new PgmRateOut6S(Slot, Port, 1));

				return;
			}
			// This call is hit only when no exact type branch matched. The subclasses also arrive
			// here through their own base calls for types they do not handle.
			base.SetConfigRW(c);
		}
	}
}
