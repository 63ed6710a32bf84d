using IXNEREN.Simuland4.Devices;
using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Class for customization of Port Configuration Options in 6097v071
    /// </summary>
    public class CfgCreatorPortSFP100Fx6097v071_UNI : CfgCreatorPortSFP100Fx6097v064_UNI
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="idx">Current FE or GE port index value</param>
        /// <param name="remap">Array to remap mib port index --> port index table</param>
        public CfgCreatorPortSFP100Fx6097v071_UNI(int idx, int[] remap)
            : base(idx, remap)
        {
        }

        /// <summary>
        /// Creating Port Status of SFP Port Module
        /// </summary>
        /// <returns>Inherited Class of Port Status of SFP Port Module</returns>
        protected override PortSfpBaseStatus NewSfpStatus()
        {
            // This duplicates the v071 status and diagnostic mappings because the class derives
            // from the v064 UNI creator, not from the v071 one.
            return new PortSfpStatusV071();
        }

        /// <summary>
        /// Creating Port Diagnostic Config for SFP Port
        /// </summary>
        /// <returns>Inherited Class of Port Diagnostic Base Config suitable for SFP Port</returns>
        protected override PortDiagnosticBaseConfig NewDiagnosticConfig()
        {
            // The diagnostic module is built here as in the non-UNI v071 creator.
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
                // Diagnostics stay on SNMP even in the UNI variant; only rate, VLAN, ATU and
                // mirror go through the UNI interface.
                SetCfgRW(() => cc.DiagnosticMgmtInterfaceEnabled, new PgmSnmpBool(".1.3.6.1.4.1.38616.1.1.50.2.1.201", PortIndex));
                return;
            }
            if (c.GetType().Equals(typeof(PortSfpStatusV071)))
            {
                PortSfpStatusV071 cc = (PortSfpStatusV071)c;
                // Field 12 is decoded twice, once per baud rate type.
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
                // State and the DMI fields from 220 to 227 are the v071 additions.
                SetCfgRW(() => cc.State, new PgmPortSfpStatus(PortIndex, 10, typeof(PortSfpState)));
                SetCfgRW(() => cc.DMIStatus, new PgmPortSfpStatus(PortIndex, 220, typeof(PortSfpDMIStatus)));
                SetCfgRW(() => cc.DMITemperature, new PgmPortSfpStatus(PortIndex, 221, typeof(decimal)));
                SetCfgRW(() => cc.DMIVoltage, new PgmPortSfpStatus(PortIndex, 222, typeof(decimal)));
                SetCfgRW(() => cc.DMITxBiasCurrent, new PgmPortSfpStatus(PortIndex, 223, typeof(decimal)));
                SetCfgRW(() => cc.DMITxPower, new PgmPortSfpStatus(PortIndex, 224, typeof(decimal)));
                SetCfgRW(() => cc.DMITxPower_dB, new PgmPortSfpStatus(PortIndex, 225, typeof(decimal)));
                SetCfgRW(() => cc.DMIRxPower, new PgmPortSfpStatus(PortIndex, 226, typeof(decimal)));
                SetCfgRW(() => cc.DMIRxPower_dB, new PgmPortSfpStatus(PortIndex, 227, typeof(decimal)));
                return;
            }

            // Other types go to the v064 UNI mappings, then to the 100Fx SNMP control.
            base.SetConfigRW(c);
        }
    }
}
