/*
 * Provides diagnostic tables: a watchdog flag bound through PgmDiagnosticSnmp in two creators, and
 * a per-port SFP diagnostic flag bound to a boolean SNMP OID for that port. Each SetConfigRW
 * handles its own table by exact type and passes any other config to its base.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorDiagnostic : CfgCreatorDiagnosticHidden
    {
        public override List<BaseConfig> GetConfigs()
        {
            // This replaces the base list instead of extending it, so only DiagnosticConfig is
            // produced. A DiagnosticHiddenConfig handed to SetConfigRW still reaches the base
            // branch.
            return new List<BaseConfig> { new DiagnosticConfig() };
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(DiagnosticConfig)))
            {
                DiagnosticConfig cc = (DiagnosticConfig)c;
                SetCfgRW(() => cc.MacbWatchdogEnabled, new PgmDiagnosticSnmp(0, new int[] { 1, 1 }, typeof(bool)));
                return;
            }
            base.SetConfigRW(c);
        }
    }

    public class CfgCreatorDiagnosticHidden : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> x = base.GetConfigs();
            x.Add(new DiagnosticHiddenConfig());
            return x;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(DiagnosticHiddenConfig)))
            {
                DiagnosticHiddenConfig cc = (DiagnosticHiddenConfig)c;
                // This is the same watchdog binding as in CfgCreatorDiagnostic, applied to the
                // hidden table type.
                SetCfgRW(() => cc.MacbWatchdogEnabled, new PgmDiagnosticSnmp(0, new int[] { 1, 1 }, typeof(bool)));
                return;
            }
            base.SetConfigRW(c);
        }
    }

    public class CfgCreatorSfpDiagnostic : CfgCreatorIndex
    {
        private string _portName;

        public CfgCreatorSfpDiagnostic(int idx, string portName) : base(idx)
        {
            _portName = portName;
        }

        public override List<BaseConfig> GetConfigs()
        {
            // The list starts empty instead of coming from base.GetConfigs, so only this port's
            // table is returned.
            List<BaseConfig> x = new List<BaseConfig>();

            var y = new PortSfpDiagnosticConfig { PortIndex = this.Idx, PortName = _portName };
            x.Add(y);

            return x;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortSfpDiagnosticConfig)))
            {
                PortSfpDiagnosticConfig cc = (PortSfpDiagnosticConfig)c;
                // PortIndex was set from Idx in GetConfigs, so the OID is paired with this
                // creator's port index.
                SetCfgRW(() => cc.DiagnosticMgmtInterfaceEnabled, new PgmSnmpBool(".1.3.6.1.4.1.38616.1.1.50.2.1.201", cc.PortIndex));
                return;
            }
            base.SetConfigRW(c);
        }
    }

}
