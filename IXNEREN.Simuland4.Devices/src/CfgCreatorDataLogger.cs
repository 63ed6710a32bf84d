/*
 * Builds three data logger tables: key, server and URL mode. Each table is stamped with the index
 * and name given to its creator, and its properties are bound to PgmDataLogger accessors built
 * from that index and an item number. Key items use 1 to 5, server items 17 to 20 and URL mode
 * items 33 and 34. Index, name and the key table's maximum values are assigned inside SetConfigRW
 * rather than GetConfigs. A table returned by GetConfigs therefore carries them only after
 * SetConfigRW has run on it.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorDataLoggerKey : CfgCreator
    {
        public int MyIdx;
        public string MyName;
        /// <summary>
        /// ServerCount and UrlCount become the upper limits of the key table's ServerIndex and
        /// UrlIndex.
        /// </summary>
        public int ServerCount;
        public int UrlCount;

        public CfgCreatorDataLoggerKey(int idx, string n, int servers, int urls)
        {
            MyIdx = idx;
            MyName = n;
            ServerCount = servers;
            UrlCount = urls;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> x = base.GetConfigs();

            x.Add(new DataLoggerKeyTableConfig());

            return x;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(DataLoggerKeyTableConfig)))
            {
                DataLoggerKeyTableConfig cc = (DataLoggerKeyTableConfig)c;
                cc.Index = MyIdx;
                cc.Name = MyName;
                cc.ServerIndexMaxValue = ServerCount;
                cc.UrlIndexMaxValue = UrlCount;
                SetCfgRW(() => cc.Label, new PgmDataLogger(MyIdx, 1));
                SetCfgRW(() => cc.EnableHTTP, new PgmDataLogger(MyIdx, 2));
                SetCfgRW(() => cc.EnableSD, new PgmDataLogger(MyIdx, 3));
                SetCfgRW(() => cc.ServerIndex, new PgmDataLogger(MyIdx, 4));
                SetCfgRW(() => cc.UrlIndex, new PgmDataLogger(MyIdx, 5));
            }

            // No return follows the bindings above, so the base SetConfigRW also runs for the key
            // table after it is set up here.
            base.SetConfigRW(c);
        }
    }

    public class CfgCreatorDataLoggerServer : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorDataLoggerServer(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> x = base.GetConfigs();

            x.Add(new DataLoggerServerTableConfig());

            return x;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(DataLoggerServerTableConfig)))
            {
                DataLoggerServerTableConfig cc = (DataLoggerServerTableConfig)c;
                cc.Index = MyIdx;
                cc.Name = MyName;
                // Server items 17 to 20 share the PgmDataLogger index with the key table of the
                // same MyIdx and differ from it only by item number.
                SetCfgRW(() => cc.Hostname, new PgmDataLogger(MyIdx, 17));
                SetCfgRW(() => cc.Port, new PgmDataLogger(MyIdx, 18));
                SetCfgRW(() => cc.Username, new PgmDataLogger(MyIdx, 19));
                SetCfgRW(() => cc.Password, new PgmDataLogger(MyIdx, 20));
            }

            base.SetConfigRW(c);
        }
    }

    public class CfgCreatorDataLoggerUrlMode : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorDataLoggerUrlMode(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> x = base.GetConfigs();

            x.Add(new DataLoggerUrlModeTableConfig());

            return x;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(DataLoggerUrlModeTableConfig)))
            {
                DataLoggerUrlModeTableConfig cc = (DataLoggerUrlModeTableConfig)c;
                cc.Index = MyIdx;
                cc.Name = MyName;
                // As in the other data logger creators, execution continues into base.SetConfigRW
                // after these two bindings.
                SetCfgRW(() => cc.UrlString, new PgmDataLogger(MyIdx, 33));
                SetCfgRW(() => cc.CmdMode, new PgmDataLogger(MyIdx, 34));
            }

            base.SetConfigRW(c);
        }
    }

}
