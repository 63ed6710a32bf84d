/*
 * Overrides only port creation of Device2GRSE6. Indexes 0 and 1 get fiber creators chosen at
 * versions 57 and 50, and any other index returns null.
 */
using System;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
	class Device200MRSE6 : Device2GRSE6
	{
		public Device200MRSE6() : base() { }
		public Device200MRSE6(int v) : base(v) { }
		public Device200MRSE6(int v, String con) : base(v, con) { }
		public Device200MRSE6(int v, Connection con) : base(v, con) { }

		protected override CfgCreatorPort NewPortCfgCreator(int idx)
		{
			var creator = (CfgCreatorPort)null;
			switch (idx)
			{
				case 0:
				case 1:
					// From version 57 the creator takes an extra false argument that the v050 and
					// older creators do not.
					if (Version >= 57) creator = new CfgCreatorPort100Fx6097V057(idx, PortRemap, false);
					else if (Version >= 50) creator = new CfgCreatorPort100Fx6097v050(idx, PortRemap);
					else creator = new CfgCreatorPort100Fx6097(idx, PortRemap);
					break;
			}
			return creator;
		}
	}
}
