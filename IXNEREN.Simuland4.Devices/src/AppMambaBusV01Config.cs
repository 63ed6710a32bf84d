/*
 * Holds one row of the Mamba bus table, derived from the abstract AppMambaBusBaseConfig, with a
 * single flag that enables listening, stored in the inherited property store.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    ///<summary>設定クラス</summary>
    public class AppMambaBusV01Config : AppMambaBusBaseConfig
    {
        /// <summary>待ち受けの有効</summary>
        public Boolean Enable
        {
            get { return (Boolean)ReadProperty(() => Enable); }
            set { WriteProperty(() => Enable, value); }
        }
    }
    //-----------------------------------------------------------------------------
}
