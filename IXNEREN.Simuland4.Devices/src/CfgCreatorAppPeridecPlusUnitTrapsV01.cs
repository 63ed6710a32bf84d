/*
 * Adds one trap table entry for a single Peridect Plus unit and binds each of its trap properties
 * through SetCfgRW to a PgmAppPeridectPlusTraps target. GetConfigs sets the entry's Index from
 * Idx. SetConfigRW sets Index again, copies the constructor name into TrapName and binds the
 * properties in groups, where each group shares a first number. Every target carries the same Idx,
 * so one creator instance covers one unit.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAppPeridecPlusUnitTrapsV01 : CfgCreatorIndex
    {
        /// <summary>
        /// Written into the entry's TrapName in SetConfigRW, not in GetConfigs.
        /// </summary>
        public string MyName;

        public CfgCreatorAppPeridecPlusUnitTrapsV01(int index, string name): base(index)
        {
            MyName = name;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            AppPeridectPlusUnitV01TrapTableConfig c = new AppPeridectPlusUnitV01TrapTableConfig();
            c.Index = Idx;
            configs.Add(c);
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(AppPeridectPlusUnitV01TrapTableConfig)))
            {
                AppPeridectPlusUnitV01TrapTableConfig cc = (AppPeridectPlusUnitV01TrapTableConfig)c;
                // Index is assigned again here, so any matching entry that reaches this method
                // ends up with this creator's Idx.
                cc.Index = Idx;
                cc.TrapName = MyName;
                // In this constructor the unit index comes last, after two fixed numbers. The
                // unit-level traps all use first number 11, with second numbers 10, 20 to 34, 40
                // to 42 and 45 to 47.
                SetCfgRW.Invoke(() => cc.UnitConnectionTrap, new PgmAppPeridectPlusTraps(11, 10, Idx));
                SetCfgRW.Invoke(() => cc.UnitLCP1ErrorTrap, new PgmAppPeridectPlusTraps(11, 20, Idx));
                SetCfgRW.Invoke(() => cc.UnitLCP2ErrorTrap, new PgmAppPeridectPlusTraps(11, 21, Idx));
                SetCfgRW.Invoke(() => cc.UnitModbusCUPErrorTrap, new PgmAppPeridectPlusTraps(11, 22, Idx));
                SetCfgRW.Invoke(() => cc.UnitModbusTCPErrorTrap, new PgmAppPeridectPlusTraps(11, 23, Idx));
                SetCfgRW.Invoke(() => cc.UnitEthernetErrorTrap, new PgmAppPeridectPlusTraps(11, 24, Idx));
                SetCfgRW.Invoke(() => cc.UnitOnvifErrorTrap, new PgmAppPeridectPlusTraps(11, 25, Idx));
                SetCfgRW.Invoke(() => cc.UnitRealTimeClockErrorTrap, new PgmAppPeridectPlusTraps(11, 26, Idx));
                SetCfgRW.Invoke(() => cc.UnitTemperature1ErrorTrap, new PgmAppPeridectPlusTraps(11, 27, Idx));
                SetCfgRW.Invoke(() => cc.UnitTemperature2ErrorTrap, new PgmAppPeridectPlusTraps(11, 28, Idx));
                SetCfgRW.Invoke(() => cc.UnitDSPonLCP1ErrorTrap, new PgmAppPeridectPlusTraps(11, 29, Idx));
                SetCfgRW.Invoke(() => cc.UnitDSPonLCP2ErrorTrap, new PgmAppPeridectPlusTraps(11, 30, Idx));
                SetCfgRW.Invoke(() => cc.UnitLCP1ActiveTrap, new PgmAppPeridectPlusTraps(11, 31, Idx));
                SetCfgRW.Invoke(() => cc.UnitLCP2ActiveTrap, new PgmAppPeridectPlusTraps(11, 32, Idx));
                SetCfgRW.Invoke(() => cc.UnitLCP1DesignatedSlaveTrap, new PgmAppPeridectPlusTraps(11, 33, Idx));
                SetCfgRW.Invoke(() => cc.UnitLCP2DesignatedSlaveTrap, new PgmAppPeridectPlusTraps(11, 34, Idx));
                SetCfgRW.Invoke(() => cc.UnitLCP1PowerUpTrap, new PgmAppPeridectPlusTraps(11, 40, Idx));
                SetCfgRW.Invoke(() => cc.UnitLCP1NotActiveBusTrap, new PgmAppPeridectPlusTraps(11, 41, Idx));
                SetCfgRW.Invoke(() => cc.UnitLCP1ModeTrap, new PgmAppPeridectPlusTraps(11, 42, Idx));
                SetCfgRW.Invoke(() => cc.UnitLCP2PowerUpTrap, new PgmAppPeridectPlusTraps(11, 45, Idx));
                SetCfgRW.Invoke(() => cc.UnitLCP2NotActiveBusTrap, new PgmAppPeridectPlusTraps(11, 46, Idx));
                SetCfgRW.Invoke(() => cc.UnitLCP2ModeTrap, new PgmAppPeridectPlusTraps(11, 47, Idx));

                // The sensor-wide traps use first number 50 with second numbers 7 to 9. The
                // aggregation block at 52 repeats the same pattern.
                SetCfgRW.Invoke(() => cc.AllSensorsPreAlarmTrap, new PgmAppPeridectPlusTraps(50, 7, Idx));
                SetCfgRW.Invoke(() => cc.AllSensorsAlarm1Trap, new PgmAppPeridectPlusTraps(50, 8, Idx));
                SetCfgRW.Invoke(() => cc.AllSensorsAlarm2Trap, new PgmAppPeridectPlusTraps(50, 9, Idx));

                SetCfgRW.Invoke(() => cc.AllAggregationsPreAlarmTrap, new PgmAppPeridectPlusTraps(52, 7, Idx));
                SetCfgRW.Invoke(() => cc.AllAggregationsAlarm1Trap, new PgmAppPeridectPlusTraps(52, 8, Idx));
                SetCfgRW.Invoke(() => cc.AllAggregationsAlarm2Trap, new PgmAppPeridectPlusTraps(52, 9, Idx));

                // From here on, each group's first number rises by 2, from 54 up to 64, and its
                // second numbers start at 5.
                SetCfgRW.Invoke(() => cc.AllInputsSabotageTrap, new PgmAppPeridectPlusTraps(54, 5, Idx));
                SetCfgRW.Invoke(() => cc.AllInputsAlarmTrap, new PgmAppPeridectPlusTraps(54, 6, Idx));

                SetCfgRW.Invoke(() => cc.AllLogicalsValueTrap, new PgmAppPeridectPlusTraps(56, 5, Idx));
                
                SetCfgRW.Invoke(() => cc.AllOutputsValueTrap, new PgmAppPeridectPlusTraps(58, 5, Idx));

                SetCfgRW.Invoke(() => cc.AllDevicesErrorReadingTrap, new PgmAppPeridectPlusTraps(60, 5, Idx));
                SetCfgRW.Invoke(() => cc.AllDevicesErrorWritingTrap, new PgmAppPeridectPlusTraps(60, 6, Idx));

                SetCfgRW.Invoke(() => cc.AllCamerasError1Trap, new PgmAppPeridectPlusTraps(62, 5, Idx));
                SetCfgRW.Invoke(() => cc.AllCamerasError2Trap, new PgmAppPeridectPlusTraps(62, 6, Idx));

                // The last group, at 64, binds three LCP input traps with second numbers 5 to 7.
                SetCfgRW.Invoke(() => cc.AllLCPInputsSabotageTrap, new PgmAppPeridectPlusTraps(64, 5, Idx));
                SetCfgRW.Invoke(() => cc.AllLCPInputsAlarmTrap, new PgmAppPeridectPlusTraps(64, 6, Idx));
                SetCfgRW.Invoke(() => cc.AllLCPInputsMissingTrap, new PgmAppPeridectPlusTraps(64, 7, Idx));
            }

            else
                base.SetConfigRW(c);
        }
    }
}
