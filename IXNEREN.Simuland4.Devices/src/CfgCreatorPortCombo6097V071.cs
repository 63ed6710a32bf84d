/*
 * Extends the V064 combo port creator with SFP diagnostics. It adds a diagnostic config bound to
 * an SNMP boolean and a richer SFP status with module state and DMI readings. NewSfpStatus now
 * returns PortSfpStatusV071, and matching is on the exact type, so the V064 PortSfpStatus branch
 * does not bind the objects created here; this class binds the shared SFP fields itself. All other
 * objects go on to the V064 creator.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPortCombo6097V071 : CfgCreatorPortCombo6097V064
    {
        // Constructor (for 6097 2.x general combo port)
        public CfgCreatorPortCombo6097V071(int idx, int[] remap) : base(idx, remap) { }

        protected override PortSfpBaseStatus NewSfpStatus() { return new PortSfpStatusV071(); }
        /// <summary>
        /// The diagnostic config is created for every port of this class, with no feature flag.
        /// </summary>
        protected override PortDiagnosticBaseConfig NewDiagnosticConfig() { return new PortSfpDiagnosticConfig(); }

        // Delegating Read/Write Methods
        protected override void SetConfigRW(BaseConfig c)
        {
            // port diagnostic control v06
            if (c.GetType().Equals(typeof(PortSfpDiagnosticConfig)))
            {
                PortSfpDiagnosticConfig cc = (PortSfpDiagnosticConfig)c;

                // A fixed SNMP object identifier is used, with PortIndex selecting the port
                // instance.
                SetCfgRW(() => cc.DiagnosticMgmtInterfaceEnabled, new PgmSnmpBool(".1.3.6.1.4.1.38616.1.1.50.2.1.201", PortIndex));
                return;
            }

            // The order of the two branches does not matter, because each test is an exact type
            // match.
            if (c.GetType().Equals(typeof(PortSfpStatusV071)))
            {
                PortSfpStatusV071 cc = (PortSfpStatusV071)c;

                // The first eleven bindings repeat the V064 PortSfpStatus branch, including both
                // baud-rate fields reading the single BaudRate entry.
                SetCfgRW(() => cc.Baudrate, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.BaudRate, typeof(PortSfpBaudrate)));
                SetCfgRW(() => cc.BaudrateExt, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.BaudRate, typeof(PortSfpBaudrateExt)));
                SetCfgRW(() => cc.VendorName, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.VendorName, typeof(string)));
                SetCfgRW(() => cc.VendorOUI, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.VendorOUI, typeof(int)));
                SetCfgRW(() => cc.ProductName, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.ProductName, typeof(string)));
                SetCfgRW(() => cc.Revision, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.Revision, typeof(string)));
                SetCfgRW(() => cc.WaveLength, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.WaveLength, typeof(int)));
                SetCfgRW(() => cc.Serial, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.Serial, typeof(string)));
                SetCfgRW(() => cc.DateCode, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.DateCode, typeof(string)));
                SetCfgRW(() => cc.DiagMonMode, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.DiagMonMode, typeof(int)));
                SetCfgRW(() => cc.EnhancedOpt, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.EnhancedOpt, typeof(int)));

                // State and DMIStatus are read into enum types. The DMI measurements, including
                // the two _dB power values, are read as decimal.
                SetCfgRW(() => cc.State, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.State, typeof(PortSfpState)));
                SetCfgRW(() => cc.DMIStatus, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.DMIStatus, typeof(PortSfpDMIStatus)));
                SetCfgRW(() => cc.DMITemperature, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.DMITemperature, typeof(decimal)));
                SetCfgRW(() => cc.DMIVoltage, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.DMIVoltage, typeof(decimal)));
                SetCfgRW(() => cc.DMITxBiasCurrent, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.DMITxBiasCurrent, typeof(decimal)));
                SetCfgRW(() => cc.DMITxPower, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.DMITxPower, typeof(decimal)));
                SetCfgRW(() => cc.DMITxPower_dB, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.DMITxPower_dB, typeof(decimal)));
                SetCfgRW(() => cc.DMIRxPower, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.DMIRxPower, typeof(decimal)));
                SetCfgRW(() => cc.DMIRxPower_dB, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.DMIRxPower_dB, typeof(decimal)));
                return;
            }

            // bypass
            base.SetConfigRW(c);
        }
    }
}
