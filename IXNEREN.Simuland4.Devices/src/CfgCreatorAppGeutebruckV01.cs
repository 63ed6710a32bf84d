/*
 * Builds the Geutebruck application's configuration entries and binds their properties through
 * SetCfgRW. GetConfigs adds to the base list in order: one general entry, then EventsNum event
 * rows, then UserCmdsNum command rows, each row with a 0-based Index. SetConfigRW then checks each
 * entry's exact type. The row branches build their PgmAppGeutebruck target from the Index that
 * GetConfigs stored.
 */
using IXNEREN.Translates;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAppGeutebruckV01 : CfgCreator
    {
        /// <summary>
        /// Row counts fixed at construction. A zero or negative count makes its loop add no rows.
        /// </summary>
        private int EventsNum = 0;
        private int UserCmdsNum = 0;

        public CfgCreatorAppGeutebruckV01(int eventsNum, int userCmdsNum)
        {
            EventsNum = eventsNum;
            UserCmdsNum = userCmdsNum;
        }

        public override List<BaseConfig> GetConfigs()
        {
            // Base entries come first, so this creator's entries follow them in the list.
            List<BaseConfig> configs = base.GetConfigs();

            AppGeutebruckGeneralV01Config conf1 = new AppGeutebruckGeneralV01Config();
            configs.Add(conf1);

            for (int i = 0; i < EventsNum; ++i)
            {
                AppGeutebruckEventsTableV01Config conf2 = new AppGeutebruckEventsTableV01Config();
                conf2.Index = i;
                // Names count from 1 while Index counts from 0. For i = 0 the row gets Index 0 and
                // a name ending in 1.
                conf2.Name = string.Format("{0} {1}", Translates.TM_Text.Event, i + 1);
                configs.Add(conf2);
            }

            for (int i = 0; i < UserCmdsNum; ++i)
            {
                AppGeutebruckUserCmdsTableV01Config conf3 = new AppGeutebruckUserCmdsTableV01Config();
                conf3.Index = i;
                // The label is the translated text for the Command property of the user-command
                // table type.
                conf3.Name = string.Format("{0} {1}", Translates.Translate.GetConfigPropertyString("AppGeutebruckUserCmdsTableV01Config", "Command"), i + 1);
                configs.Add(conf3);
            }

            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // GetType().Equals matches only the exact type, so a subclass of these config types
            // falls through to the base handler.
            if (c.GetType().Equals(typeof(AppGeutebruckGeneralV01Config)))
            {
                AppGeutebruckGeneralV01Config cc = (AppGeutebruckGeneralV01Config)c;
                // The general entry is a single instance, so its bindings use index 0 with fixed
                // numbers 1 to 3.
                SetCfgRW.Invoke(() => cc.Enable, new PgmAppGeutebruck(0, 1));
                SetCfgRW.Invoke(() => cc.ServerIp, new PgmAppGeutebruck(0, 2));
                SetCfgRW.Invoke(() => cc.ServerPort, new PgmAppGeutebruck(0, 3));
            }
            else if (c.GetType().Equals(typeof(AppGeutebruckEventsTableV01Config)))
            {
                AppGeutebruckEventsTableV01Config cc = (AppGeutebruckEventsTableV01Config)c;
                // Every event row uses number 11, and rows differ only by their Index.
                SetCfgRW.Invoke(() => cc.EventName, new PgmAppGeutebruck(cc.Index, 11));
            }
            else if (c.GetType().Equals(typeof(AppGeutebruckUserCmdsTableV01Config)))
            {
                AppGeutebruckUserCmdsTableV01Config cc = (AppGeutebruckUserCmdsTableV01Config)c;
                SetCfgRW.Invoke(() => cc.Command, new PgmAppGeutebruck(cc.Index, 16));
            }
            else
                base.SetConfigRW(c);
        }
    }
}
