/*
 * Holds one row of the EZA bus table: a single Enabled flag kept in the inherited property store,
 * with the hidden name coming from AppEzaBaseConfig, which derives from IndexConfig.
 */
using IXNEREN.Share;
using System;

namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    /// <summary>EZA バステーブル設定クラス</summary>
    public class AppEzaBusesTableConfig : AppEzaBaseConfig
    {
        /// <summary>有効</summary>
        public Boolean Enabled
        {
            get { return (Boolean)ReadProperty(() => Enabled); }
            set { WriteProperty(() => Enabled, value); }
        }
    }

    //-----------------------------------------------------------------------------
}
