/*
 * Adds SFP diagnostics to v067: NewSfpStatus returns PortSfpStatusV071, NewDiagnosticConfig
 * returns PortSfpDiagnosticConfig, and SetConfigRW binds both. The diagnostic flag is bound as an
 * SNMP boolean at a fixed object identifier for the port. The extended SFP status goes through
 * PgmPortSfpStatus with a type per field. Everything else is handled higher in the chain.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPortSFP2X124v071 : CfgCreatorPortSFP2X124v067
    {
        public CfgCreatorPortSFP2X124v071(int idx, int[] remap) : base(idx, remap)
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
            if (c.GetType().Equals(typeof(PortSfpDiagnosticConfig)))
            {
                var cc = (PortSfpDiagnosticConfig)c;
                // PgmSnmpBool takes a full object identifier string plus PortIndex, unlike the
                // other sources here, which take only index numbers.
                SetCfgRW(() => cc.DiagnosticMgmtInterfaceEnabled, new PgmSnmpBool(".1.3.6.1.4.1.38616.1.1.50.2.1.201", PortIndex));
            }
            else if (c.GetType().Equals(typeof(PortSfpStatusV071)))
            {
                var cc = (PortSfpStatusV071)c;
                // PortSfpStatusV071 is matched by exact type, so the base class's PortSfpStatus
                // branch never binds it. This block repeats those eleven bindings with the same
                // indices, then adds State and the DMI values.
                SetCfgRW(() => cc.Baudrate, new PgmPortSfpStatus(PortIndex, 12, typeof(PortSfpBaudrate)));
                // Baudrate and BaudrateExt both use index 12 and differ only in the type passed
                // with it.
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
                SetCfgRW(() => cc.State, new PgmPortSfpStatus(PortIndex, 10, typeof(PortSfpState)));
                // DMIStatus takes index 220 with its own type. The seven readings follow at 221 to
                // 227, each typed decimal, with each dB variant right after its power value.
                SetCfgRW(() => cc.DMIStatus, new PgmPortSfpStatus(PortIndex, 220, typeof(PortSfpDMIStatus)));
                SetCfgRW(() => cc.DMITemperature, new PgmPortSfpStatus(PortIndex, 221, typeof(decimal)));
                SetCfgRW(() => cc.DMIVoltage, new PgmPortSfpStatus(PortIndex, 222, typeof(decimal)));
                SetCfgRW(() => cc.DMITxBiasCurrent, new PgmPortSfpStatus(PortIndex, 223, typeof(decimal)));
                SetCfgRW(() => cc.DMITxPower, new PgmPortSfpStatus(PortIndex, 224, typeof(decimal)));
                SetCfgRW(() => cc.DMITxPower_dB, new PgmPortSfpStatus(PortIndex, 225, typeof(decimal)));
                SetCfgRW(() => cc.DMIRxPower, new PgmPortSfpStatus(PortIndex, 226, typeof(decimal)));
                SetCfgRW(() => cc.DMIRxPower_dB, new PgmPortSfpStatus(PortIndex, 227, typeof(decimal)));
            }
            else
                base.SetConfigRW(c);
        }

    }
}
