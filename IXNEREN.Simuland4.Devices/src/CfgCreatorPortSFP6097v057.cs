using IXNEREN.Simuland4.Devices;
using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Class for customization of Port Configuration Options in 6097v057 
    /// Entity: Port at any index with type 1000X (Fiber Port)
    /// </summary>
    public class CfgCreatorPortSFP6097v057 : CfgCreatorPortSFP6097v055
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="idx">Current port index value</param>        
        /// <param name="remap">Array to remap mib port index --> port index table</param>
        public CfgCreatorPortSFP6097v057(int idx, int[] remap)
            : base(idx, remap)
        {
        }

        /// <summary>
        /// Creating Port Control Config Module for 6097v057 GigaBit Port
        /// </summary>
        /// <returns>Inherited Class of Port Control Base Config suitable for 6097v057 GigaBit Port</returns>
        protected override PortControlBaseConfig NewControl()
        {
            // The fibre control maps power-down, auto-negotiation and every speed/duplex advertise
            // flag.
            return new PortControlFiberConfig();
        }

        /// <summary>
        /// Creating Port Statistics of Port Module
        /// </summary>
        /// <returns>Inherited Class of Port Statistics of Port Module</returns>
        protected override PortStatsBaseStatus NewStats()
        {
            // From v057 statistics come from a mix of the port stats table and the standard
            // interface table.
            return new PortStats6097StatusV057();
        }        

        /// <summary>
        /// Creating Module for Configure 6097v057 GigaBit Port (using SNMP)
        /// </summary>
        /// <param name="c">Configuration Module for Configure with Configured Parameters</param>
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortControlFiberConfig)))
            {
                PortControlFiberConfig cc = (PortControlFiberConfig)c;
                // Field 2 is power-down and 9 auto-negotiation; the advertise flags fill fields 3
                // to 8.
                SetCfgRW(() => cc.PowerDown,              new PgmPortControlSNMP(PortIndex, 2));
                SetCfgRW(() => cc.AutoNeg,                new PgmPortControlSNMP(PortIndex, 9));
                SetCfgRW(() => cc.Advertise1000Fdx,       new PgmPortControlSNMP(PortIndex, 3));
                SetCfgRW(() => cc.Advertise1000Hdx,       new PgmPortControlSNMP(PortIndex, 4));
                SetCfgRW(() => cc.Advertise100Fdx,        new PgmPortControlSNMP(PortIndex, 5));
                SetCfgRW(() => cc.Advertise100Hdx,        new PgmPortControlSNMP(PortIndex, 6));
                SetCfgRW(() => cc.Advertise10Fdx,         new PgmPortControlSNMP(PortIndex, 7));
                SetCfgRW(() => cc.Advertise10Hdx,         new PgmPortControlSNMP(PortIndex, 8));
                return;
            }
            if (c.GetType().Equals(typeof(PortStats6097StatusV057)))
            {
                PortStats6097StatusV057 cc = (PortStats6097StatusV057)c;
                // Read caching is turned off so the counters are fetched fresh on each read rather
                // than served from an old value.
                cc.SetReadCache(false);

                // Stats fields skip 3 and 5: totals use 2 and 4, then packet kinds run 6 to 11.
                SetCfgRW(() => cc.TotalIn,            new PgmPortStatsSNMP(PortIndex, 2));
                SetCfgRW(() => cc.TotalOut,           new PgmPortStatsSNMP(PortIndex, 4));
                SetCfgRW(() => cc.BroadcastIn,        new PgmPortStatsSNMP(PortIndex, 6));
                SetCfgRW(() => cc.BroadcastOut,       new PgmPortStatsSNMP(PortIndex, 7));
                SetCfgRW(() => cc.MulticastIn,        new PgmPortStatsSNMP(PortIndex, 8));
                SetCfgRW(() => cc.MulticastOut,       new PgmPortStatsSNMP(PortIndex, 9));
                SetCfgRW(() => cc.UnicastIn,          new PgmPortStatsSNMP(PortIndex, 10));
                SetCfgRW(() => cc.UnicastOut,         new PgmPortStatsSNMP(PortIndex, 11));
                // The interface table is indexed one higher than PortIndex, so port index 0 reads
                // interface row 1.
                SetCfgRW(() => cc.DiscardsIn,         new PgmIfTableSNMP(PortIndex + 1, 13));
                // Columns 13 to 15 and 19 to 20 are the standard in/out discard, error and unknown
                // protocol counters of the interface table.
                SetCfgRW(() => cc.ErrorIn,            new PgmIfTableSNMP(PortIndex + 1, 14));
                SetCfgRW(() => cc.UnknownProtosIn,    new PgmIfTableSNMP(PortIndex + 1, 15));
                SetCfgRW(() => cc.DiscardsOut,        new PgmIfTableSNMP(PortIndex + 1, 19));
                SetCfgRW(() => cc.ErrorsOut,          new PgmIfTableSNMP(PortIndex + 1, 20));
                return;
            }
            // Other types fall back to the v055 SFP status mappings.
            base.SetConfigRW(c);
        }
    }
}
