/*
 * Adds the same SFP diagnostic config and extended SFP status as the V071 combo creator, but on
 * top of the UNI V064 creator, so rate, VLAN, ATU and mirror settings keep their UNI accessors.
 * Because this class derives from the UNI line rather than from the V071 creator, it repeats the
 * V071 bindings in full. A change to either set must be copied to the other. Objects not matched
 * here go to the UNI V064 creator and then further up the chain.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPortCombo6097V071_UNI : CfgCreatorPortCombo6097V064_UNI
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CfgCreatorPortCombo6097V071_UNI"/> class for combo ports with UNI interface where direct register access is used.
        /// </summary>
        /// <param name="idx">The port index.</param>
        /// <param name="remap">The port remap array.</param>
        public CfgCreatorPortCombo6097V071_UNI(int idx, int[] remap) : base(idx, remap) { }

        protected override PortSfpBaseStatus NewSfpStatus() { return new PortSfpStatusV071(); }
        /// <summary>
        /// This config is created unconditionally, and it is the only object in this class bound
        /// through SNMP rather than through a port accessor.
        /// </summary>
        protected override PortDiagnosticBaseConfig NewDiagnosticConfig() { return new PortSfpDiagnosticConfig(); }

        // Delegating Read/Write Methods
        protected override void SetConfigRW(BaseConfig c)
        {
            // port diagnostic control v06
            if (c.GetType().Equals(typeof(PortSfpDiagnosticConfig)))
            {
                PortSfpDiagnosticConfig cc = (PortSfpDiagnosticConfig)c;

                // This uses the same object identifier and PortIndex as the V071 creator. The UNI
                // bindings elsewhere use PgmPortIndex, but the SFP and diagnostic bindings stay on
                // PortIndex.
                SetCfgRW(() => cc.DiagnosticMgmtInterfaceEnabled, new PgmSnmpBool(".1.3.6.1.4.1.38616.1.1.50.2.1.201", PortIndex));
                return;
            }

            // This is an exact type match, so the V064 PortSfpStatus branch reached through the
            // base chain does not handle this object.
            if (c.GetType().Equals(typeof(PortSfpStatusV071)))
            {
                PortSfpStatusV071 cc = (PortSfpStatusV071)c;
                SetCfgRW(() => cc.Baudrate, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.BaudRate, typeof(PortSfpBaudrate)));
                // As in the other SFP branches, Baudrate and BaudrateExt read one status entry
                // with different target types.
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
                // The fields from State on are the V071 additions: module state, DMI status and
                // the decimal DMI readings.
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
