/*
 * Per-port RSTP settings layered on TopologyPortConfig: an enable flag, the port priority, the
 * edge setting and a path cost, each kept in the inherited property store.
 */
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    public class TopologyRstpPortConfig : TopologyPortConfig
    {
        #region プロパティ

        // ポート有効/無効
        public bool PortEnabled
        {
            get { return (bool)ReadProperty(() => PortEnabled); }
            set { WriteProperty(() => PortEnabled, value); }
        }

        /// <summary>
        /// ポートの優先度
        /// RstpPortPriorityに対応する管理オブジェクト
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(240)]
        [ValueStep(16)] // 0/16/.../240の中から設定する
        public int PortPriority
        {
            // Fifteen steps of 16 reach the 240 maximum.
            get { return (int)ReadProperty(() => PortPriority); }
            set { WriteProperty(() => PortPriority, value); }
        }

        // エクスプローラーやEmptyの場合は編集不可
        public bool AdminEdge
        {
            get { return (bool)ReadProperty(() => AdminEdge); }
            set { WriteProperty(() => AdminEdge, value); }
        }

        /// <summary>
        /// The cost range of 0 to 200,000,000 fits in int, whose maximum is 2,147,483,647.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(200000000)]
        public int AdminCost
        {
            get { return (int)ReadProperty(() => AdminCost); }
            set { WriteProperty(() => AdminCost, value); }
        }
        #endregion

    }
}
