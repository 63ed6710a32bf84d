/*
 * Supplies the CLI terminal configuration tables and binds their properties to accessor objects
 * built from an item number and, for the indexed tables, this creator's index. Each creator
 * appends its table to the list from the base GetConfigs. Its SetConfigRW binds only when the
 * passed config is exactly its own table type and otherwise defers to the base.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Konfigurace CLI v2 = new CLI
    /// </summary>
    public class CfgCreatorCliTerminalV02 : CfgCreatorIndex
    {
        public CfgCreatorCliTerminalV02(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            // The table is appended to the base list, so tables the base class creates stay ahead
            // of it and are kept.
            List<BaseConfig> x = base.GetConfigs();

            var y = new CliTerminalTableV02Config();
            // The table carries the same index that each PgmCliTerminalSNMP below receives, so the
            // table and its accessors refer to the same entry.
            y.Index = this.Idx;
            x.Add(y);

            return x;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // This is an exact type comparison, so a subclass of the table type does not match
            // here and falls through to the base.
            if (c.GetType().Equals(typeof(CliTerminalTableV02Config)))
            {
                CliTerminalTableV02Config cc = (CliTerminalTableV02Config)c;
                SetCfgRW(() => cc.Name, new PgmCliTerminalSNMP(2, Idx));
                SetCfgRW(() => cc.TerminalEnabled, new PgmCliTerminalSNMP(3, Idx));
                SetCfgRW(() => cc.Banner, new PgmCliTerminalSNMP(4, Idx));
                return;
            }
            base.SetConfigRW(c);
        }
    }

    public class CfgCreatorCliTerminalV03 : CfgCreatorIndex
    {
        public CfgCreatorCliTerminalV03(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> x = base.GetConfigs();

            var y = new CliTerminalTableV03Config();
            y.Index = this.Idx;
            x.Add(y);

            return x;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(CliTerminalTableV03Config)))
            {
                CliTerminalTableV03Config cc = (CliTerminalTableV03Config)c;
                SetCfgRW(() => cc.Name, new PgmCliTerminalSNMP(2, Idx));
                SetCfgRW(() => cc.TerminalEnabled, new PgmCliTerminalSNMP(3, Idx));
                SetCfgRW(() => cc.Banner, new PgmCliTerminalSNMP(4, Idx));
                // V03 binds the same items 2 to 4 as V02 and adds Timeout as item 5.
                SetCfgRW(() => cc.Timeout, new PgmCliTerminalSNMP(5, Idx));                    
                return;
            }
            base.SetConfigRW(c);
        }
    }

    public class CfgCreatorSettingsTerminalV02 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> x = base.GetConfigs();

            var y = new CliTerminalSettingsV02Config();
            x.Add(y);

            return x;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(CliTerminalSettingsV02Config)))
            {
                CliTerminalSettingsV02Config cc = (CliTerminalSettingsV02Config)c;
                // The settings table has no index, and its single EnablePassword property is bound
                // to a parameterless accessor.
                SetCfgRW(() => cc.EnablePassword, new PgmSettingsTerminalSNMP());
                return;
            }
            base.SetConfigRW(c);
        }
    }
}
