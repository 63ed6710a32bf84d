/*
 * Extends the 6165 SFP port creator with a newer SFP status type and a diagnostic config.
 * NewSfpStatus and NewDiagnosticConfig supply PortSfpStatusV071 and PortSfpDiagnosticConfig.
 * SetConfigRW binds these two by exact type, and every other config goes to
 * CfgCreatorPortSFP6165v064. Status properties are bound to PgmPortSfpStatus objects built from
 * PortIndex, a number, and a value type such as string, int, decimal or one of the Port* types.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPortSFP6165v071 : CfgCreatorPortSFP6165v064
    {
        public CfgCreatorPortSFP6165v071(int idx, int[] remap):
            base(idx, remap)
        {
        }

        protected override PortSfpBaseStatus NewSfpStatus()
        {
            return new PortSfpStatusV071();
        }

        protected override PortDiagnosticBaseConfig NewDiagnosticConfig()
        {
            return new PortSfpDiagnosticConfig();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (!c.GetType().Equals(typeof(PortSfpDiagnosticConfig))
                && !c.GetType().Equals(typeof(PortSfpStatusV071)))
            {
                base.SetConfigRW(c);
                return;
            }

            if (c.GetType().Equals(typeof(PortSfpDiagnosticConfig)))
            {
                PortSfpDiagnosticConfig cc = (PortSfpDiagnosticConfig)c;
                // The diagnostic flag is the only binding here made with PgmSnmpBool, built from
                // an OID string plus PortIndex rather than a per-port number.
                SetCfgRW.Invoke(() => cc.DiagnosticMgmtInterfaceEnabled, new IXNEREN.Simuland4.Devices.PgmSnmpBool(".1.3.6.1.4.1.38616.1.1.50.2.1.201", PortIndex));
            }
            else if (c.GetType().Equals(typeof(PortSfpStatusV071)))
            {
                PortSfpStatusV071 cc = (PortSfpStatusV071)c;
                // Baudrate and BaudrateExt share number 12 and differ only in the type passed, so
                // both properties come from the same source handled as two types.
                SetCfgRW.Invoke(() => cc.Baudrate, new IXNEREN.Simuland4.Devices.PgmPortSfpStatus(PortIndex, 12, typeof(PortSfpBaudrate)));
                SetCfgRW.Invoke(() => cc.BaudrateExt, new IXNEREN.Simuland4.Devices.PgmPortSfpStatus(PortIndex, 12, typeof(PortSfpBaudrateExt)));
                // VendorName, ProductName, Revision, Serial and DateCode pass typeof(string);
                // VendorOUI, WaveLength, DiagMonMode and EnhancedOpt pass typeof(int).
                SetCfgRW.Invoke(() => cc.VendorName, new IXNEREN.Simuland4.Devices.PgmPortSfpStatus(PortIndex, 20, typeof(string)));
                SetCfgRW.Invoke(() => cc.VendorOUI, new IXNEREN.Simuland4.Devices.PgmPortSfpStatus(PortIndex, 37, typeof(int)));
                SetCfgRW.Invoke(() => cc.ProductName, new IXNEREN.Simuland4.Devices.PgmPortSfpStatus(PortIndex, 40, typeof(string)));
                SetCfgRW.Invoke(() => cc.Revision, new IXNEREN.Simuland4.Devices.PgmPortSfpStatus(PortIndex, 56, typeof(string)));
                SetCfgRW.Invoke(() => cc.WaveLength, new IXNEREN.Simuland4.Devices.PgmPortSfpStatus(PortIndex, 60, typeof(int)));
                SetCfgRW.Invoke(() => cc.Serial, new IXNEREN.Simuland4.Devices.PgmPortSfpStatus(PortIndex, 68, typeof(string)));
                SetCfgRW.Invoke(() => cc.DateCode, new IXNEREN.Simuland4.Devices.PgmPortSfpStatus(PortIndex, 84, typeof(string)));
                SetCfgRW.Invoke(() => cc.DiagMonMode, new IXNEREN.Simuland4.Devices.PgmPortSfpStatus(PortIndex, 92, typeof(int)));
                SetCfgRW.Invoke(() => cc.EnhancedOpt, new IXNEREN.Simuland4.Devices.PgmPortSfpStatus(PortIndex, 93, typeof(int)));
                // State is bound with 10, below the identity fields, and the DMI properties use
                // the consecutive run 220 to 227.
                SetCfgRW.Invoke(() => cc.State, new IXNEREN.Simuland4.Devices.PgmPortSfpStatus(PortIndex, 10, typeof(PortSfpState)));
                SetCfgRW.Invoke(() => cc.DMIStatus, new IXNEREN.Simuland4.Devices.PgmPortSfpStatus(PortIndex, 220, typeof(PortSfpDMIStatus)));
                // Each DMI reading, including the _dB variants of Tx and Rx power, passes
                // typeof(decimal); only DMIStatus uses PortSfpDMIStatus instead.
                SetCfgRW.Invoke(() => cc.DMITemperature, new IXNEREN.Simuland4.Devices.PgmPortSfpStatus(PortIndex, 221, typeof(decimal)));
                SetCfgRW.Invoke(() => cc.DMIVoltage, new IXNEREN.Simuland4.Devices.PgmPortSfpStatus(PortIndex, 222, typeof(decimal)));
                SetCfgRW.Invoke(() => cc.DMITxBiasCurrent, new IXNEREN.Simuland4.Devices.PgmPortSfpStatus(PortIndex, 223, typeof(decimal)));
                SetCfgRW.Invoke(() => cc.DMITxPower, new IXNEREN.Simuland4.Devices.PgmPortSfpStatus(PortIndex, 224, typeof(decimal)));
                SetCfgRW.Invoke(() => cc.DMITxPower_dB, new IXNEREN.Simuland4.Devices.PgmPortSfpStatus(PortIndex, 225, typeof(decimal)));
                SetCfgRW.Invoke(() => cc.DMIRxPower, new IXNEREN.Simuland4.Devices.PgmPortSfpStatus(PortIndex, 226, typeof(decimal)));
                SetCfgRW.Invoke(() => cc.DMIRxPower_dB, new IXNEREN.Simuland4.Devices.PgmPortSfpStatus(PortIndex, 227, typeof(decimal)));
            }
        }
    }
}
