/*
 * Holds read-side RSTP figures for the bridge: the root bridge MAC address and the HelloTime,
 * MaxAge and ForwardDelay values in seconds. These use the same ranges as the matching settings in
 * TopologyRstpBasicConfig.
 */
using static IXNEREN.Simuland4.Devices.PortBaseStatus;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// TopologyRstpBasicStatus.xml
    /// </summary>
    public class TopologyRstpBasicStatus : BaseStatus
    {
        #region プロパティ

        /// <summary>
        /// ルートブリッジ
        /// 自身のデバイスがルートブリッジの場合は、自身のMACアドレスとなる
        /// </summary>
        public MacAddr DesignatedRoot
        {
            get { return (MacAddr)ReadProperty(() => DesignatedRoot); }
            set { WriteProperty(() => DesignatedRoot, value); }
        }

        /// <summary>
        /// ルートブリッジから送出されるBPDUの送信間隔
        /// 単位：秒
        /// </summary>
        [ValueMinValue(1)]
        [ValueMaxValue(2)]
        public int HelloTime
        {
            // HelloTime is limited to 1 or 2 seconds, the same two values allowed on the config
            // side.
            get { return (int)ReadProperty(() => HelloTime); }
            set { WriteProperty(() => HelloTime, value); }
        }

        /// <summary>
        /// 隣接デバイスが送出するBPDUの有効期間
        /// 単位：秒
        /// </summary>
        [ValueMinValue(6)]
        [ValueMaxValue(40)]
        public int MaxAge
        {
            // The ranges here equal those on the config class, so a value inside one class's range
            // is inside the other's as well.
            get { return (int)ReadProperty(() => MaxAge); }
            set { WriteProperty(() => MaxAge, value); }
        }

        /// <summary>
        /// ポートの状態変化に必要な時間
        /// 単位：秒
        /// </summary>
        [ValueMinValue(4)]
        [ValueMaxValue(30)]
        public int ForwardDelay
        {
            get { return (int)ReadProperty(() => ForwardDelay); }
            set { WriteProperty(() => ForwardDelay, value); }
        }

        #endregion
    }
}
