/*
 * Holds one row of the Pelco bus table: a single Enabled flag kept in the inherited property
 * store, with the hidden name and the NoUsbConfig marking inherited from AppPelcoBaseConfig.
 */
using IXNEREN.Share;
using System;

namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    /// <summary>バステーブル設定クラス</summary>
    public class AppPelcoBusesTableConfig : AppPelcoBaseConfig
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
