/*
 * Extends the version 49 temperature config with a parallel set of over-limit, under-limit and
 * threshold settings for the main chip. An instance therefore carries both the inherited sensor
 * settings at Order 10 to 12 and these at Order 20 to 22.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// 温度センサトラップコンフィグ
    /// メインチップ温度も含む
    /// Order値はTemperatureTrapConfigV49から＋
    /// </summary>
    public class TemperatureTrapConfigMainChip : TemperatureTrapConfigV49
    {
        #region プロパティ
        /// <summary>
        /// メインチップ有（OverLimitをMainChipに置き換える）有効無効
        /// </summary>
        [Order(20)]//TemperatureTrapConfigV49の順序値＋10
        public bool MainChipOverLimitEnabled
        {
            get { return (bool)ReadProperty(() => MainChipOverLimitEnabled); }
            set { WriteProperty(() => MainChipOverLimitEnabled, value); }
        }

        /// <summary>
        /// メインチップ有（UnderLimitをMainChipに置き換える）有効無効
        /// </summary>
        [Order(21)]//TemperatureTrapConfigV49の順序値＋10
        public bool MainChipUnderLimitEnabled
        {
            get { return (bool)ReadProperty(() => MainChipUnderLimitEnabled); }
            set { WriteProperty(() => MainChipUnderLimitEnabled, value); }
        }

        /// <summary>
        /// メインチップ有（Limitをを置き換える）
        /// リミット
        /// 摂氏10度を1の単位で管理
        /// </summary>
        [Order(22)]//TemperatureTrapConfigV49の順序値＋10
        [ValueMinValue(0)]
        [ValueMaxValue(1050)]
        [ValueIncValue(10)]
        [ValueDecimalPoint(1)]
        public int MainChipLimit
        {
            // The main chip threshold goes up to 1050, which reads as 105.0 with one decimal
            // place. That is above the 650 ceiling of the inherited Limit, which stays in place
            // alongside it.
            get { return (int)ReadProperty(() => MainChipLimit); }
            set { WriteProperty(() => MainChipLimit, value); }
        }
        #endregion
    }
}
