/*
 * Holds one flag selecting whether a status change of the IP watchdog raises a trap, stored
 * through the inherited ReadProperty and WriteProperty calls.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// IpWatchdogトラップテーブルコンフィグ
    /// IpWatchTrapTableConfig.xml
    /// </summary>
    public class IpWatchTrapTableConfig : TrapTableBaseConfig, ILabel_IpWatchdog
    {
        #region プロパティ

        /// <summary>
        /// 状態変化
        /// </summary>
        public bool StatusChanged
        {
            get { return (bool)ReadProperty(() => StatusChanged); }
            set { WriteProperty(() => StatusChanged, value); }
        }
        #endregion
    }
}
