/*
 * Internal three-port variant of Device2G230E with no inputs or outputs. InitConfig runs the base
 * setup and then removes the bus configuration. The ports use the 6165 creator family, remapped to
 * 3, 4 and 5, and only P6 and P7 are passed to PopulateRings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    internal class Device2G210EBT : Device2G230E
    {
        public Device2G210EBT()
            : base()
        {
        }

        public Device2G210EBT(int v)
            : base(v)
        {
        }

        public Device2G210EBT(int v, string con)
            : base(v, con)
        {
        }

        public Device2G210EBT(int v, Connection con)
            : base(v, con)
        {
        }

        protected override void InitConfig()
        {
            base.InitConfig();
            // Single throws unless the base added exactly one BusBaseConfig, unlike the
            // SingleOrDefault used by the ECA device.
            Configs.Remove(Configs.OfType<BusBaseConfig>().Single());
        }

        public override int TotalPorts => 3;
        protected override int TotalInputsDev => 0;
        protected override int TotalOutputsDev => 0;
        /// <summary>
        /// Index 0 is the 1000T port and indices 1 and 2 are the 1000X ports, each with a Version
        /// 50 variant. Other indices return null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort dd = null;

            if (idx == 0)
            {
                if (Version >= 50)
                    dd = new CfgCreatorPort1000T6165v050(idx, PortRemap);
                else
                    dd = new CfgCreatorPort1000T6165(idx, PortRemap);
            }
            else if (idx is >= 1 and <= 2)
            {
                if (Version >= 50)
                    dd = new CfgCreatorPort1000X6165v050(idx, PortRemap);
                else
                    dd = new CfgCreatorPort1000X6165(idx, PortRemap);
            }
            return dd;
        }

        protected override string[] PortNames => new string[] { "P5", "P6", "P7" };
        protected override int[] PortRemap => new int[] { 3, 4, 5 };
        /// <summary>
        /// Recomputed on every read; P5 is left out of the ring set.
        /// </summary>
        public override IxnerenRing[] PortsForRing => PopulateRings(["P6", "P7"]);

    }
}
