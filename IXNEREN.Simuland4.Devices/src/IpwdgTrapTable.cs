/*
 * Holds one enable flag for an IP watchdog trap entry; unlike IpWatchTrapTableConfig, it
 * implements no label interface.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// IP Watchdog用トラップテーブルコンフィグ
    /// IpwdgTrapTableConfig.xml
    /// </summary>
    public class IpwdgTrapTable : TrapTableBaseConfig
    {
        #region プロパティ
        /// <summary>
        /// 有効無効
        /// </summary>
        public bool Enabled
        {
            get { return (bool)ReadProperty(() => Enabled); }
            set { WriteProperty(() => Enabled, value); }
        }
        #endregion
    }
}
