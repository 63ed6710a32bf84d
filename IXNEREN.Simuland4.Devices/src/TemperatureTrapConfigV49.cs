/*
 * Replaces the single enable flag of the older temperature config with separate over-limit and
 * under-limit flags that share one threshold. They are ordered 10, 11 and 12 so the main chip
 * subclass can follow at 20 onward.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// 温度センサトラップコンフィグ（バージョン49から）
    /// </summary>
    public class TemperatureTrapConfigV49 : TemperatureTrapBaseConfig
    {
        #region プロパティ

        /// <summary>
        /// 超過を検出する場合に使用
        /// </summary>
        [Order(10)]
        public bool OverLimitEnabled
        {
            get { return (bool)ReadProperty(() => OverLimitEnabled); }
            set { WriteProperty(() => OverLimitEnabled, value); }
        }

        /// <summary>
        /// 下回りを検出する場合に使用
        /// </summary>
        [Order(11)]
        public bool UnderLimitEnabled
        {
            get { return (bool)ReadProperty(() => UnderLimitEnabled); }
            set { WriteProperty(() => UnderLimitEnabled, value); }
        }

        /// <summary>
        /// リミット
        /// 摂氏10度を1の単位で管理
        /// </summary>
        [Order(12)]
        [ValueMinValue(0)]
        [ValueMaxValue(650)]
        [ValueIncValue(10)]
        [ValueDecimalPoint(1)]
        public int Limit
        {
            // The ceiling of 650 reads as 65.0 with one decimal place; this one threshold serves
            // both the over-limit and the under-limit flag.
            get { return (int)ReadProperty(() => Limit); }
            set { WriteProperty(() => Limit, value); }
        }
        #endregion
    }
}
