using IXNEREN.Simuland4.Devices;
using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Class for customization of Port Configuration Options in 6097v055
    /// Entity: Port at any index with type 1000X (Fiber Port)
    /// </summary>
    public class CfgCreatorPortSFP6097v055 : CfgCreatorPort1000X6097v055
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="idx">Current port index value</param>
        /// <param name="remap">Array to remap mib port index --> port index table</param>
        public CfgCreatorPortSFP6097v055(int idx, int[] remap)
            : base(idx, remap)
        {
        }

        /// <summary>
        /// Creating Port Status of SFP Port Module
        /// </summary>
        /// <returns>Inherited Class of Port Status of SFP Port Module</returns>
        protected override PortSfpBaseStatus NewSfpStatus()
        {
            // Basic SFP status carries only the transceiver identity fields, with no state or DMI
            // readings.
            return new PortSfpStatus();
        }

        /// <summary>
        /// Creating Port Status of Port Module
        /// </summary>
        /// <returns>Inherited Class of Port Status of Port Module</returns>  
        protected override PortBaseStatus NewStatus()
        {
            // PortStatusSfp reads link and speed over the port control SNMP table rather than a
            // status table.
            return new PortStatusSfp();
        }

        /// <summary>
        /// Creating Module for Configure 6097v055 SFP Port (using SNMP)
        /// </summary>
        /// <param name="c">Configuration Module for Configure with Configured Parameters</param>
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortSfpStatus)))
            {
                PortSfpStatus cc = (PortSfpStatus)c;
                // Both baud rate properties come from field 12, decoded into two types.
                SetCfgRW(() => cc.Baudrate,       new PgmPortSfpStatus(PortIndex, 12, typeof(PortSfpBaudrate)));
                SetCfgRW(() => cc.BaudrateExt,    new PgmPortSfpStatus(PortIndex, 12, typeof(PortSfpBaudrateExt)));
                SetCfgRW(() => cc.VendorName,     new PgmPortSfpStatus(PortIndex, 20, typeof(string)));
                SetCfgRW(() => cc.VendorOUI,      new PgmPortSfpStatus(PortIndex, 37, typeof(int)));
                SetCfgRW(() => cc.ProductName,    new PgmPortSfpStatus(PortIndex, 40, typeof(string)));
                SetCfgRW(() => cc.Revision,       new PgmPortSfpStatus(PortIndex, 56, typeof(string)));
                SetCfgRW(() => cc.WaveLength,     new PgmPortSfpStatus(PortIndex, 60, typeof(int)));
                SetCfgRW(() => cc.Serial,         new PgmPortSfpStatus(PortIndex, 68, typeof(string)));
                SetCfgRW(() => cc.DateCode,       new PgmPortSfpStatus(PortIndex, 84, typeof(string)));
                SetCfgRW(() => cc.DiagMonMode,    new PgmPortSfpStatus(PortIndex, 92, typeof(int)));
                SetCfgRW(() => cc.EnhancedOpt,    new PgmPortSfpStatus(PortIndex, 93, typeof(int)));
                return;
            }
            if (c.GetType().Equals(typeof(PortStatusSfp)))
            {
                PortStatusSfp cc = (PortStatusSfp)c;
                // Link and speed share the port control SNMP table with the control settings, at
                // fields 12 and 10.
                SetCfgRW(() => cc.Link,             new PgmPortControlSNMP(PortIndex, 12));
                // Speed is decoded with the 1000T speed type even on this fibre port.
                SetCfgRW(() => cc.Speed,            new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed1000T)));
                return;
            }

            // Other config types fall back to the 1000X port mappings.
            base.SetConfigRW(c);
        }
    }
}
