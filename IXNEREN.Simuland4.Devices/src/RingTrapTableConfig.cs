/*
 * Holds one flag selecting whether a ring protocol status change raises a trap, stored through the
 * inherited property store.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// リングプロトコルトラップ設定
    /// </summary>
    public class RingTrapTableConfig : TrapTableBaseConfig
    {
        #region プロパティ

        /// <summary>
        /// 状態
        /// </summary>
        public bool StatusChanged
        {
            get { return (bool)ReadProperty(() => StatusChanged); }
            set { WriteProperty(() => StatusChanged, value); }
        }
        #endregion
    }
}
