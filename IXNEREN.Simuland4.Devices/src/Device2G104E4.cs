/*
 * Narrows the Device2G214E configuration to five ports: four 100TX ports and one 1000X port, named
 * P1 to P5 and remapped to 0–3 and 8. InitConfig runs the base setup first and then removes the
 * ring configuration and its trap table. PortsForRing is recomputed with PopulateRings on each
 * read.
 */
using IXNEREN.Share;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    public class Device2G104E4 : Device2G214E, IIpWatchList
    {
        public Device2G104E4()
            : base()
        {
        }

        public Device2G104E4(int v)
            : base(v)
        {
        }

        public Device2G104E4(int v, string con)
            : base(v, con)
        {
        }

        public Device2G104E4(int v, Connection con)
            : base(v, con)
        {
        }

        protected override string[] PortNames => new string[] { "P1", "P2", "P3", "P4", "P5" };
        protected override int[] PortRemap => new int[] { 0, 1, 2, 3, 8 };
        public override IxnerenRing[] PortsForRing => PopulateRings();

        /// <summary>
        /// Indices 0 to 3 give 100TX ports and index 4 the 1000X port, each with a Version 50
        /// variant; other indices return null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort dd = null;
            if (idx >= 0 && idx <= 3)
            {
                if (Version >= 50)
                    dd = new CfgCreatorPort100Tx6097v050(idx, PortRemap);
                else
                    dd = new CfgCreatorPort100Tx6097(idx, PortRemap);
            }
            else if (idx == 4)
            {
                if (Version >= 50)
                    dd = new CfgCreatorPort1000X6097v050(idx, PortRemap);
                else
                    dd = new CfgCreatorPort1000X6097(idx, PortRemap);
            }
            return dd;
        }

        protected override void InitConfig()
        {
            base.InitConfig();

            // Single throws unless the base added exactly one ring config. The trap table uses
            // SingleOrDefault, so it may be absent.
            Configs.Remove(Configs.OfType<RingIxnerenConfig>().Single());
            Configs.Remove(Configs.OfType<RingTrapTableConfig>().SingleOrDefault());
        }

        public override int TotalPorts => 5;
    }
}
