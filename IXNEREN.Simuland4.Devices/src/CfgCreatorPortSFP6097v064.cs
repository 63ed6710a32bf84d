using IXNEREN.Simuland4.Devices;
using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Class for customization of Port Configuration Options in 6097v064
    /// Entity: Port at any index with type 1000X (Fiber Port)
    /// </summary>
    public class CfgCreatorPortSFP6097v064 : CfgCreatorPortSFP6097v057
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="idx">Current port index value</param>
        /// <param name="remap">Array to remap mib port index --> port index table</param>
        public CfgCreatorPortSFP6097v064(int idx, int[] remap)
            : base(idx, remap)
        {
        }

        /// <summary>
        /// Creating Port Control Config Module for 6097v064 Port
        /// </summary>
        /// <returns>Inherited Class of Port Control Base Config suitable for 6097v064 Port</returns>
        protected override PortControlBaseConfig NewControl()
        {
            // v064 drops the advertise flags and keeps only power-down and auto-negotiation.
            return new PortControlSfpConfigV064();
        }

        /// <summary>
        /// Creating Port Status of Port Module
        /// </summary>
        /// <returns>Inherited Class of Port Status of Port Module</returns>  
        protected override PortBaseStatus NewStatus()
        {
            // v064 status adds an auto-negotiation done flag and reads speed from a different
            // field than v055.
            return new PortStatusSFPV064();
        }

        /// <summary>
        /// Creating Module for Configure 6097v064 SFP Port (using SNMP)
        /// </summary>
        /// <param name="c">Configuration Module for Configure with Configured Parameters</param>
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortControlSfpConfigV064)))
            {
                PortControlSfpConfigV064 cc = (PortControlSfpConfigV064)c;
                SetCfgRW(() => cc.PowerDown,      new PgmPortControlSNMP(PortIndex, 2));
                SetCfgRW(() => cc.AutoNeg,        new PgmPortControlSNMP(PortIndex, 9));
                return;
            }
            if (c.GetType().Equals(typeof(PortStatusSFPV064)))
            {
                PortStatusSFPV064 cc = (PortStatusSFPV064)c;
                // Link state changes at any time, so caching is off and each read goes to the
                // device.
                cc.SetReadCache(false);
                SetCfgRW(() => cc.Link,           new PgmPortControlSNMP(PortIndex, 12));
                SetCfgRW(() => cc.AnDone,         new PgmPortControlSNMP(PortIndex, 14));
                // Speed moves from field 10 in v055 to field 15 here, with a different speed type.
                SetCfgRW(() => cc.Speed,          new PgmPortControlSNMP(PortIndex, 15, typeof(PortSpeedStatus)));
                return;
            }

            // Other types, such as statistics and SFP details, keep the v057 and v055 mappings.
            base.SetConfigRW(c);
        }
    }
}
