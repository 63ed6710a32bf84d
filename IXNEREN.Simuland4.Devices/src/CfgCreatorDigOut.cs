/*
 * Creates digital-output config objects and binds their label, negation, override and pulse
 * settings to Pgm accessors keyed by one output index. SetConfigRW acts only on the exact config
 * type its class expects and hands every other object to the base class. The plain class uses
 * PgmString16 and PgmOut, while the Rev01 and SNMP variants bind the same five properties through
 * PgmOutSNMP.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    //----------------------------------------------------------------------------------
    public class CfgCreatorDigout : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorDigout(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new OutputDigConfig());
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // This matches the exact runtime type, so subclasses of OutputDigConfig go to the base
            // class.
            if (c.GetType().Equals(typeof(OutputDigConfig)))
            {
                OutputDigConfig cc = (OutputDigConfig)c;
                cc.Index = MyIdx;
                cc.DigName = MyName;
                SetCfgRW(() => cc.Label, new PgmString16(4, MyIdx));
                // The four PgmOut accessors share first argument 0 and the index, and differ only
                // in the last argument, 1 to 4; for MyIdx = 2, Override is PgmOut(0, 2, 3).
                SetCfgRW(() => cc.Negation, new PgmOut(0, MyIdx, 1));
                SetCfgRW(() => cc.ValueOverride, new PgmOut(0, MyIdx, 2));
                SetCfgRW(() => cc.Override, new PgmOut(0, MyIdx, 3));
                SetCfgRW(() => cc.PulseDuration, new PgmOut(0, MyIdx, 4));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
    //----------------------------------------------------------------------------------
    /// <summary>
    /// Configuration for Digital Output for TCN device Rev01
    /// </summary>
    public class CfgCreatorDigoutRev01 : CfgCreatorDigout
    {
        /// <summary>
        /// Every instance gets a fixed DigName instead of a caller-supplied name.
        /// </summary>
        public CfgCreatorDigoutRev01(int idx) : base(idx, "OUT obsolete name") { }

        public override List<BaseConfig> GetConfigs()
        {
            // The base list is not called, so the result holds just the Rev01 config.
            return new List<BaseConfig>() { new OutputDigConfigRev01() };
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(OutputDigConfigRev01)))
            {
                OutputDigConfigRev01 cc = (OutputDigConfigRev01)c;
                cc.Index = MyIdx;
                cc.DigName = MyName;
                SetCfgRW(() => cc.Label, new PgmOutSNMP(2, MyIdx));
                SetCfgRW(() => cc.Negation, new PgmOutSNMP(5, MyIdx));
                // The first arguments are not in property order: ValueOverride uses 7 and Override
                // uses 6.
                SetCfgRW(() => cc.ValueOverride, new PgmOutSNMP(7, MyIdx));
                SetCfgRW(() => cc.Override, new PgmOutSNMP(6, MyIdx));
                SetCfgRW(() => cc.PulseDuration, new PgmOutSNMP(8, MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
    //-----------------------------------------------------------------
    /// <summary>
    /// Configuration for Digital Output for TCN device
    /// </summary>
    public class CfgCreatorDigoutSNMP : CfgCreatorDigout
    {
        /// <summary>
        /// GetConfigs is inherited from CfgCreatorDigout, so this class creates a plain
        /// OutputDigConfig.
        /// </summary>
        public CfgCreatorDigoutSNMP(int idx, string n) : base(idx, n) { }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(OutputDigConfig)))
            {
                OutputDigConfig cc = (OutputDigConfig)c;
                cc.Index = MyIdx;
                cc.DigName = MyName;
                SetCfgRW(() => cc.Label, new PgmOutSNMP(2, MyIdx));
                SetCfgRW(() => cc.Negation, new PgmOutSNMP(5, MyIdx));
                SetCfgRW(() => cc.ValueOverride, new PgmOutSNMP(7, MyIdx));
                SetCfgRW(() => cc.Override, new PgmOutSNMP(6, MyIdx));
                // Only PulseDuration passes the extra true flag; otherwise the SNMP bindings are
                // the same as the Rev01 ones.
                SetCfgRW(() => cc.PulseDuration, new PgmOutSNMP(8, MyIdx, true));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
