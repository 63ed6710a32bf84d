using IXNEREN.Simuland4.Devices;
using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Class for customization of Port Configuration Options in 6097v071
    /// </summary>
    public class CfgCreatorPortSFP100Fx6097v071 : CfgCreatorPortSFP100Fx6097v064
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="idx">Current FE or GE port index value</param>
        /// <param name="remap">Array to remap mib port index --> port index table</param>
        public CfgCreatorPortSFP100Fx6097v071(int idx, int[] remap)
            : base(idx, remap)
        {
        }

        /// <summary>
        /// Creating Port Status of SFP Port Module
        /// </summary>
        /// <returns>Inherited Class of Port Status of SFP Port Module</returns>
        protected override PortSfpBaseStatus NewSfpStatus()
        {
            // From v071 the SFP status adds state and diagnostic readings to the v055 set of
            // transceiver fields.
            return new PortSfpStatusV071();
        }

        /// <summary>
        /// Creating Port Diagnostic Config for SFP Port
        /// </summary>
        /// <returns>Inherited Class of Port Diagnostic Base Config suitable for SFP Port</returns>
        protected override PortDiagnosticBaseConfig NewDiagnosticConfig()
        {
            // Adds a diagnostic module that v064 does not build, enabling the diagnostic interface
            // over SNMP.
            return new PortSfpDiagnosticConfig();
        }

        /// <summary>
        /// Creating Module for Configure 6097v071 SFP Port (using SNMP)
        /// </summary>
        /// <param name="c">Configuration Module for Configure with Configured Parameters</param>
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortSfpDiagnosticConfig)))
            {
                PortSfpDiagnosticConfig cc = (PortSfpDiagnosticConfig)c;
                // The object is indexed by PortIndex, the same index the SNMP status readings use.
                SetCfgRW(() => cc.DiagnosticMgmtInterfaceEnabled, new PgmSnmpBool(".1.3.6.1.4.1.38616.1.1.50.2.1.201", PortIndex));
                return;
            }
            if (c.GetType().Equals(typeof(PortSfpStatusV071)))
            {
                PortSfpStatusV071 cc = (PortSfpStatusV071)c;
                // Baudrate and BaudrateExt read the same field 12, decoded as two different types.
                SetCfgRW(() => cc.Baudrate, new PgmPortSfpStatus(PortIndex, 12, typeof(PortSfpBaudrate)));
                SetCfgRW(() => cc.BaudrateExt, new PgmPortSfpStatus(PortIndex, 12, typeof(PortSfpBaudrateExt)));
                SetCfgRW(() => cc.VendorName, new PgmPortSfpStatus(PortIndex, 20, typeof(string)));
                SetCfgRW(() => cc.VendorOUI, new PgmPortSfpStatus(PortIndex, 37, typeof(int)));
                SetCfgRW(() => cc.ProductName, new PgmPortSfpStatus(PortIndex, 40, typeof(string)));
                SetCfgRW(() => cc.Revision, new PgmPortSfpStatus(PortIndex, 56, typeof(string)));
                SetCfgRW(() => cc.WaveLength, new PgmPortSfpStatus(PortIndex, 60, typeof(int)));
                SetCfgRW(() => cc.Serial, new PgmPortSfpStatus(PortIndex, 68, typeof(string)));
                SetCfgRW(() => cc.DateCode, new PgmPortSfpStatus(PortIndex, 84, typeof(string)));
                SetCfgRW(() => cc.DiagMonMode, new PgmPortSfpStatus(PortIndex, 92, typeof(int)));
                SetCfgRW(() => cc.EnhancedOpt, new PgmPortSfpStatus(PortIndex, 93, typeof(int)));
                // State and the DMI readings from 220 on are what PortSfpStatusV071 adds over the
                // v055 field list.
                SetCfgRW(() => cc.State, new PgmPortSfpStatus(PortIndex, 10, typeof(PortSfpState)));
                SetCfgRW(() => cc.DMIStatus, new PgmPortSfpStatus(PortIndex, 220, typeof(PortSfpDMIStatus)));
                // DMI readings are typed decimal because they are fractional measurements, unlike
                // the int and string identity fields.
                SetCfgRW(() => cc.DMITemperature, new PgmPortSfpStatus(PortIndex, 221, typeof(decimal)));
                SetCfgRW(() => cc.DMIVoltage, new PgmPortSfpStatus(PortIndex, 222, typeof(decimal)));
                SetCfgRW(() => cc.DMITxBiasCurrent, new PgmPortSfpStatus(PortIndex, 223, typeof(decimal)));
                SetCfgRW(() => cc.DMITxPower, new PgmPortSfpStatus(PortIndex, 224, typeof(decimal)));
                // Each power reading is mapped twice, a raw value and a dB value from separate
                // fields.
                SetCfgRW(() => cc.DMITxPower_dB, new PgmPortSfpStatus(PortIndex, 225, typeof(decimal)));
                SetCfgRW(() => cc.DMIRxPower, new PgmPortSfpStatus(PortIndex, 226, typeof(decimal)));
                SetCfgRW(() => cc.DMIRxPower_dB, new PgmPortSfpStatus(PortIndex, 227, typeof(decimal)));
                return;
            }

            // Unmatched types fall back to the 100Fx v064 control mapping and the SFP mappings
            // above it.
            base.SetConfigRW(c);
        }
    }
}
