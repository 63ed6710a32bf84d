/*
 * Holds one per-port flag choosing whether PoE status changes raise a trap, with the port index
 * and name taken from PortTrapTableBaseConfig.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// ポートPoE　トラップテーブルコンフィグ
    /// </summary>
    public class PortPoETrapTableConfig : PortTrapTableBaseConfig
    {
        #region プロパティ

        /// <summary>
        /// 状態（有効無効）
        /// </summary>
        public bool Status
        {
            get { return (bool)ReadProperty(() => Status); }
            set { WriteProperty(() => Status, value); }
        }
        #endregion
    }
}
