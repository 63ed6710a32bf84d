/*
 * Creates digital-input config objects and binds their editable properties to Pgm accessors keyed
 * by one input index. GetConfigs supplies the objects. SetConfigRW fills one in only when its
 * runtime type exactly matches the expected config type, and passes anything else to the base
 * class. The three classes differ in which config type they create and which accessor family they
 * bind.
 */
using System.Collections.Generic;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
    //----------------------------------------------------------------------------------
    public class CfgCreatorDigin : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorDigin(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new InputDigConfig());
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // This is an exact type comparison, so a subclass of InputDigConfig is not handled
            // here and falls through to the base class.
            if (c.GetType().Equals(typeof(InputDigConfig)))
            {
                InputDigConfig cc = (InputDigConfig)c;
                cc.Index = MyIdx;
                cc.DigName = MyName;
                // For MyIdx = 3 this gives PgmString16(1, 3), then PgmIn(0, 3, 1) and PgmIn(0, 3,
                // 2); only the last argument separates Negation from PulseDurationMin.
                SetCfgRW(() => cc.Label, new PgmString16(1, MyIdx));
                SetCfgRW(() => cc.Negation, new PgmIn(0, MyIdx, 1));
                SetCfgRW(() => cc.PulseDurationMin, new PgmIn(0, MyIdx, 2));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
    //----------------------------------------------------------------------------------
    /// <summary>
    /// Configuration for Digital Input for TCN device Rev01
    /// </summary>
    public class CfgCreatorDiginRev01 : CfgCreatorDigin
    {
        /// <summary>
        /// No name comes from the caller, so each instance starts with this fixed DigName.
        /// </summary>
        public CfgCreatorDiginRev01(int idx) : base(idx, "IN obsolete name") { }

        public override List<BaseConfig> GetConfigs()
        {
            // The base list is skipped, so only the Rev01 config is produced.
            return new List<BaseConfig>() { new InputDigConfigRev01() };
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(InputDigConfigRev01)))
            {
                InputDigConfigRev01 cc = (InputDigConfigRev01)c;
                cc.Index = MyIdx;
                cc.DigName = MyName;
                SetCfgRW(() => cc.Label, new PgmInSNMP(2, MyIdx));
                SetCfgRW(() => cc.Negation, new PgmInSNMP(5, MyIdx));
                SetCfgRW(() => cc.PulseDurationMin, new PgmInSNMP(6, MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
    //----------------------------------------------------------------------------------
    /// <summary>
    /// Configuration for Digital Input for TCN device
    /// </summary>
    public class CfgCreatorDiginSNMP : CfgCreatorDigin
    {
        /// <summary>
        /// CfgCreatorDigin's GetConfigs is kept, so the same InputDigConfig is created and only its
        /// accessors change.
        /// </summary>
        public CfgCreatorDiginSNMP(int idx, string n) : base(idx, n) { }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(InputDigConfig)))
            {
                InputDigConfig cc = (InputDigConfig)c;
                cc.Index = MyIdx;
                cc.DigName = MyName;
                SetCfgRW(() => cc.Label, new PgmInSNMP(2, MyIdx));
                SetCfgRW(() => cc.Negation, new PgmInSNMP(5, MyIdx));
                // Only PulseDurationMin passes the extra true flag.
                SetCfgRW(() => cc.PulseDurationMin, new PgmInSNMP(6, MyIdx, true));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
