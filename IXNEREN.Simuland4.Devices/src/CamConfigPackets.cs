using System;
using System.Linq.Expressions;


namespace IXNEREN.Simuland4.Devices
{
    /////////////////////////////////////////////////////////////////////////////
    /* Camera configuration data for camera base type */
    public class CfgCreatorCam : CfgCreator
    {
        /// <summary>
        /// The index selects the per-camera slots and is copied into the item. The name is copied
        /// into the item unchanged.
        /// </summary>
        public int MyIdx;
        public string MyName;
        public CfgCreatorCam(int idx, string n)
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
            // One camera table item is added per creator, so one creator serves one camera.
            System.Collections.Generic.List<BaseConfig> CfgData = base.GetConfigs();

            // The item starts without an index or name. They are filled in only in SetConfigRW.
            CfgData.Add(new CameraBasicTableConfig());

            return CfgData;
        }

        /// <summary>
        /// Special config information for camera special version of camera config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            // SetConfigRW only runs when the SetCfgRW delegate is set, so without it Index and
            // CameraName are never assigned.
            if (c.GetType().Equals(typeof(CameraBasicTableConfig)))
            {
                CameraBasicTableConfig Config = (CameraBasicTableConfig)c;

                // Index and CameraName are set before the bindings, so they are in place whatever
                // SetCfgRW does with them.
                Config.Index = MyIdx;
                Config.CameraName = MyName;

                // Camera slots 1 and 2 hold the model and IP address, and string slots 129 and 130
                // hold the credentials, all for this camera's index.
                SetCfgRW(() => Config.Model, new PgmCam(1, MyIdx));
                SetCfgRW(() => Config.Ip, new PgmCam(2, MyIdx));
                SetCfgRW(() => Config.Username, new PgmString16(129, MyIdx));
                SetCfgRW(() => Config.Password, new PgmString16(130, MyIdx));
            }

