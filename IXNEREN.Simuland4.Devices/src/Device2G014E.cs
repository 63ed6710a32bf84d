/*
 * Models a five-port device on Device2G214E: four PoE ports P1–P4 and one gigabit P5. InitConfig
 * runs the base setup and then removes the ring config, the ring status and, when there is exactly
 * one, the ring trap table. Port creators follow version bands at 20 and 50. PortsForRing names
 * only P4 and P5.
 */
using IXNEREN.Share;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Pierwotna wersja 50
    /// </summary>
    public class Device2G014E : Device2G214E
    {
        public Device2G014E() : base() { }
        public Device2G014E(int v) : base(v) { }
        public Device2G014E(int v, string con) : base(v, con) { }
        public Device2G014E(int v, Connection con) : base(v, con) { }

        protected override void InitConfig()
        {
            base.InitConfig();

            // SingleOrDefault throws if more than one matching entry exists.
            Configs.Remove(Configs.OfType<RingIxnerenConfig>().SingleOrDefault());
            Configs.Remove(Configs.OfType<RingIxnerenStatus>().SingleOrDefault());

            // The count check keeps Single from throwing when there is none. With two or more
            // tables, none is removed.
            if (Configs.OfType<RingTrapTableConfig>().Count() == 1)
                Configs.Remove(Configs.OfType<RingTrapTableConfig>().Single());
        }

        public override int TotalPorts => 5;

        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort cr = null;
            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    // Bands: 50 and up, 20–49, below 20.
                    if (Version >= 50)
                        cr = new CfgCreatorPort100TxPoe6097v050(idx, PortRemap);
                    else if (Version >= 20)
                        cr = new CfgCreatorPort100TxPoe6097v020(idx, PortRemap);
                    else
                        cr = new CfgCreatorPort100TxPoe6097(idx, PortRemap);
                    break;
                case 4:
                    if (Version >= 50)
                        cr = new CfgCreatorPort1000T6097v050(idx, PortRemap);
                    else
                        cr = new CfgCreatorPort1000T6097(idx, PortRemap);
                    break;
            }

            return cr;
        }

        protected override string[] PortNames => new string[] { "P1", "P2", "P3", "P4", "P5" };

        /// <summary>
        /// Indices 0–3 keep their numbers, and P5 (index 4) maps to 10.
        /// </summary>
        protected override int[] PortRemap => new int[] { 0, 1, 2, 3, 10 };

        public override IxnerenRing[] PortsForRing
        {
            get
            {
                // Only the last two ports, P4 and P5, can take part in a ring.
                return PopulateRings("P4", "P5");
            }
        }
    }
}
