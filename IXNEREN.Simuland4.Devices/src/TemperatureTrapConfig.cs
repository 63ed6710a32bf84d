/*
 * Holds an enable flag and a single temperature threshold for the sensor trap, in a layout without
 * separate over-limit and under-limit flags.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// 温度センサトラップコンフィグ
    /// </summary>
    public class TemperatureTrapConfig : TemperatureTrapBaseConfig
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

        /// <summary>
        /// リミット
        /// 摂氏10度を1の単位で管理
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(999)]
        [ValueIncValue(10)]
        [ValueDecimalPoint(1)]
        public int Limit
        {
            // With one declared decimal place, a stored 250 reads as 25.0 and the top value 999 as
            // 99.9; the increment of 10 moves the value by 1.0 per step.
            get { return (int)ReadProperty(() => Limit); }
            set { WriteProperty(() => Limit, value); }
        }
        #endregion
    }
}
