/*
 * Holds two on/off flags for detecting too many received and too many transmitted packets on a bus
 * port, each stored and fetched by name through the inherited ReadProperty and WriteProperty pair.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Bus製品シリーズ用トラップテーブルコンフィグ
    /// Tx状態トラップ、Rx状態トラップ設定データ
    /// ※USB
    /// </summary>
    [NoUsbConfig]
    public class BusTrapTableConfig : TrapTableBaseConfig, ILabel_BusPort
    {
        #region プロパティ
        /// <summary>
        /// パケットRx過多検出の有効無効
        /// </summary>
        public bool BusRxTrapOverTime
        {
            // The result is unboxed to bool, so a stored null raises NullReferenceException and a
            // stored value of another type raises InvalidCastException.
            get { return (bool)ReadProperty(() => BusRxTrapOverTime); }
            set { WriteProperty(() => BusRxTrapOverTime, value); }
        }

        /// <summary>
        /// パケットTx過多検出の有効無効
        /// </summary>
        public bool BusTxTrapOverTime
        {
            get { return (bool)ReadProperty(() => BusTxTrapOverTime); }
            set { WriteProperty(() => BusTxTrapOverTime, value); }
        }
        #endregion
    }
}