            // This is called for every item, matched or not. The base is empty, so this has no
            // effect.
            base.SetConfigRW(c);
        }
    }

    /////////////////////////////////////////////////////////////////////////////
    /* Camera configuration data for camera preset type */
    public class CfgCreatorCamPresetSNMP : CfgCreator
    {
        /// <summary>
        /// The index selects this camera's SNMP slots and is copied into the item.
        /// </summary>
        public int MyIdx;
        public string MyName;
        public CfgCreatorCamPresetSNMP(int idx, string n)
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

            // The item's index and name are filled in only when SetConfigRW runs.
            CfgData.Add(new CameraPresetTableConfig());

            return CfgData;
        }

        /// <summary>
        /// Special config information for camera special version of camera config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            // This is an exact type match. Without a SetCfgRW delegate the item keeps its default
            // index and name.
            if (c.GetType().Equals(typeof(CameraPresetTableConfig)))
            {
                CameraPresetTableConfig Config = (CameraPresetTableConfig)c;

                Config.Index = MyIdx;
                Config.CameraName = MyName;

                // The preset label is SNMP item 302 for this camera.
                SetCfgRW(() => Config.Label, new PgmCamSNMP(MyIdx, 302));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }

    /////////////////////////////////////////////////////////////////////////////
    /* Camera configuration data for camera text type */
    public class CfgCreatorCamText : CfgCreator
    {
        /// <summary>
        /// The index selects which string16 slot row is used and is copied into the item.
        /// </summary>
        public int MyIdx;
        public string MyName;
        public CfgCreatorCamText(int idx, string n)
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

            // The index and name are set later in SetConfigRW, and only if the delegate exists.
            CfgData.Add(new CameraTextTableConfig());

            return CfgData;
        }

        /// <summary>
        /// Special config information for cam text Text special version of camera config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            // This is an exact type match on CameraTextTableConfig.
            if (c.GetType().Equals(typeof(CameraTextTableConfig)))
            {
                CameraTextTableConfig Config = (CameraTextTableConfig)c;

                Config.Index = MyIdx;
                Config.CameraName = MyName;

                // The label uses string16 slot 131, which follows the username and password slots
                // 129 and 130 used by CfgCreatorCam.
                SetCfgRW(() => Config.Label, new PgmString16(131, MyIdx));
            }

            // The base is empty, so calling it for every item has no effect.
            base.SetConfigRW(c);
        }
    }

    /////////////////////////////////////////////////////////////////////////////
    /* Camera configuration data for camera text type */
    public class CfgCreatorCamTextSNMP : CfgCreator
    {
        /// <summary>
        /// This takes the same item type as CfgCreatorCamText, but binds it to SNMP slots instead.
        /// </summary>
        public int MyIdx;
        public string MyName;
        public CfgCreatorCamTextSNMP(int idx, string n)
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
            CfgData.Add(new CameraTextTableConfig());

            return CfgData;
        }

        /// <summary>
        /// Special config information for Text special version of camera config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            // This is an exact type match on CameraTextTableConfig.
            if (c.GetType().Equals(typeof(CameraTextTableConfig)))
            {
                CameraTextTableConfig Config = (CameraTextTableConfig)c;

                Config.Index = MyIdx;
                Config.CameraName = MyName;

                // The text label is SNMP item 102 for this camera.
                SetCfgRW(() => Config.Label, new PgmCamSNMP(MyIdx, 102));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }


    /////////////////////////////////////////////////////////////////////////////
    /* Congure only config for camera url table */
    public class CfgCreatorCamUrl : CfgCreator
    {
        /// <summary>
        /// The index selects the camera's URL string slot and is copied into the item.
        /// </summary>
        public int MyIdx;
        public string MyName;
        public CfgCreatorCamUrl(int idx, string n)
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

            // The index and name are assigned in SetConfigRW, and only when SetCfgRW is set.
            CfgData.Add(new CameraUrlTableConfig());

            return CfgData;
        }

        /// <summary>
        /// Special config information for camera url a special version of camera config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            // This is an exact type match on CameraUrlTableConfig.
            if (c.GetType().Equals(typeof(CameraUrlTableConfig)))
            {
                CameraUrlTableConfig Config = (CameraUrlTableConfig)c;

                Config.Index = MyIdx;
                Config.CameraName = MyName;

                // The URL uses a 128-character string slot addressed by camera index alone.
                SetCfgRW(() => Config.UrlString, new PgmString128(MyIdx));
            }

            // The base is empty, so this has no effect.
            base.SetConfigRW(c);
        }
    }

    /////////////////////////////////////////////////////////////////////////////
    /* congure only config for camera url with select mode table */
    public class CfgCreatorCamUrlMode : CfgCreator
    {
        /// <summary>
        /// The index selects the URL and camera slots and is copied into the item.
        /// </summary>
        public int MyIdx;
        public string MyName;
        public CfgCreatorCamUrlMode(int idx, string n)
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

            // The index and name are assigned in SetConfigRW, and only when the delegate exists.
            CfgData.Add(new CameraUrlModeTableConfig());

            return CfgData;
        }

        /// <summary>
        /// Special config information for camera url mode a special version of camera config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            // This is an exact type match on CameraUrlModeTableConfig.
            if (c.GetType().Equals(typeof(CameraUrlModeTableConfig)))
            {
                CameraUrlModeTableConfig Config = (CameraUrlModeTableConfig)c;

                Config.Index = MyIdx;
                Config.CameraName = MyName;

                // The URL goes to the string128 slot and the command mode to camera slot 3.
                SetCfgRW(() => Config.UrlString, new PgmString128(MyIdx));
                SetCfgRW(() => Config.CmdMode, new PgmCam(3, MyIdx));
            }

            base.SetConfigRW(c);
        }
    }

    /////////////////////////////////////////////////////////////////////////////
    /* Congure only config for camera url with select mode table */
    public class CfgCreatorCamUrlModeSNMP : CfgCreator
    {
        /// <summary>
        /// This takes the same item type as CfgCreatorCamUrlMode, but binds it to SNMP slots.
        /// </summary>
        public int MyIdx;
        public string MyName;
        public CfgCreatorCamUrlModeSNMP(int idx, string n)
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

            // The index and name are assigned later, only if SetCfgRW is set.
            CfgData.Add(new CameraUrlModeTableConfig());

            return CfgData;
        }

        /// <summary>
        /// Special config information for camera url mode a special version of camera config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            // This is an exact type match on CameraUrlModeTableConfig.
            if (c.GetType().Equals(typeof(CameraUrlModeTableConfig)))
            {
                CameraUrlModeTableConfig Config = (CameraUrlModeTableConfig)c;

                Config.Index = MyIdx;
                Config.CameraName = MyName;

                // The URL is SNMP item 202 and the command mode is item 203, which is typed by the
                // CamCmdMode enum.
                SetCfgRW(() => Config.UrlString, new PgmCamSNMP(MyIdx, 202));
                SetCfgRW(() => Config.CmdMode, new PgmCamSNMP(MyIdx, 203, typeof(CamCmdMode)));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
