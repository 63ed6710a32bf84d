/*
 * Builds the Mamba application's bus, unit and sector entries and binds the bus and sector
 * properties through SetCfgRW. GetConfigs appends one entry per bus, per unit and per sector, each
 * with a 0-based Index. SetConfigRW uses that Index to build a PgmAppMambaBusSNMP or
 * PgmAppMambaSectorsSNMP target.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAppMambaV01 : CfgCreator
    {
        /// <summary>
        /// Counts fixed in the constructor. Each one drives a loop in GetConfigs, and a count of
        /// zero or less adds nothing.
        /// </summary>
        private int BusCount = 0;
        private int UnitsPerBusCount = 0;
        private int SectorsCount = 0;

        public CfgCreatorAppMambaV01(int busCount, int unitsPerBusCount, int sectorsCount)
        {
            BusCount = busCount;
            UnitsPerBusCount = unitsPerBusCount;
            SectorsCount = sectorsCount;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();

            for (int i = 0; i < BusCount; ++i)
            {
                AppMambaBusV01Config conf1 = new AppMambaBusV01Config();
                conf1.Index = i;
                configs.Add(conf1);
            }

            // Unit rows are added once, not once per bus, so their Index runs from 0 to
            // UnitsPerBusCount - 1.
            for (int i = 0; i < UnitsPerBusCount; ++i)
            {
                AppMambaUnitBaseConfig conf2 = new AppMambaUnitBaseConfig();
                conf2.Index = i;
                configs.Add(conf2);
            }

            for (int i = 0; i < SectorsCount; ++i)
            {
                AppMambaSectorV01Config conf3 = new AppMambaSectorV01Config();
                conf3.Index = i;
                configs.Add(conf3);
            }

            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // There is no branch for unit entries, so they go to the base class's SetConfigRW
            // along with every other unmatched type.
            if (c.GetType().Equals(typeof(AppMambaBusV01Config)))
            {
                AppMambaBusV01Config cc = (AppMambaBusV01Config)c;
                SetCfgRW.Invoke(() => cc.Enable, new PgmAppMambaBusSNMP(cc.Index, 5));
            }
            else if (c.GetType().Equals(typeof(AppMambaSectorV01Config)))
            {
                AppMambaSectorV01Config cc = (AppMambaSectorV01Config)c;
                // All sector bindings share the sector's Index and differ only by the second
                // number.
                SetCfgRW.Invoke(() => cc.Enable, new PgmAppMambaSectorsSNMP(cc.Index, 5));
                SetCfgRW.Invoke(() => cc.Unit1Index, new PgmAppMambaSectorsSNMP(cc.Index, 6));
                SetCfgRW.Invoke(() => cc.Unit2Index, new PgmAppMambaSectorsSNMP(cc.Index, 7));
                SetCfgRW.Invoke(() => cc.TimeWindow, new PgmAppMambaSectorsSNMP(cc.Index, 9));
            }
            else
                base.SetConfigRW(c);
        }
    }
}
