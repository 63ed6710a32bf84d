/*
 * Models a ten-port ring-capable device (G1–G8 copper, X1–X2 SFP) and exposes its rings through
 * IRingList. InitConfig replaces the base ring entries with five rings and then wraps Configs in a
 * RingList. AddExtension swaps the single ring trap table for one table per ring. Port creators
 * and UNI remapping depend on version bands with thresholds at 64, 67 and 73.
 */
using IXNEREN.Share;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace IXNEREN.Simuland4.Devices
{
    class Device20G2X80F : Device2G2S30F, IRingList
    {
        public Device20G2X80F() : base() { }
        public Device20G2X80F(int v) : base(v) { }
        public Device20G2X80F(int v, string con) : base(v, con) { }
        public Device20G2X80F(int v, Connection con) : base(v, con) { }
        /// <summary>
        /// Stays null until InitConfig has run; Rings returns it as is.
        /// </summary>
        private RingList _rings;

        public RingList Rings { get { return _rings; } }
        /// <summary>
        /// Reports NONE when no TopologyMode object exists, rather than dereferencing null.
        /// </summary>
        TopologyMode IRingList.Mode { get { return TopologyMode != null ? TopologyMode.Mode : Simuland4.Devices.TopologyMode.NONE; } }

        protected override void InitConfig()
        {
            base.InitConfig();

            // Clears the base ring entries before the five rings are added, so no duplicate ring
            // entries remain.
            Configs.RemoveAll(x => x is RingBaseConfig);
            Configs.RemoveAll(x => x is RingBaseStatus);
            Configs.RemoveAll(x => x is RingBaseIdxStatus);

            for (int i = 0; i < 5; ++i)
            {
                var cr = new CfgCreatorRing10V54(i, true);
                AddFromCreator(cr);
            }
            // Built only after all five creators have added their entries, so the list sees every
            // ring.
            _rings = new RingList(Configs);
        }
        protected override void AddExtension()
        {
            base.AddExtension();

            // Każdy ring musi mieć własną tabele
            Configs.Remove(Configs.OfType<RingTrapTableConfig>().SingleOrDefault());
            for (int i = 0; i < 5; ++i)
            {
                // Labels are one-based: i = 0 gives "RING 1" and i = 4 gives "RING 5".
                var cr = new CfgCreatorTrapRing(i, string.Format("RING {0}", i + 1));
                AddFromCreator(cr);
            }
        }
        public override int TotalPorts => 10;

        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort cr = null;
            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                    // Bands: 73 and up, 67–72, 64–66, below 64. For example, Version 70 gets the
                    // v067 creator.
                    if (Version >= 73)
                        cr = new CfgCreatorPort1000TS6393V070(idx, PortRemap, true, true);
                    else if (Version >= 67)
                        cr = new CfgCreatorPort1000T6393v067(idx, PortRemap);
                    else if (Version >= 64)
                        cr = new CfgCreatorPort1000T6393v064(idx, PortRemap);
                    else
                        cr = new CfgCreatorPort1000T6393v063(idx, PortRemap);
                    break;
                case 8:
                case 9:
                    // The SFP ports use the same version bands as the copper ports above.
                    if (Version >= 73)
                        cr = new CfgCreatorPortSFP10G6393v071(idx, PortRemap);
                    else if (Version >= 67)
                        cr = new CfgCreatorPortSFP10G6393v067(idx, PortRemap);
                    else if (Version >= 64)
                        cr = new CfgCreatorPortSFP10G6393v064(idx, PortRemap);
                    else
                        cr = new CfgCreatorPortSFP10G6393v063(idx, PortRemap);
                    break;
                // Indices outside 0–9 return null.
                default:
                    break;
            }
            return cr;
        }

        protected override string[] PortNames => new string[] { "G1", "G2", "G3", "G4", "G5", "G6", "G7", "G8", "X1", "X2" };

        /// <summary>
        /// Before version 73 the remap is fixed and one-based, so index 0 maps to 1 and X2 (index
        /// 9) maps to 10.
        /// </summary>
        protected override int[] PortRemap => UseUNI ? PortRemapUni : new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };

        public override IxnerenRing[] PortsForRing
        {
            get
            {
                // All ten ports are offered as ring ports.
                return PopulateRings("G1", "G2", "G3", "G4", "G5", "G6", "G7", "G8", "X1", "X2");
            }
        }
        protected override bool EnabledInitialPriority
        {
            get
            {
                // Enabled from version 64.
                return Version >= 64 ? true : false;
            }
        }
        protected override bool UseUNI
        {
            get
            {
                return Version >= 73 ? true : false;
            }
        }
        protected override TemperatureSensors AvailableTemperatureSensors
        {
            get
            {
                return TemperatureSensors.PCB | TemperatureSensors.Chip;
            }
        }
        protected override Fans AvailableFans
        {
            get
            {
                return Fans.Chip_Fan;
            }
        }
    }
}
