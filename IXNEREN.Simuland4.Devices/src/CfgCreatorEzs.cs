/*
 * Builds the configuration objects for one Ezs zone and binds each InputEzsConfig property to a
 * Pgm object keyed by a zone field code and the zone index. GetConfigs adds one new InputEzsConfig
 * to the inherited list. SetConfigRW then sets its Index and EzsName and passes each property
 * expression to SetCfgRW. Configs of any other exact type go to the base class. CfgCreatorEzsSNMP
 * inherits GetConfigs and binds the same properties, but through PgmEzsSNMP and the SNMP field
 * codes.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEzs : CfgCreator
    {
        /// <summary>
        /// Zone index, copied into InputEzsConfig.Index and passed as the index to every Pgm
        /// binding below.
        /// </summary>
        public int MyIdx;
        /// <summary>
        /// Copied into InputEzsConfig.EzsName; the SNMP subclass always passes the same fixed
        /// literal here.
        /// </summary>
        public string MyName;
        public CfgCreatorEzs(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }
        public override List<BaseConfig> GetConfigs()
        {
            // Keeps whatever the base creator returns and appends the zone config at the end.
            List<BaseConfig> found = base.GetConfigs();
            found.Add(new InputEzsConfig());
            return found;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            // Exact type match: an object whose type derives from InputEzsConfig does not take
            // this branch and goes to the base class instead.
            if (c.GetType().Equals(typeof(InputEzsConfig)))
            {
                InputEzsConfig cc = (InputEzsConfig)c;
                cc.Index = MyIdx;
                cc.EzsName = MyName;

                // Label uses PgmString16, while the other nine properties use PgmEzs with the same
                // MyIdx.
                SetCfgRW(() => cc.Label, new PgmString16((int)EzsConstantsExt.PgmEzsEnum.zoneDescr, MyIdx));

                SetCfgRW(() => cc.Enabled, new PgmEzs((int)EzsConstantsExt.PgmEzsEnum.zoneEnable, MyIdx));
                SetCfgRW(() => cc.SabotageShort, new PgmEzs((int)EzsConstantsExt.PgmEzsEnum.zoneShorTest, MyIdx));
                SetCfgRW(() => cc.LowResistance, new PgmEzs((int)EzsConstantsExt.PgmEzsEnum.zoneLowRes, MyIdx));
                SetCfgRW(() => cc.NormalState, new PgmEzs((int)EzsConstantsExt.PgmEzsEnum.zoneNormalRes, MyIdx));
                SetCfgRW(() => cc.HighResistance, new PgmEzs((int)EzsConstantsExt.PgmEzsEnum.zoneHighRes, MyIdx));
                SetCfgRW(() => cc.Alarm, new PgmEzs((int)EzsConstantsExt.PgmEzsEnum.zoneAlarmRes, MyIdx));
                SetCfgRW(() => cc.Failure, new PgmEzs((int)EzsConstantsExt.PgmEzsEnum.zoneFailureRes, MyIdx));
                SetCfgRW(() => cc.Masking, new PgmEzs((int)EzsConstantsExt.PgmEzsEnum.zoneMaskingRes, MyIdx));
                SetCfgRW(() => cc.SabotageGround, new PgmEzs((int)EzsConstantsExt.PgmEzsEnum.zoneGndTest, MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
    public class CfgCreatorEzsSNMP : CfgCreatorEzs
    {
        /// <summary>
        /// Passes a fixed name, so every SNMP zone gets the same EzsName whatever idx is.
        /// </summary>
        public CfgCreatorEzsSNMP(int idx)
            : base(idx, "ALARM obsolete name")
        {
        }
        /// <summary>
        /// Replaces the parent's InputEzsConfig branch entirely; base.SetConfigRW below reaches
        /// CfgCreatorEzs, whose own type check then fails and forwards further up.
        /// </summary>
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(InputEzsConfig)))
            {
                InputEzsConfig cc = (InputEzsConfig)c;
                cc.Index = MyIdx;
                cc.EzsName = MyName;

                // Unlike the parent, Label also goes through PgmEzsSNMP, so all ten properties
                // share one Pgm type.
                SetCfgRW(() => cc.Label, new PgmEzsSNMP((int)EzsConstantsExt.PgmEzsSNMPEnum.zoneDescr, MyIdx));

                SetCfgRW(() => cc.Enabled, new PgmEzsSNMP((int)EzsConstantsExt.PgmEzsSNMPEnum.zoneEnable, MyIdx));
                SetCfgRW(() => cc.SabotageShort, new PgmEzsSNMP((int)EzsConstantsExt.PgmEzsSNMPEnum.zoneShorTest, MyIdx));
                SetCfgRW(() => cc.LowResistance, new PgmEzsSNMP((int)EzsConstantsExt.PgmEzsSNMPEnum.zoneLowRes, MyIdx));
                SetCfgRW(() => cc.NormalState, new PgmEzsSNMP((int)EzsConstantsExt.PgmEzsSNMPEnum.zoneNormalRes, MyIdx));
                SetCfgRW(() => cc.HighResistance, new PgmEzsSNMP((int)EzsConstantsExt.PgmEzsSNMPEnum.zoneHighRes, MyIdx));
                SetCfgRW(() => cc.Alarm, new PgmEzsSNMP((int)EzsConstantsExt.PgmEzsSNMPEnum.zoneAlarmRes, MyIdx));
                SetCfgRW(() => cc.Failure, new PgmEzsSNMP((int)EzsConstantsExt.PgmEzsSNMPEnum.zoneFailureRes, MyIdx));
                SetCfgRW(() => cc.Masking, new PgmEzsSNMP((int)EzsConstantsExt.PgmEzsSNMPEnum.zoneMaskingRes, MyIdx));
                SetCfgRW(() => cc.SabotageGround, new PgmEzsSNMP((int)EzsConstantsExt.PgmEzsSNMPEnum.zoneGndTest, MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
