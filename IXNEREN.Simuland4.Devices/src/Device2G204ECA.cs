/*
 * Six-port variant of Device2G214E with one input and one output, four 100TX PoE ports and two
 * 1000X ports. InitConfig runs the base setup, removes its bus configuration and adds a bus-switch
 * creator chosen by Version. Port names skip P5 and map to remap values by index, so P6 goes to 8
 * and P7 to 9.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace IXNEREN.Simuland4.Devices
{
    public class Device2G204ECA : Device2G214E
    {
        public Device2G204ECA()
            : base()
        {
        }

        public Device2G204ECA(int v)
            : base(v)
        {
        }

        public Device2G204ECA(int v, string con)
            : base(v, con)
        {
        }

        public Device2G204ECA(int v, Connection con)
            : base(v, con)
        {
        }

        protected override void InitConfig()
        {
            base.InitConfig();
            // SingleOrDefault lets this pass when the base added no BusBaseConfig, but it throws
            // if the base added more than one.
            Configs.Remove(Configs.OfType<BusBaseConfig>().SingleOrDefault());
            // Version 41 and up gets V41, 24 to 40 gets V24, and 22 and 23 get V22. Below 22 the
            // device ends up with no bus config.
            if (Version >= 41)
            {
                CfgCreatorBusSwitchEcaV41 cc = new CfgCreatorBusSwitchEcaV41();
                AddFromCreator(cc);
            }
            else if (Version >= 24)
            {
                CfgCreatorBusSwitchEcaV24 c24 = new CfgCreatorBusSwitchEcaV24();
                AddFromCreator(c24);
            }
            else if (Version >= 22)
            {
                CfgCreatorBusSwitchEcaV22 c22 = new CfgCreatorBusSwitchEcaV22();
                AddFromCreator(c22);
            }
        }
        protected override int TotalInputsDev => 1;
        protected override int TotalOutputsDev => 1;
        public override int TotalPorts => 6;

        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort dd = null;

            // Indices 0–3 are PoE ports (v050 from Version 50, else v020), and indices 4 and 5 are
            // 1000X ports. Other indices return null.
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

        protected override string[] PortNames => new string[] { "P1", "P2", "P3", "P4", "P6", "P7" };
        protected override int[] PortRemap => new int[] { 0, 1, 2, 3, 8, 9 };
        protected override int CpuPortIdx => 10;
    }
}
