/*
 * Extends the keep-alive trap config with a syslog output flag; its Order of 30 places it after
 * the inherited Enabled and Timeout entries.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// 死活監視トラップコンフィグクラス（V64以降）
    /// </summary>
    public class LiveCheckTrapConfigV64 : LiveCheckTrapConfig
    {
        #region プロパティ

        /// <summary>
        /// syslog出力
        /// </summary>
        [Order(30)]
        public bool SyslogWrite
        {
            get { return (bool)ReadProperty(() => SyslogWrite); }
            set { WriteProperty(() => SyslogWrite, value); }
        }
        #endregion
    }
}
