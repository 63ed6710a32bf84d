/*
 * Holds one flag choosing whether a TCP connection state change raises a trap; like
 * BusTrapTableConfig, it implements ILabel_BusPort and carries NoUsbConfig.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Tcp製品シリーズ用トラップテーブルコンフィグ
    /// TCP接続状態変化トラップ設定データ
    /// ※USB
    /// </summary>
    [NoUsbConfig]
    public class TcpTrapTableConfig : TrapTableBaseConfig, ILabel_BusPort
    {
        #region プロパティ
        public bool StateChangeTrap
        {
            get { return (bool)ReadProperty(() => StateChangeTrap); }
            set { WriteProperty(() => StateChangeTrap, value); }
        }
        #endregion
    }
}
