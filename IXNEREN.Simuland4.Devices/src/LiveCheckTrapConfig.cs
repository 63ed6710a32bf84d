/*
 * Configures the periodic keep-alive trap with an enable flag and a send interval, ordered 10 then
 * 20 so a derived class can append entries after them.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// 死活監視トラップコンフィグクラス
    /// LiveCheckTrapConfig.xml
    /// </summary>
    public class LiveCheckTrapConfig : TrapBaseConfig
    {
        #region プロパティ
        /// <summary>
        /// 有効無効
        /// </summary>
        [Order(10)]
        public bool Enabled
        {
            get { return (bool)ReadProperty(() => Enabled); }
            set { WriteProperty(() => Enabled, value); }
        }

        /// <summary>
        /// トラップ発信タイムアウト
        /// 発信間隔[秒]
        /// </summary>
        [Order(20)]
        [ValueMinValue(5)]
        [ValueMaxValue(43200)]
        public int Timeout
        {
            // The declared range of 5 to 43200 seconds spans from five seconds up to twelve hours
            // between trap transmissions.
            get { return (int)ReadProperty(() => Timeout); }
            set { WriteProperty(() => Timeout, value); }
        }
        #endregion
    }
}
