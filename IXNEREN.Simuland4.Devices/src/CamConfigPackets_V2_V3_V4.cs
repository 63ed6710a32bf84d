using System;
using System.Linq.Expressions;


namespace IXNEREN.Simuland4.Devices
{
    /////////////////////////////////////////////////////////////////////////////
    /* Congure only config for SNMP camera basic type */
    public class CfgCreatorCamV2SNMP : CfgCreator
    {
        /// <summary>
        /// The index selects this camera's SNMP slots and is copied into the item.
        /// </summary>
        public int MyIdx;
        public string MyName;
        public CfgCreatorCamV2SNMP(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        /* Create a list of BaseConfig items that can be processed to create CFG file contents */
        /// <summary>
        /// Build and return the list of configuration items
        /// </summary>
        /// <returns></returns>
        public override System.Collections.Generic.List<BaseConfig> GetConfigs()
        {
            System.Collections.Generic.List<BaseConfig> CfgData = base.GetConfigs();

            // The index and name are filled in only when SetConfigRW runs.
            CfgData.Add(new CameraBasicTableV2Config());

            return CfgData;
        }

        /// <summary>
        /// Special config information for camera SNMP V2 special version of a camera config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            // This is an exact type match. A V3 or V4 item does not match here.
            if (c.GetType().Equals(typeof(CameraBasicTableV2Config)))
            {
                CameraBasicTableV2Config Config = (CameraBasicTableV2Config)c;

                Config.Index = MyIdx;
                Config.CameraName = MyName;

                // Items 2 to 5 are the IP address, username, password and model. V3 and V4 reuse
                // these numbers.
                SetCfgRW(() => Config.Ip, new PgmCamSNMP(MyIdx, 2));

                SetCfgRW(() => Config.Username, new PgmCamSNMP(MyIdx, 3));
                SetCfgRW(() => Config.Password, new PgmCamSNMP(MyIdx, 4));
                // The model is typed by the CamModelV2 enum, which is the only difference from V3.
                SetCfgRW(() => Config.Model, new PgmCamSNMP(MyIdx, 5, typeof(CamModelV2)));
            }

            // The base is empty, so calling it unconditionally has no effect.
            base.SetConfigRW(c);
        }

    }

    /////////////////////////////////////////////////////////////////////////////
    /* Congure only config for SNMP camera basic type */
    public class CfgCreatorCamV3SNMP : CfgCreator
    {
        /// <summary>
        /// The index selects this camera's SNMP slots.
        /// </summary>
        public int MyIdx;
        public string MyName;
        public CfgCreatorCamV3SNMP(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        /* Create a list of BaseConfig items that can be processed to create CFG file contents */
        /// <summary>
        /// Build and return the list of configuration items
        /// </summary>
        /// <returns></returns>
        public override System.Collections.Generic.List<BaseConfig> GetConfigs()
        {
            System.Collections.Generic.List<BaseConfig> CfgData = base.GetConfigs();

            // The index and name are assigned only in SetConfigRW.
            CfgData.Add(new CameraBasicTableV3Config());

            return CfgData;
        }

        /// <summary>
        /// Special config information for camera SNMP V3 special version of a camera config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            // This is an exact type match on CameraBasicTableV3Config.
            if (c.GetType().Equals(typeof(CameraBasicTableV3Config)))
            {
                CameraBasicTableV3Config Config = (CameraBasicTableV3Config)c;

                Config.Index = MyIdx;
                Config.CameraName = MyName;

                SetCfgRW(() => Config.Ip, new PgmCamSNMP(MyIdx, 2));
                SetCfgRW(() => Config.Username, new PgmCamSNMP(MyIdx, 3));
                SetCfgRW(() => Config.Password, new PgmCamSNMP(MyIdx, 4));
                // The model uses the CamModelV3 enum, which V4 also uses.
                SetCfgRW(() => Config.Model, new PgmCamSNMP(MyIdx, 5, typeof(CamModelV3)));
            }

            base.SetConfigRW(c);
        }

    }

    /////////////////////////////////////////////////////////////////////////////
    /* Congure only config for camera V4.0 table SNMP basic*/
    public class CfgCreatorCamV4SNMP : CfgCreator
    {
        /// <summary>
        /// The index selects this camera's SNMP slots.
        /// </summary>
        public int MyIdx;
        public string MyName;
        public CfgCreatorCamV4SNMP(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        /* Create a list of BaseConfig items that can be processed to create CFG file contents */
        /// <summary>
        /// Build and return the list of configuration items
        /// </summary>
        /// <returns></returns>
        public override System.Collections.Generic.List<BaseConfig> GetConfigs()
        {
            System.Collections.Generic.List<BaseConfig> CfgData = base.GetConfigs();

            // The index and name are assigned only in SetConfigRW.
            CfgData.Add(new CameraBasicTableV4Config());

            return CfgData;
        }

        /// <summary>
        /// Special config information for camera V4 special version of a camera config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            // This is an exact type match on CameraBasicTableV4Config.
            if (c.GetType().Equals(typeof(CameraBasicTableV4Config)))
            {
                CameraBasicTableV4Config Config = (CameraBasicTableV4Config)c;

                Config.Index = MyIdx;
                Config.CameraName = MyName;

                SetCfgRW(() => Config.Ip, new PgmCamSNMP(MyIdx, 2));
                // The port is SNMP item 6, a field that only the V4 table has.
                SetCfgRW(() => Config.Port, new PgmCamSNMP(MyIdx, 6));

                SetCfgRW(() => Config.Username, new PgmCamSNMP(MyIdx, 3));
                SetCfgRW(() => Config.Password, new PgmCamSNMP(MyIdx, 4));
                // The model reuses the CamModelV3 enum.
                SetCfgRW(() => Config.Model, new PgmCamSNMP(MyIdx, 5, typeof(CamModelV3)));
            }

            base.SetConfigRW(c);
        }
    }
}
