/*
 * Adds one VAlert bus table entry. SetConfigRW sets its Index and Name from MyIdx and MyName and
 * binds Enabled and the two line zones to PgmAppVAlert numbers 1 to 3 at MyIdx.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAppVAlertBuses : CfgCreator
    {
        public int MyIdx = 0;
        public string MyName = "";

        public CfgCreatorAppVAlertBuses(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new AppVAlertBusesTableConfig());
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(AppVAlertBusesTableConfig)))
            {
                AppVAlertBusesTableConfig cc = (AppVAlertBusesTableConfig)c;
                // Assigned during SetConfigRW, so until then the entry carries its default Index
                // and Name.
                cc.Index = MyIdx;
                cc.Name = MyName;
                SetCfgRW.Invoke(() => cc.Enabled, new PgmAppVAlert(MyIdx, 1));
                SetCfgRW.Invoke(() => cc.Line1Zone, new PgmAppVAlert(MyIdx, 2));
                SetCfgRW.Invoke(() => cc.Line2Zone, new PgmAppVAlert(MyIdx, 3));
            }

            // Base handling also runs after the VAlert branch.
            base.SetConfigRW(c);
        }
    }
}
