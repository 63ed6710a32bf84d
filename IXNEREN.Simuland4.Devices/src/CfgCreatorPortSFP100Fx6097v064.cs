using IXNEREN.Simuland4.Devices;
using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Class for customization of Port Configuration Options in 6097v064
    /// </summary>
    public class CfgCreatorPortSFP100Fx6097v064 : CfgCreatorPortSFP6097v064
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="idx">Current FE or GE port index value</param>
        /// <param name="remap">Array to remap mib port index --> port index table</param>
        public CfgCreatorPortSFP100Fx6097v064(int idx, int[] remap)
            : base(idx, remap)
        {
        }

        /// <summary>
        /// Creating Port Control Config Module for 6097v064 Port
        /// </summary>
        /// <returns>Inherited Class of Port Control Base Config suitable for 6097v064 Port</returns>
        protected override PortControlBaseConfig NewControl()
        {
            // The 100Fx port exposes only power-down control, so this config type replaces the
            // v064 SFP control that also maps auto-negotiation.
            return new PortControlSfp100FxConfig();
        }

        /// <summary>
        /// Creating Module for Configure 6097 Port (using SNMP)
        /// </summary>
        /// <param name="c">Configuration Module for Configure with Configured Parameters</param>
        protected override void SetConfigRW(BaseConfig c)
        {
            // Exact type match, not "is": a subclass of this config would skip this branch and
            // fall through to the base mappings.
            if (c.GetType().Equals(typeof(PortControlSfp100FxConfig)))
            {
                PortControlSfp100FxConfig cc = (PortControlSfp100FxConfig)c;
                // Only PowerDown is mapped; the parent's AutoNeg mapping never applies because
                // this branch returns before calling the base.
                SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(PortIndex, 2));
                return;
            }

            // Any other config type keeps the v064 SFP mappings, including status, statistics and
            // SFP details.
            base.SetConfigRW(c);
        }
    }
}
