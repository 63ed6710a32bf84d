/*
 * Defines a six-port switch model on top of Device2G214E. InitConfig lets the base build its
 * pages, then swaps the base bus page for one chosen by firmware version. NewPortCfgCreator picks
 * a port creator by index and version, and PortNames and PortRemap describe the same ports in the
 * same order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Same port layout as Device2G204ECA, but with a different bus page and three inputs.
    /// </summary>
    public class Device2G204ECB : Device2G214E
    {
        public Device2G204ECB()
            : base()
        {
        }

        public Device2G204ECB(int v)
            : base(v)
        {
        }

        public Device2G204ECB(int v, string con)
            : base(v, con)
        {
        }

        public Device2G204ECB(int v, Connection con)
            : base(v, con)
        {
        }

        protected override void InitConfig()
        {
            // Runs first so that the removal below sees the pages the base adds.
            base.InitConfig();
            // The base bus page is removed; below version 22 none replaces it.
            Configs.Remove(Configs.OfType<BusBaseConfig>().SingleOrDefault());
            // V41 from 41, V22 from 22 to 40.
            if (Version >= 41)
            {
                CfgCreatorBusSwitchEV41 cc = new CfgCreatorBusSwitchEV41();
                AddFromCreator(cc);
            }
            else if (Version >= 22)
            {
                CfgCreatorBusSwitchEV22 cc = new CfgCreatorBusSwitchEV22();
                AddFromCreator(cc);
            }
        }
        /// <summary>
        /// Three inputs and one output on the device.
        /// </summary>
        protected override int TotalInputsDev => 3;
        protected override int TotalOutputsDev => 1;
        /// <summary>
        /// Must equal the length of PortNames and PortRemap.
        /// </summary>
        public override int TotalPorts => 6;

        /// <summary>
        /// Indices 0 to 3 are PoE copper and 4 and 5 are fibre; any other index gives null. Below
        /// version 50, PoE ports use the v020 creator, with no older fallback.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort dd = null;

            if (idx is >= 0 and <= 3)
            {
                if (Version >= 50)
                    dd = new CfgCreatorPort100TxPoe6097v050(idx, PortRemap);
                else
                    dd = new CfgCreatorPort100TxPoe6097v020(idx, PortRemap);
            }
            else if (idx is 4 or 5)
            {
                if (Version >= 50)
                    dd = new CfgCreatorPort1000X6097v050(idx, PortRemap);
                else
                    dd = new CfgCreatorPort1000X6097(idx, PortRemap);
            }
            return dd;
        }

        /// <summary>
        /// Entries line up index for index with PortRemap. For example, index 4 is named P6 and
        /// maps to hardware port 8, and no port is named P5.
        /// </summary>
        protected override string[] PortNames => new string[] { "P1", "P2", "P3", "P4", "P6", "P7" };
        protected override int[] PortRemap => new int[] { 0, 1, 2, 3, 8, 9 };
        protected override int CpuPortIdx => 10;

    }
}
