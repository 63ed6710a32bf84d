/*
 * Extends Device20G2X80F with combo-port creators on indices 0–7. From version 72 it also switches
 * the SFP creator, UNI remapping and a 64-entry VLAN count. Below 72, the SFP ports, UseUNI and
 * TotalVlan fall back to the parent's version logic.
 */
using IXNEREN.Share;
using System.Diagnostics.CodeAnalysis;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// v071  8x S-Oras 2 i 2 SFP
    ///       + dodane ESMC 
    /// v072  8x S-Oras 2 i 2 SFP
    ///       + dodane ESMC
    ///       + zmiana obsługi ReqSourceClockId (2.2k, 01.392, 01.58, H4, Konwerter)
    /// </summary>
    class Device20G2X8C0F : Device20G2X80F
    {
        public Device20G2X8C0F() : base() { }
        public Device20G2X8C0F(int v) : base(v) { }
        public Device20G2X8C0F(int v, string con) : base(v, con) { }
        public Device20G2X8C0F(int v, Connection con) : base(v, con) { }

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
                    // Bands: 72 and up, exactly 71, 67–70, below 67.
                    if (Version >= 72)
                        cr = new CfgCreatorPortCombo6393v072(idx, PortRemap);
                    else if (Version >= 71)
                        cr = new CfgCreatorPortCombo6393v071(idx, PortRemap);
                    else if (Version >= 67)
                        cr = new CfgCreatorPortCombo6393v067(idx, PortRemap);
                    else
                        cr = new CfgCreatorPortCombo6393v065(idx, PortRemap);
                    break;
                case 8:
                case 9:
                    // Below 72 the parent decides. For example, Version 71 gets the parent's v067
                    // SFP creator, because 71 is under its 73 threshold.
                    if (Version >= 72)
                        cr = new CfgCreatorPortSFP10G6393v071(idx, PortRemap);
                    else
                        cr = base.NewPortCfgCreator(idx);
                    break;
                default:
                    // Returns null directly for indices outside 0–9.
                    return null;
            }
            return cr;
        }

        /// <summary>
        /// Port 8,9 czyli ReqSourceClockId 1,5 na SFP zaczyna pracować od wersji 72
        /// </summary>
        protected override bool UseUNI
        {
            get
            {
                // The parent turns UNI on only at 73, so this moves it to 72. The parent's
                // PortRemap reads UseUNI, so from 72 the ports use PortRemapUni instead of the
                // fixed 1–10 map.
                return Version >= 72 ? true : base.UseUNI;
            }
        }
        protected override int TotalVlan
        {
            get
            {
                // 64 from version 72; below that the inherited value.
                return Version >= 72 ? 64 : base.TotalVlan;
            }
        }
    }
}
