/*
 * Defines the port authentication trap settings in two layers. The base class has a State flag at
 * Order 10, and the derived class adds SuppState at Order 20, so a derived instance lists both in
 * that order. Both classes take the port index and name aliases from PortTrapTableBaseConfig.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// ポート認証トラップテーブルコンフィグ
    /// Radiusサーバ設定ファイルのバージョンは6.3まで。
    /// </summary>
    public class PortAuthTrapTableConfig : PortTrapTableBaseConfig
    {
        #region プロパティ

        /// <summary>
        /// 状態
        /// </summary>
        [Order(10)]
        public bool State
        {
            get { return (bool)ReadProperty(() => State); }
            set { WriteProperty(() => State, value); }
        }
        #endregion
    }

    /// <summary>
    /// ポート認証トラップテーブルコンフィグ
    /// Radiusサーバ設定ファイルのバージョンは6.4から。
    /// </summary>
    public class PortAuthTrapTableConfigV63 : PortAuthTrapTableConfig
    {
        #region プロパティ

        /// <summary>
        /// 補助状態
        /// </summary>
        [Order(20)]
        public bool SuppState
        {
            get { return (bool)ReadProperty(() => SuppState); }
            set { WriteProperty(() => SuppState, value); }
        }
        #endregion
    }
}
